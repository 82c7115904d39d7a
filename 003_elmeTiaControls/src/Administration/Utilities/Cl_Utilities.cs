/*
 * Polish confirmation texts for closing, switching the database, changing the license and running
 * all SQL scripts.
 */
using elmeTia.Utilities;

namespace elmeTia.Controls.Administration.Utilities
{
    public class Cl_Utilities
    {
        public const string cnsCancelQuestion = "Czy na pewno zamknąć?";
        public const string cnsChangeDatabaseQuestion = "Czy na pewno chcesz zmienić bazę danych?";
        /// <summary>
        /// Static rather than const, so unlike its neighbours it can be reassigned at run time.
        /// </summary>
        public static string cnsChangeLicenseFileAndRestart = "Zmiana licencji będzie wymagała ponownego uruchomienia programu. Czy kontynuować?";
        public const string cnsChangeLicenseFile = "Zmiana licencji będzie wymagała ponownego uruchomienia Navireo. Czy kontynuować?";
        public const string cnsExecuteScripts = "Czy na pewno chcesz wykonać wszystkie skrypty SQL?";
    }
}

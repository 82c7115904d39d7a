/*
 * Holds the Polish texts the menu manager shows to the user: error messages, confirmation
 * questions and labels for saving module variants. They are public static fields that are not
 * readonly, so any code can replace a text at run time.
 */
using elmeTia.Controls.MenuManager.Business;
using elmeTia.Utilities;

namespace elmeTia.Controls.MenuManager.Utilities
{
    public static class Cl_Utilities
    {
        #region Wyswietlanie komunikatów

        public static string vrsSelectLicenseAgainQuestion = "NIP w pliku licencji jest inny niż NIP w danych podmiotu.\r\nNależy wybrać ponownie bazę danych lub wczytać nowy plik licencji.\r\nCzy zrobić to teraz?";

        #endregion

        /// <summary>
        /// Shown by Cl_Module and Cl_Submodule when the configured control type has no
        /// parameterless constructor.
        /// </summary>
        public static string vrsConstructorParameterNumberError = "Brak konstruktora o podanej liczbie parametrów.";
        public static string vrsCancelQuestion = "Czy na pewno anulować zapis?";
        public static string vrsSaveModuleNameError = "Proszę podać nazwę.";
        public static string vrsChangeUserQuestion = "Niezapisane zmiany zostaną utracone. Zmienić użytkownika?";
        public static string vrsCloseMenuManagerQuestion = "Niezapisane zmiany zostaną utracone. Czy na pewno zamknąc to okno?";
        public static string vrsRestartQuestion = "Aby zmiany były widoczne należy ponownie uruchomić aplikację. Czy uruchomić program ponownie?";
        public static string vrsNewModuleVariant = "Nowy wariant modułu";
        public static string vrsModuleVariant = "Wariant modułu";
        public static string vrsSaveVariantAs = "Zapisz jako";
        public static string vrsSaveVariant = "Zapisz";
        public static string vrsModuleNameDuplicated = "Podana nazwa jest już zajęta. Proszę podać nową nazwę.";
        /// <summary>
        /// Warns that no default module was chosen and asks whether to continue saving.
        /// </summary>
        public static string vrsNoDefaultModuleWarning = "Nie wybrano modłu domyślnego. Czy kontynuować zapis?";
    }
}

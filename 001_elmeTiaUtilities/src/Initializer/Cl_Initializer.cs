using System.Data;
using System.Data.SqlClient;
using System.IO;
using DevExpress.LookAndFeel;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Scripts;
using elmeTia.Utilities.Security;

namespace elmeTia.Utilities.Initializer
{
    /// <summary>
    /// Przygotowanie aplikacji: wygląd, użytkownicy i skrypty SQL szkieletu aplikacji. Program może
    /// przekazać własną klasę pochodną.
    /// </summary>
    public class Cl_Initializer
    {
        /// <summary>
        /// Motyw używany w okresie świątecznym, gdy użytkownik go włączył (Cl_InitializerParameters).
        /// </summary>
        public const string cnsHolidaySkinName = "Xmas 2008 Blue";

        /// <summary>
        /// Przed połączeniem z bazą danych: domyślny motyw.
        /// </summary>
        public virtual void InitializeApplicationBeforeLogin()
        {
            SetDefaultSkin();
        }

        /// <summary>
        /// Po zalogowaniu: motyw świąteczny, gdy jest okres świąteczny i parametr jest włączony.
        /// </summary>
        public virtual void InitializeApplicationAfterLogin()
        {
            if (new Cl_HolidayChecker().IsHoliday() && new Cl_DatabaseManager().IsTableExists("tb_par_Parameter") &&
                new Cl_InitializerParameters().UseHolidaySkinsParameter)
            {
                UserLookAndFeel.Default.SetSkinStyle(cnsHolidaySkinName);
            }
        }

        public virtual void SetDefaultSkin()
        {
            new Cl_DefaultSkinSetter().SetDefaultSkin();
        }

        /// <summary>
        /// Przenosi użytkowników systemu ERP do użytkowników programu (procedura sp_men_UserSynchronize).
        /// </summary>
        public virtual void SynchronizeUsers(I_Common vrpCommon)
        {
            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                SqlCommand vrlCommand = new SqlCommand("sp_men_UserSynchronize", vrlConnection.GetConnection());
                vrlCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter vrlProgramId = new SqlParameter("@pr_id", SqlDbType.Int);
                vrlProgramId.Value = vrpCommon.CurrentLicense.ProgramId;
                vrlCommand.Parameters.Add(vrlProgramId);

                vrlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wykonuje zaszyfrowane skrypty SQL szkieletu aplikacji na bazie Cl_Connection.ConnectionString,
        /// każdy plik jako jedno polecenie, bez transakcji.
        /// </summary>
        /// <param name="vrpSystemType">System, dla którego są skrypty.</param>
        /// <param name="vrpScriptsPath">Folder skryptów; domyślnie folder bibliotek programu.</param>
        public virtual void ExecuteAppFrameScripts(E_SystemType vrpSystemType, string vrpScriptsPath = null)
        {
            string vrlScriptsPath = vrpScriptsPath ?? Path.GetDirectoryName(typeof(Cl_Initializer).Assembly.Location);

            using (SqlConnection vrlConnection = new SqlConnection(Cl_Connection.ConnectionString))
            {
                vrlConnection.Open();

                foreach (string vrlScript in GetScriptList(vrpSystemType).CommandList())
                {
                    SqlCommand vrlCommand = vrlConnection.CreateCommand();
                    vrlCommand.CommandTimeout = 900;
                    vrlCommand.CommandType = CommandType.Text;
                    vrlCommand.CommandText = Cl_DataEncryption.DecryptFile(Path.Combine(vrlScriptsPath, vrlScript));
                    vrlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Lista skryptów szkieletu dla systemu; szkielet ma jedną listę dla systemów InsERT.
        /// </summary>
        protected virtual I_ScriptList GetScriptList(E_SystemType vrpSystemType)
        {
            return new Cl_InsERTScriptList();
        }
    }
}

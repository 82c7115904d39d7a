using System;
using System.Diagnostics;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Parameter;

namespace elmeTia.Utilities.Utilities
{
    /// <summary>
    /// Wersja szkieletu aplikacji, której skrypty SQL wykonano w bazie Cl_Connection.ConnectionString.
    /// Jest zapisana w parametrach bazy (tb_par_Parameter) osobno dla każdego systemu; najnowsza wersja
    /// to wersja pliku biblioteki elmeTia.Utilities.
    /// </summary>
    public class Cl_AppFrameVersionHelper
    {
        private const string cnsParameterTable = "tb_par_Parameter";
        private const string cnsParameterName = "AppFrameVersion";

        private readonly E_SystemType vrcSystemType;

        public Cl_AppFrameVersionHelper(E_SystemType vrpSystemType)
        {
            vrcSystemType = vrpSystemType;
        }

        /// <summary>
        /// Czy baza ma starszą wersję szkieletu niż bieżąca.
        /// </summary>
        /// <param name="vrpNoVersionIsOld">Odpowiedź, gdy w bazie nie ma zapisanej wersji szkieletu.</param>
        public bool IsOldAppFrameVersionInDatabase(bool vrpNoVersionIsOld)
        {
            string vrlVersion = null;

            if (new Cl_DatabaseManager(Cl_Connection.ConnectionString).IsTableExists(cnsParameterTable))
            {
                vrlVersion = new Cl_AppFrameParameters()[ParameterName];
            }

            if (String.IsNullOrEmpty(vrlVersion))
            {
                return vrpNoVersionIsOld;
            }

            return new Version(vrlVersion) < GetLatestVersion();
        }

        /// <summary>
        /// Zapisuje w bazie bieżącą wersję szkieletu (po wykonaniu jego skryptów).
        /// </summary>
        public void SaveLatestVersionInfo()
        {
            Cl_AppFrameParameters vrlParameters = new Cl_AppFrameParameters();
            vrlParameters[ParameterName] = GetLatestVersion().ToString();
            vrlParameters.SaveParameters();
        }

        private string ParameterName
        {
            get { return cnsParameterName + vrcSystemType; }
        }

        private static Version GetLatestVersion()
        {
            return new Version(FileVersionInfo.GetVersionInfo(typeof(Cl_AppFrameVersionHelper).Assembly.Location).FileVersion);
        }

        /// <summary>
        /// Parametry bazy, w której wykonuje się skrypty.
        /// </summary>
        private class Cl_AppFrameParameters : Cl_ParameterBase
        {
            public Cl_AppFrameParameters()
                : base(Cl_Connection.ConnectionString)
            {
            }
        }
    }
}

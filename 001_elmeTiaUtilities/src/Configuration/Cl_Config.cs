/*
 * Saves and loads two values in the running program's .config file: the connection string named
 * elmeTia and the appSettings key ProgramVersion. SaveConfig writes whatever the properties hold.
 * An object built with the parameterless constructor holds nulls until LoadConfig fills them from
 * ConfigurationManager.
 */
using System.Configuration;

namespace elmeTia.Utilities.Configuration
{
    /// <summary>
    /// Konfiguracja programu w pliku konfiguracyjnym programu (.config): connection string wybranej
    /// bazy danych i wersja programu, która ją zapisała.
    /// </summary>
    public class Cl_Config
    {
        private const string cnsConnectionStringName = "elmeTia";
        private const string cnsProgramVersionKey = "ProgramVersion";

        public Cl_Config()
        {
        }

        public Cl_Config(string vrpConnectionString, string vrpProgramVersion)
        {
            ConnectionString = vrpConnectionString;
            ProgramVersion = vrpProgramVersion;
        }

        public string ConnectionString { get; private set; }

        public string ProgramVersion { get; private set; }

        public void SaveConfig()
        {
            System.Configuration.Configuration vrlConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // Removing before adding leaves a single entry under each name, so the new value
            // replaces the old one.
            vrlConfig.ConnectionStrings.ConnectionStrings.Remove(cnsConnectionStringName);
            vrlConfig.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(cnsConnectionStringName, ConnectionString, "System.Data.SqlClient"));

            vrlConfig.AppSettings.Settings.Remove(cnsProgramVersionKey);
            vrlConfig.AppSettings.Settings.Add(cnsProgramVersionKey, ProgramVersion);

            vrlConfig.Save(ConfigurationSaveMode.Modified);

            // Drops the cached sections so that later reads through ConfigurationManager,
            // including LoadConfig, see the values just saved rather than those read at startup.
            ConfigurationManager.RefreshSection("connectionStrings");
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Wczytuje zapisaną konfigurację; false, gdy program nie ma zapisanego connection stringa.
        /// </summary>
        public bool LoadConfig()
        {
            ConnectionStringSettings vrlConnectionString = ConfigurationManager.ConnectionStrings[cnsConnectionStringName];

            if (vrlConnectionString == null)
            {
                return false;
            }

            ConnectionString = vrlConnectionString.ConnectionString;
            // ProgramVersion becomes null when the key is missing. Only the connection string
            // decides the result.
            ProgramVersion = ConfigurationManager.AppSettings[cnsProgramVersionKey];

            return true;
        }
    }
}

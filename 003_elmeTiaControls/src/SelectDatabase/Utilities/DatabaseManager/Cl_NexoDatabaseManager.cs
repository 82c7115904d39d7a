/*
 * Detects which databases on a SQL Server instance belong to the Nexo system. Both public methods
 * do work only when a Nexo licence is among those passed in. They list the server's online user
 * databases and open each candidate through Cl_DatabaseManager, using a connection string pointed
 * at that database. A database is accepted when the InstalledProducts table exists and
 * InsLauncher.InstalledProducts holds a row whose Name is Nexo. GetDatabases returns every such
 * database tagged with the Nexo licence, while CheckSystemType tests one named database and
 * returns the Nexo licence if it qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using elmeTia.Controls.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.SelectDatabase.Utilities.DatabaseManager
{
    /// <summary>
    /// Reprezentuje Cl_NexoDatabaseManager.
    /// <para>classname: Cl_NexoDatabaseManager</para>
    /// </summary>
    internal class Cl_NexoDatabaseManager : Cl_DatabaseManagerBase
    {
        #region Fields

        /// <summary>
        /// Reprezentuje vrcNexoTableName.
        /// </summary>
        private const string vrcNexoTableName = "InstalledProducts";

        /// <summary>
        /// Reprezentuje vrcNexoTableNameWithSchema.
        /// </summary>
        private const string vrcNexoTableNameWithSchema = "InsLauncher.InstalledProducts";

        /// <summary>
        /// Reprezentuje vrcNexoColumnName.
        /// </summary>
        private const string vrcNexoColumnName = "Name";

        /// <summary>
        /// Reprezentuje vrcNexoProductName.
        /// </summary>
        private const string vrcNexoProductName = "Nexo";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Tworzy instancje klasy.
        /// </summary>
        public Cl_NexoDatabaseManager(String vrpConnectionString) : base(vrpConnectionString)
        {}

        #endregion Constructors

        #region I_DatabaseManager

        /// <summary>
        /// Metoda GetDatabases.
        /// </summary>
        public override IEnumerable<ClE_Database> GetDatabases(IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            var vrlResultList = new List<ClE_Database>();

            // Without a Nexo licence no connection is opened and an empty list is returned.
            if (vrpLicenseTypes.Any(l => l.System == E_SystemType.Nexo))
            {
                using (var vrlConnection = new SqlConnection(this.vrcConnectionString))
                {
                    var vrlCommand = vrlConnection.CreateCommand();
                    vrlCommand.CommandType = CommandType.Text;
                    vrlCommand.CommandText = this.GetAllDatabasesCommand();
                    // Open sits outside the try block, so a connection failure propagates to the
                    // caller instead of being logged.
                    vrlConnection.Open();

                    try
                    {
                        var vrlReader = vrlCommand.ExecuteReader();
                        while (vrlReader.Read())
                        {
                            var vrlDatabaseName = vrlReader[0].ToString();
                            // Each candidate is checked over its own connection, because the table
                            // lookups below must run inside that database.
                            var vrlDatabaseManager = new Cl_DatabaseManager(this.GetConnectionString(vrlDatabaseName));
                            // The existence test uses the bare table name, while the value lookup
                            // below uses the schema-qualified name.
                            if (vrlDatabaseManager.IsTableExists(vrcNexoTableName))
                            {
                                // A result above zero is taken to mean the Nexo product is
                                // registered in this database.
                                if (vrlDatabaseManager.CheckValueExistsInDatabase(vrcNexoTableNameWithSchema, vrcNexoColumnName, vrcNexoProductName) > 0)
                                {
                                    // Single throws if more than one Nexo licence was passed. That
                                    // exception is caught below and ends the scan.
                                    vrlResultList.Add(new ClE_Database()
                                                                            {
                                                                                Name = vrlDatabaseName,
                                                                                LicenseType = vrpLicenseTypes.Single(l => l.System == E_SystemType.Nexo)
                                                                            });
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure, whether from the reader, a per-database check or Single,
                        // stops the loop after logging. The list built so far is still returned.
                        Cl_Log.Log.HandleException(e);
                    }
                }
            }
            return vrlResultList;
        }

        /// <summary>
        /// Metoda CheckSystemType.
        /// </summary>
        public override IEnumerable<I_LicenseDetails> CheckSystemType(String vrpDatabaseName, IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            var vrlResult = new List<I_LicenseDetails>();
            if (vrpLicenseTypes.Any(l => l.System == E_SystemType.Nexo))
            {
                using (var vrlConnection = new SqlConnection(this.vrcConnectionString))
                {
                    var vrlCommand = vrlConnection.CreateCommand();
                    vrlCommand.CommandType = CommandType.Text;
                    vrlCommand.CommandText = this.GetAllDatabasesCommand();
                    // Same catalog listing as GetDatabases; the requested database is located by
                    // scanning the returned names.
                    vrlConnection.Open();

                    try
                    {
                        var vrlReader = vrlCommand.ExecuteReader();
                        while (vrlReader.Read())
                        {
                            String vrlDatabaseName = vrlReader[0].ToString();
                            // The requested name is trimmed but compared case-sensitively with the
                            // exact name from sys.databases. For example, " Firma " matches Firma
                            // but "firma" does not. A null name throws here inside the try block,
                            // is logged, and yields an empty result.
                            if (vrlDatabaseName == vrpDatabaseName.Trim())
                            {
                                Cl_DatabaseManager vrlDatabaseManager = new Cl_DatabaseManager(this.GetConnectionString(vrlDatabaseName));
                                if (vrlDatabaseManager.IsTableExists(vrcNexoTableName))
                                {
                                    if (vrlDatabaseManager.CheckValueExistsInDatabase(vrcNexoTableNameWithSchema, vrcNexoColumnName, vrcNexoProductName) > 0)
                                    {
                                        // Database names are unique on a server, so at most one
                                        // licence is added.
                                        I_LicenseDetails vrlLicense = vrpLicenseTypes.Single(l => l.System == E_SystemType.Nexo);
                                        vrlResult.Add(vrlLicense);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Cl_Log.Log.HandleException(e);
                    }
                }
            }
            // Empty when no Nexo licence was passed, the name was not found, or the database did
            // not pass the Nexo checks.
            return vrlResult;
        }

        /// <summary>
        /// Vlasciwosc SystemTypes.
        /// </summary>
        public override IEnumerable<E_SystemType> SystemTypes { get { yield return E_SystemType.Nexo; } }

        #endregion I_DatabaseManager

        #region Private methods

        /// <summary>
        /// Metoda GetConnectionString.
        /// </summary>
        private String GetConnectionString(String vrpDatabaseName)
        {
            SqlConnectionStringBuilder vrlBuilder = new SqlConnectionStringBuilder(this.vrcConnectionString);
            // For example, a server string with Initial Catalog=master and database Firma1 becomes
            // the same string with Initial Catalog=Firma1. All other settings are kept.
            vrlBuilder.InitialCatalog = vrpDatabaseName;
            return vrlBuilder.ToString();
        }

        /// <summary>
        /// Metoda GetAllDatabasesCommand.
        /// </summary>
        private String GetAllDatabasesCommand()
        {
            StringBuilder vrlCommandText = new StringBuilder();
            // state = 0 selects online databases only. The four system databases and distribution
            // databases are excluded, and rows come back sorted by name.
            vrlCommandText.Append("SELECT name FROM sys.databases WHERE state = 0 AND name NOT IN (N'master', N'model', N'msdb', N'tempdb') AND is_distributor = 0 ORDER BY name");
            return vrlCommandText.ToString();
        }

        #endregion Private methods
    }
}

/*
 * Finds the online databases on a server that carry the database-level extended property inspdm,
 * mapped to SUBIEKT, or inspdmQuattro, mapped to NAVIREO, and pairs each one with the matching
 * license. GetDatabases and CheckSystemType both build one T-SQL batch through
 * GetAllDatabasesWithExCommand and run it on a fresh connection from the base class connection
 * string. Both then map the property name in column 1 to a license. Only property names for
 * systems present among the licenses are queried. An error while reading rows is logged, and the
 * rows read so far are returned.
 */
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace elmeTia.Controls.SelectDatabase.Utilities.DatabaseManager
{
    internal class Cl_SubiektNavireoDatabaseManager : Cl_DatabaseManagerBase
    {
        public Cl_SubiektNavireoDatabaseManager(string vrpConnectionString)
            : base(vrpConnectionString)
        {
        }

        public override IEnumerable<ClE_Database> GetDatabases(IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            return GetSubiektNavireoDatabases(vrpLicenseTypes);
        }

        public override IEnumerable<I_LicenseDetails> CheckSystemType(string vrpDatabaseName, IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            return CheckSubiektNavireoSystemType(vrpDatabaseName, vrpLicenseTypes);
        }

        public override IEnumerable<E_SystemType> SystemTypes
        {
            // Yields SUBIEKT then NAVIREO, the two systems this manager answers for.
            get { yield return E_SystemType.SUBIEKT; yield return E_SystemType.NAVIREO; }
        }

        /// <summary>
        /// Collects every database's class 0, that is database-level, extended properties into #EP
        /// through sp_msforeachdb, which puts each database name in place of ?. It then left-joins
        /// sys.databases and keeps ONLINE databases ordered by name. Given inspdm and
        /// inspdmQuattro, it appends AND PropertyName IN ('inspdm', 'inspdmQuattro'), which also
        /// drops databases without any property because their NULL fails the IN test; both callers
        /// always pass at least one name.
        /// </summary>
        private string GetAllDatabasesWithExCommand(IEnumerable<string> vrpExtendedProperties)
        {
            StringBuilder vrlStrBldCommandText = new StringBuilder("CREATE TABLE #EP (DatabaseName varchar(255), PropertyName varchar(max), PropertyValue varchar(max)) " +
                                                                "EXEC sp_msforeachdb 'INSERT INTO #EP SELECT ''?'' AS DatabaseName, CAST(name AS varchar), CAST(Value AS varchar) FROM [?].sys.extended_properties WHERE class=0' " +
                                                                "SELECT db.Name, #EP.PropertyName, #EP.PropertyValue FROM sys.databases db " +
                                                                "LEFT OUTER JOIN #EP ON db.name = #EP.DatabaseName WHERE databasepropertyex(db.Name, 'status' ) = 'ONLINE' ");
            if (vrpExtendedProperties.Any()) { vrlStrBldCommandText.Append(String.Format("AND PropertyName IN ('{0}') ", String.Join("', '", vrpExtendedProperties.ToArray()))); };
            vrlStrBldCommandText.Append("ORDER BY name " +
                                        "DROP TABLE #EP");

            return vrlStrBldCommandText.ToString();
        }

        private IEnumerable<ClE_Database> GetSubiektNavireoDatabases(IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            List<ClE_Database> vrlDatabases = new List<ClE_Database>();

            // With no Subiekt or Navireo license the server is not queried and the result is
            // empty.
            if (vrpLicenseTypes.Any(l => l.System == E_SystemType.SUBIEKT || l.System == E_SystemType.NAVIREO))
            {
                List<string> vrlExPropertiesToList = new List<string>();

                if (vrpLicenseTypes.Any(l => l.System == E_SystemType.SUBIEKT))
                { vrlExPropertiesToList.Add("inspdm"); }

                if (vrpLicenseTypes.Any(l => l.System == E_SystemType.NAVIREO))
                { vrlExPropertiesToList.Add("inspdmQuattro"); }

                using (SqlConnection vrlConnection = new SqlConnection(vrcConnectionString))
                {
                    SqlCommand vrlCommand = vrlConnection.CreateCommand();
                    vrlCommand.CommandType = CommandType.Text;
                    vrlCommand.CommandText = GetAllDatabasesWithExCommand(vrlExPropertiesToList);

                    // Open sits outside the try, so a failure to connect is not logged here and
                    // reaches the caller instead.
                    vrlConnection.Open();
                    try
                    {
                        SqlDataReader vrlReader = vrlCommand.ExecuteReader();

                        while (vrlReader.Read())
                        {
                            // A property named inspdm maps to the single SUBIEKT license and any
                            // other name to the single NAVIREO license. Because the query only
                            // asks for properties of licensed systems, the lookup finds a license,
                            // but Single throws if two licenses share a system, and the catch logs
                            // that. A database with both properties gives two entries.
                            vrlDatabases.Add
                            (
                                new ClE_Database()
                                {
                                    Name = vrlReader[0].ToString(),
                                    LicenseType = vrlReader[1].ToString() == "inspdm" ? vrpLicenseTypes.Single(l => l.System == E_SystemType.SUBIEKT) : vrpLicenseTypes.Single(l => l.System == E_SystemType.NAVIREO)
                                }
                            );
                        }
                    }
                    catch (Exception vrlEx)
                    {
                        elmeTia.Controls.Utilities.Cl_Log.Log.HandleException(vrlEx);
                    }
                }
            }

            return vrlDatabases;
        }

        /// <summary>
        /// Runs the same listing and keeps only rows whose name equals the trimmed argument by
        /// exact string comparison, returning one license per matching row. A database with both
        /// properties gives two licenses, and an unknown name gives an empty result.
        /// </summary>
        private IEnumerable<I_LicenseDetails> CheckSubiektNavireoSystemType(string vrpDatabaseName, IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            List<I_LicenseDetails> vrlLicenseDetails = new List<I_LicenseDetails>();

            if (vrpLicenseTypes.Any(l => l.System == E_SystemType.SUBIEKT || l.System == E_SystemType.NAVIREO))
            {
                List<string> vrlExParametersToList = new List<string>();

                if (vrpLicenseTypes.Any(l => l.System == E_SystemType.SUBIEKT))
                { vrlExParametersToList.Add("inspdm"); }

                if (vrpLicenseTypes.Any(l => l.System == E_SystemType.NAVIREO))
                { vrlExParametersToList.Add("inspdmQuattro"); }

                using (SqlConnection vrlConnection = new SqlConnection(vrcConnectionString))
                {
                    SqlCommand vrlCommand = vrlConnection.CreateCommand();
                    vrlCommand.CommandType = CommandType.Text;
                    vrlCommand.CommandText = GetAllDatabasesWithExCommand(vrlExParametersToList);

                    vrlConnection.Open();
                    try
                    {
                        SqlDataReader vrlReader = vrlCommand.ExecuteReader();

                        while (vrlReader.Read())
                        {
                            if (vrlReader[0].ToString() == vrpDatabaseName.Trim())
                            {
                                I_LicenseDetails vrlLicense = vrlReader[1].ToString() == "inspdm" ? vrpLicenseTypes.Single(l => l.System == E_SystemType.SUBIEKT) : vrpLicenseTypes.Single(l => l.System == E_SystemType.NAVIREO);
                                vrlLicenseDetails.Add(vrlLicense);
                            }
                        }
                    }
                    catch (Exception vrlEx)
                    {
                        elmeTia.Controls.Utilities.Cl_Log.Log.HandleException(vrlEx);
                    }
                }
            }

            return vrlLicenseDetails;
        }
    }
}

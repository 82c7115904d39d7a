/*
 * Answers two questions about a SQL Server database: whether a table exists, and how many rows
 * hold a value in a column. Both public methods pick a connection the same way. With no connection
 * string they borrow one from Cl_Connection; otherwise they open and close their own. They then
 * pass it to a private static overload that runs one parameterized COUNT(*) query.
 */
using System;
using System.Data.SqlClient;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Sprawdza obiekty bazy danych: bieżącej (Cl_Connection) albo wskazanej przez connection string.
    /// </summary>
    public class Cl_DatabaseManager
    {
        private readonly string vrcConnectionString;

        public Cl_DatabaseManager()
        {
        }

        public Cl_DatabaseManager(string vrpConnectionString)
        {
            vrcConnectionString = vrpConnectionString;
        }

        public bool IsTableExists(string vrpTableName)
        {
            // Null here means the parameterless constructor was used. In ConnectionString mode,
            // Cl_Connection opens its own connection and closes it on Dispose. In other modes it
            // returns the shared Connection and leaves it open.
            if (vrcConnectionString == null)
            {
                using (Cl_Connection vrlConnection = new Cl_Connection())
                {
                    return IsTableExists(vrlConnection.GetConnection(), vrpTableName);
                }
            }

            // The connection is opened here and closed when the using block ends, even if the
            // query throws.
            using (SqlConnection vrlConnection = new SqlConnection(vrcConnectionString))
            {
                vrlConnection.Open();
                return IsTableExists(vrlConnection, vrpTableName);
            }
        }

        /// <summary>
        /// Liczba wierszy tabeli (nazwa ze schematem, np. "InsLauncher.InstalledProducts"), w których
        /// kolumna ma podaną wartość.
        /// </summary>
        public int CheckValueExistsInDatabase(string vrpTableName, string vrpColumnName, string vrpValue)
        {
            if (vrcConnectionString == null)
            {
                using (Cl_Connection vrlConnection = new Cl_Connection())
                {
                    return CheckValueExistsInDatabase(vrlConnection.GetConnection(), vrpTableName, vrpColumnName, vrpValue);
                }
            }

            using (SqlConnection vrlConnection = new SqlConnection(vrcConnectionString))
            {
                vrlConnection.Open();
                return CheckValueExistsInDatabase(vrlConnection, vrpTableName, vrpColumnName, vrpValue);
            }
        }

        private static int CheckValueExistsInDatabase(SqlConnection vrpConnection, string vrpTableName, string vrpColumnName, string vrpValue)
        {
            // Example: table InsLauncher.InstalledProducts and column Name give SELECT COUNT(*)
            // FROM [InsLauncher].[InstalledProducts] WHERE [Name] = @value.
            using (SqlCommand vrlCommand = vrpConnection.CreateCommand())
            {
                // Names cannot be parameters: each part of the name is bracketed, the value is a parameter.
                vrlCommand.CommandText = String.Format("SELECT COUNT(*) FROM [{0}] WHERE [{1}] = @value",
                    vrpTableName.Replace(".", "].["), vrpColumnName);
                vrlCommand.Parameters.AddWithValue("@value", vrpValue);
                // COUNT(*) returns an int; zero means no row matches.
                return Convert.ToInt32(vrlCommand.ExecuteScalar());
            }
        }

        private static bool IsTableExists(SqlConnection vrpConnection, string vrpTableName)
        {
            using (SqlCommand vrlCommand = vrpConnection.CreateCommand())
            {
                // sys.tables holds only the bare table name. A schema-qualified name such as
                // dbo.tb_par_Parameter never matches, while a table of that name in any schema
                // counts.
                vrlCommand.CommandText = "SELECT COUNT(*) FROM sys.tables WHERE name = @name";
                vrlCommand.Parameters.AddWithValue("@name", vrpTableName);
                return Convert.ToInt32(vrlCommand.ExecuteScalar()) > 0;
            }
        }
    }
}

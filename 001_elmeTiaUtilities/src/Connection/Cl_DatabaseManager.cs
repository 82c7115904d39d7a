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
            if (vrcConnectionString == null)
            {
                using (Cl_Connection vrlConnection = new Cl_Connection())
                {
                    return IsTableExists(vrlConnection.GetConnection(), vrpTableName);
                }
            }

            using (SqlConnection vrlConnection = new SqlConnection(vrcConnectionString))
            {
                vrlConnection.Open();
                return IsTableExists(vrlConnection, vrpTableName);
            }
        }

        private static bool IsTableExists(SqlConnection vrpConnection, string vrpTableName)
        {
            using (SqlCommand vrlCommand = vrpConnection.CreateCommand())
            {
                vrlCommand.CommandText = "SELECT COUNT(*) FROM sys.tables WHERE name = @name";
                vrlCommand.Parameters.AddWithValue("@name", vrpTableName);
                return Convert.ToInt32(vrlCommand.ExecuteScalar()) > 0;
            }
        }
    }
}

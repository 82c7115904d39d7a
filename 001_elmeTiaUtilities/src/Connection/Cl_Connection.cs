using System;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Sposób łączenia z bazą danych, wybierany globalnie przez program.
    /// </summary>
    public enum E_ConnectionType
    {
        ConnectionString,
        ContinuousConnection,
        Nexo,
        User,
        ApiClient
    }

    /// <summary>
    /// Połączenie z bazą danych. W trybie ConnectionString każde użycie otwiera własne połączenie
    /// i zamyka je w Dispose; w pozostałych trybach zwraca wspólne, otwarte połączenie Connection
    /// i zostawia je otwarte.
    /// </summary>
    public class Cl_Connection : IDisposable
    {
        private SqlConnection vrcOwnConnection;

        public static SqlConnection Connection { get; set; }

        public static string ConnectionString { get; set; }

        public static E_ConnectionType ConnectionType { get; set; }

        public SqlConnection GetConnection()
        {
            if (ConnectionType == E_ConnectionType.ConnectionString)
            {
                if (vrcOwnConnection == null)
                {
                    vrcOwnConnection = new SqlConnection(ConnectionString);
                    vrcOwnConnection.Open();
                }

                return vrcOwnConnection;
            }

            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            return Connection;
        }

        public void Dispose()
        {
            if (vrcOwnConnection != null)
            {
                vrcOwnConnection.Dispose();
                vrcOwnConnection = null;
            }
        }
    }
}

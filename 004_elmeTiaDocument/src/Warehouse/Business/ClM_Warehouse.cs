/*
 * Reads every warehouse id into ClE_Warehouse objects, filling only Id. One overload uses the
 * caller's open connection and leaves it open. The other opens its own connection from a
 * connection string and disposes it after reading. Both return a fully built list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using elmeTia.Warehouse.Entity;

namespace elmeTia.Warehouse.Business
{
    /// <summary>
    /// Słownik magazynów ERP.
    /// </summary>
    public class ClM_Warehouse
    {
        /// <summary>Wszystkie magazyny; połączenie musi być otwarte i zostaje otwarte.</summary>
        public static IEnumerable<ClE_Warehouse> LoadWarehouseDictionary(SqlConnection vrpConnection)
        {
            List<ClE_Warehouse> vrlList = new List<ClE_Warehouse>();
            SqlCommand vrlCommand = new SqlCommand("select mag_Id from sl_Magazyn", vrpConnection);
            using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
            {
                // An empty table gives an empty list.
                while (vrlReader.Read())
                {
                    // Only the id is read, so each ClE_Warehouse has Id set and nothing else.
                    vrlList.Add(new ClE_Warehouse() { Id = Convert.ToInt32(vrlReader["mag_Id"]) });
                }
            }
            return vrlList;
        }

        /// <summary>Wszystkie magazyny przez własne połączenie, zamykane po odczycie.</summary>
        public static IEnumerable<ClE_Warehouse> LoadWarehouseDictionary(string vrpConnectionString)
        {
            using (SqlConnection vrlConnection = new SqlConnection(vrpConnectionString))
            {
                vrlConnection.Open();
                // The inner overload finishes the whole list before returning, so disposing the
                // connection here does not cut off the caller's enumeration.
                return LoadWarehouseDictionary(vrlConnection);
            }
        }
    }
}

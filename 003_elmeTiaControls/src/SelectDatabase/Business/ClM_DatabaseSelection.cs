/*
 * Reads the list of SQL script names stored for one program id by calling the sp_men_GetSqlList
 * stored procedure. The presenter uses this list to run extra scripts after the license scripts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Controls.SelectDatabase.Business
{
    internal static class ClM_DatabaseSelection
    {
        #region GetCustomSqlList

        public static List<string> GetCustomSqlList(string vrpConnectionString, int vrpProgramId)
        {
            List<string> vrlList = new List<string>();
            string vrlItem;

            SqlCommand vrlCommand = new SqlCommand("sp_men_GetSqlList");
            vrlCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter vrlParam = new SqlParameter("@md_pr_id", SqlDbType.Int);
            vrlParam.Direction = ParameterDirection.Input;
            vrlCommand.Parameters.Add(vrlParam);

            using (SqlConnection vrlConnection = new SqlConnection(vrpConnectionString))
            {
                vrlCommand.Connection = vrlConnection;
                vrlConnection.Open();
                vrlParam.Value = vrpProgramId;
                using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
                {
                    while (vrlReader.Read())
                    {
                        // A NULL md_sql becomes an empty string instead of being skipped, so the
                        // list holds one entry per row; GetCustomSqlFiles in the presenter later
                        // drops the blank entries.
                        vrlItem = String.Empty;
						if (vrlReader["md_sql"] != DBNull.Value)
						{
							vrlItem = Convert.ToString(vrlReader["md_sql"]);
						}
                        vrlList.Add(vrlItem);
                    }
                    vrlReader.Close();
                }
            }

            return vrlList;
        }

        #endregion
    }
}

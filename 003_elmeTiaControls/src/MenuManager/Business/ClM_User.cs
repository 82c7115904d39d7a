using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using elmeTia.Controls.MenuManager.Entity;

namespace elmeTia.Controls.MenuManager.Business
{
    /// <summary>
    /// Użytkownicy programu w bazie danych: procedury sp_men_UserList i sp_men_UserLogin.
    /// </summary>
    public static class ClM_User
    {
        public static List<ClE_User> sp_men_UserList(string vrpConnectionString)
        {
            using (SqlConnection vrlConnection = new SqlConnection(vrpConnectionString))
            {
                vrlConnection.Open();

                return sp_men_UserList(vrlConnection);
            }
        }

        public static List<ClE_User> sp_men_UserList(SqlConnection vrpConnection)
        {
            SqlCommand vrlCommand = new SqlCommand("sp_men_UserList", vrpConnection);
            vrlCommand.CommandType = CommandType.StoredProcedure;

            return ReadUsers(vrlCommand);
        }

        /// <summary>
        /// Użytkownik o podanym identyfikatorze i haśle z dostępem do programu; null, gdy procedura
        /// nie zwraca użytkownika.
        /// </summary>
        public static ClE_User sp_men_UserLogin(SqlConnection vrpConnection, int vrpUserId, string vrpPassword, int vrpProgramId)
        {
            SqlCommand vrlCommand = new SqlCommand("sp_men_UserLogin", vrpConnection);
            vrlCommand.CommandType = CommandType.StoredProcedure;
            vrlCommand.Parameters.Add("@us_id", SqlDbType.Int).Value = vrpUserId;
            vrlCommand.Parameters.Add("@us_password", SqlDbType.VarChar).Value = vrpPassword;
            vrlCommand.Parameters.Add("@pr_id", SqlDbType.Int).Value = vrpProgramId;

            List<ClE_User> vrlUsers = ReadUsers(vrlCommand);

            return vrlUsers.Count > 0 ? vrlUsers[0] : null;
        }

        private static List<ClE_User> ReadUsers(SqlCommand vrpCommand)
        {
            List<ClE_User> vrlList = new List<ClE_User>();

            using (SqlDataReader vrlReader = vrpCommand.ExecuteReader())
            {
                while (vrlReader.Read())
                {
                    vrlList.Add(new ClE_User
                    {
                        Id = Convert.ToInt32(vrlReader["us_id"]),
                        Identity = Convert.ToString(vrlReader["us_identity"]),
                        Name = Convert.ToString(vrlReader["us_name"])
                    });
                }
            }

            return vrlList;
        }
    }
}

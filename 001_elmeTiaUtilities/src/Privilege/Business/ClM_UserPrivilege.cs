/*
 * Reads one program's user-privilege rows and saves a single row back, both through stored
 * procedures. Each public method opens its own Cl_Connection and passes the SqlConnection to a
 * private overload of the same name, so the connection lasts only for that call. Loading turns
 * each reader row into a new ClE_UserPrivilege and skips NULL columns, so those properties keep
 * their defaults. Saving gets a command from Cl_ManagerUtils, which is given both procedure names.
 * It then binds the record's fields, runs the command and hands the Id parameter back to
 * Cl_ManagerUtils.
 */
using System;
using System.Collections.Generic;
using elmeTia.Utilities.Privilege.Entity;
using System.Data.SqlClient;
using System.Data;

namespace elmeTia.Utilities.Privilege.Business
{
    /// <summary>
    /// Loads and saves user privileges through stored procedures, one Cl_Connection per public call.
    /// </summary>
    public class ClM_UserPrivilege
    {
        #region Load

        /// <summary>
        /// Returns every row the procedure yields for vrpProgramId as a list that is already
        /// filled. A program with no rows gives an empty list, never null.
        /// </summary>
        public IEnumerable<ClE_UserPrivilege> UserPrivilegeLoad(int vrpProgramId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                // The list is built before the connection is disposed.
                return UserPrivilegeLoad(vrlConnectionETL.GetConnection(), vrpProgramId);
            }
        }

        /// <summary>
        /// Uses the caller's connection and does not close it; only the reader is disposed here.
        /// </summary>
        private IEnumerable<ClE_UserPrivilege> UserPrivilegeLoad(SqlConnection vrpConnection, int vrpProgramId)
        {
            List<ClE_UserPrivilege> vrlUserPrivileges = new List<ClE_UserPrivilege>();
            ClE_UserPrivilege vrcUserPrivilege = null;

            SqlCommand vrfCommand = new SqlCommand("sp_pri_UserPrivilegeLoad");
            vrfCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@upv_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            vrfCommand.Parameters.Add(vrcPr_ProgramId);
            vrfCommand.Connection = vrpConnection;

            vrcPr_ProgramId.Value = vrpProgramId;

            using (SqlDataReader vrfReader = vrfCommand.ExecuteReader())
            {
                while (vrfReader.Read())
                {
                    // A new instance is made for each row; reusing one object would make every
                    // list entry point to the same last row.
                    vrcUserPrivilege = new ClE_UserPrivilege();

                    // Each column is checked against DBNull first because Convert.ToInt32,
                    // ToBoolean and ToDateTime throw on DBNull.Value. A NULL column leaves that
                    // property at its default; for example, a NULL upv_dateupd leaves DateUpdate
                    // at default(DateTime).
                    if (vrfReader["upv_id"] != DBNull.Value)
                        vrcUserPrivilege.Id = Convert.ToInt32(vrfReader["upv_id"]);

                    if (vrfReader["upv_us_id"] != DBNull.Value)
                        vrcUserPrivilege.UserId = Convert.ToInt32(vrfReader["upv_us_id"]);

                    if (vrfReader["upv_pv_id"] != DBNull.Value)
                        vrcUserPrivilege.PrivilegeId = Convert.ToInt32(vrfReader["upv_pv_id"]);

                    if (vrfReader["upv_pr_id"] != DBNull.Value)
                        vrcUserPrivilege.ProgramId = Convert.ToInt32(vrfReader["upv_pr_id"]);

                    if (vrfReader["upv_active"] != DBNull.Value)
                        vrcUserPrivilege.Active = Convert.ToBoolean(vrfReader["upv_active"]);

                    if (vrfReader["upv_us_idins"] != DBNull.Value)
                        vrcUserPrivilege.UserIdInsert = Convert.ToInt32(vrfReader["upv_us_idins"]);

                    if (vrfReader["upv_usnameins"] != DBNull.Value)
                        vrcUserPrivilege.UserNameInsert = Convert.ToString(vrfReader["upv_usnameins"]);

                    if (vrfReader["upv_dateins"] != DBNull.Value)
                        vrcUserPrivilege.DateInsert = Convert.ToDateTime(vrfReader["upv_dateins"]);

                    if (vrfReader["upv_us_idupd"] != DBNull.Value)
                        vrcUserPrivilege.UserIdUpdate = Convert.ToInt32(vrfReader["upv_us_idupd"]);

                    if (vrfReader["upv_usnameupd"] != DBNull.Value)
                        vrcUserPrivilege.UserNameUpdate = Convert.ToString(vrfReader["upv_usnameupd"]);

                    if (vrfReader["upv_dateupd"] != DBNull.Value)
                        vrcUserPrivilege.DateUpdate = Convert.ToDateTime(vrfReader["upv_dateupd"]);

                    vrlUserPrivileges.Add(vrcUserPrivilege);
                }

                vrfReader.Close();
            }

            return vrlUserPrivileges;
        }

        #endregion


        #region Save

        /// <summary>
        /// The private overload does the work; this wrapper only ties the connection's lifetime to
        /// the single save.
        /// </summary>
        public void UserPrivilegeUpdate(ClE_UserPrivilege vrpUserPrivilege)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                UserPrivilegeUpdate(vrlConnectionETL.GetConnection(), vrpUserPrivilege);
            }
        }

        /// <summary>
        /// An Id of zero or less runs the insert procedure, and the new key is written into Id.
        /// </summary>
        private void UserPrivilegeUpdate(SqlConnection vrpConnection, ClE_UserPrivilege vrpUserPrivilege)
        {
            // The e => e.Id selector is how Cl_ManagerUtils reaches the record's key before
            // GetCommand receives the save and update procedure names.
            Cl_ManagerUtils<ClE_UserPrivilege> vrlManagerUtils = new Cl_ManagerUtils<ClE_UserPrivilege>(vrpUserPrivilege, e => e.Id);
            SqlCommand vrlCommand = vrlManagerUtils.GetCommand("sp_pri_UserPrivilegeSave", "sp_pri_UserPrivilegeUpdate");

            vrlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_Id = new SqlParameter("@upv_id", SqlDbType.Int);
            // InputOutput lets one parameter send the record's current Id and bring back whatever
            // the procedure writes into @upv_id.
            vrcPr_Id.Direction = ParameterDirection.InputOutput;

            SqlParameter vrcPr_UserId = new SqlParameter("@upv_us_id", SqlDbType.Int);
            vrcPr_UserId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_PrivilegeId = new SqlParameter("@upv_pv_id", SqlDbType.Int);
            vrcPr_PrivilegeId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@upv_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_Active = new SqlParameter("@upv_active", SqlDbType.Bit);
            vrcPr_Active.Direction = ParameterDirection.Input;

            // SetUserInfo receives the command and the "upv" prefix that every parameter name in
            // this method shares.
            vrlManagerUtils.SetUserInfo("upv", vrlCommand);

            vrlCommand.Parameters.Add(vrcPr_Id);
            vrlCommand.Parameters.Add(vrcPr_UserId);
            vrlCommand.Parameters.Add(vrcPr_PrivilegeId);
            vrlCommand.Parameters.Add(vrcPr_ProgramId);
            vrlCommand.Parameters.Add(vrcPr_Active);
            vrlCommand.Connection = vrpConnection;

            vrcPr_Id.Value = vrpUserPrivilege.Id;
            vrcPr_UserId.Value = vrpUserPrivilege.UserId;
            vrcPr_PrivilegeId.Value = vrpUserPrivilege.PrivilegeId;
            vrcPr_ProgramId.Value = vrpUserPrivilege.ProgramId;
            // Active is sent as a Bit, so true and false reach the procedure as 1 and 0.
            vrcPr_Active.Value = vrpUserPrivilege.Active;

            // Output parameter values are filled in only after the command has run, so AfterSave
            // must stay below this line; if it ran earlier, vrcPr_Id would still hold the Id
            // assigned above.
            vrlCommand.ExecuteNonQuery();

            vrlManagerUtils.AfterSave(vrcPr_Id);
        }

        #endregion
    }
}

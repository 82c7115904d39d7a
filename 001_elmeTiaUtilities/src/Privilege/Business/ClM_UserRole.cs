/*
 * Reads one program's user-role assignments and saves a single assignment back, both through
 * stored procedures. Each public method creates a Cl_Connection and passes its SqlConnection to a
 * private overload, so no connection outlives a call. Loading maps the reader's rows into new
 * ClE_UserRole objects, and any NULL column leaves that property at its default. Saving asks
 * Cl_ManagerUtils for a command built from two procedure names, binds the record's values,
 * executes it and then gives the Id parameter to AfterSave.
 */
using System;
using System.Collections.Generic;
using elmeTia.Utilities.Privilege.Entity;
using System.Data.SqlClient;
using System.Data;

namespace elmeTia.Utilities.Privilege.Business
{
    /// <summary>
    /// Loads and saves user roles through stored procedures, one Cl_Connection per public call.
    /// </summary>
    public class ClM_UserRole
    {
        #region Load

        /// <summary>
        /// The result is a filled list of every row for vrpProgramId; when there are no rows it is
        /// empty, not null.
        /// </summary>
        public IEnumerable<ClE_UserRole> UserRoleLoad(int vrpProgramId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                // The list is built before the connection is disposed.
                return UserRoleLoad(vrlConnectionETL.GetConnection(), vrpProgramId);
            }
        }

        /// <summary>
        /// Works on the connection it is given and leaves closing it to the caller; only the reader
        /// is disposed here.
        /// </summary>
        private IEnumerable<ClE_UserRole> UserRoleLoad(SqlConnection vrpConnection, int vrpProgramId)
        {
            List<ClE_UserRole> vrlUserRoles = new List<ClE_UserRole>();
            ClE_UserRole vrcUserRole = null;

            SqlCommand vrfCommand = new SqlCommand("sp_pri_UserRoleLoad");
            vrfCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@uro_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            vrfCommand.Parameters.Add(vrcPr_ProgramId);
            vrfCommand.Connection = vrpConnection;

            vrcPr_ProgramId.Value = vrpProgramId;

            using (SqlDataReader vrfReader = vrfCommand.ExecuteReader())
            {
                while (vrfReader.Read())
                {
                    // Each row gets its own ClE_UserRole, so the list entries are distinct
                    // objects.
                    vrcUserRole = new ClE_UserRole();

                    // The DBNull checks guard the Convert calls, which throw on DBNull.Value for
                    // int, bool and DateTime. For example, a NULL uro_us_idupd leaves UserIdUpdate
                    // at 0.
                    if (vrfReader["uro_id"] != DBNull.Value)
                        vrcUserRole.Id = Convert.ToInt32(vrfReader["uro_id"]);

                    if (vrfReader["uro_us_id"] != DBNull.Value)
                        vrcUserRole.UserId = Convert.ToInt32(vrfReader["uro_us_id"]);

                    if (vrfReader["uro_ro_id"] != DBNull.Value)
                        vrcUserRole.RoleId = Convert.ToInt32(vrfReader["uro_ro_id"]);

                    if (vrfReader["uro_pr_id"] != DBNull.Value)
                        vrcUserRole.ProgramId = Convert.ToInt32(vrfReader["uro_pr_id"]);

                    if (vrfReader["uro_active"] != DBNull.Value)
                        vrcUserRole.Active = Convert.ToBoolean(vrfReader["uro_active"]);

                    if (vrfReader["uro_us_idins"] != DBNull.Value)
                        vrcUserRole.UserIdInsert = Convert.ToInt32(vrfReader["uro_us_idins"]);

                    if (vrfReader["uro_usnameins"] != DBNull.Value)
                        vrcUserRole.UserNameInsert = Convert.ToString(vrfReader["uro_usnameins"]);

                    if (vrfReader["uro_dateins"] != DBNull.Value)
                        vrcUserRole.DateInsert = Convert.ToDateTime(vrfReader["uro_dateins"]);

                    if (vrfReader["uro_us_idupd"] != DBNull.Value)
                        vrcUserRole.UserIdUpdate = Convert.ToInt32(vrfReader["uro_us_idupd"]);

                    if (vrfReader["uro_usnameupd"] != DBNull.Value)
                        vrcUserRole.UserNameUpdate = Convert.ToString(vrfReader["uro_usnameupd"]);

                    if (vrfReader["uro_dateupd"] != DBNull.Value)
                        vrcUserRole.DateUpdate = Convert.ToDateTime(vrfReader["uro_dateupd"]);

                    vrlUserRoles.Add(vrcUserRole);
                }

                vrfReader.Close();
            }

            return vrlUserRoles;
        }

        #endregion


        #region Save

        /// <summary>
        /// Only scopes the connection to this one save; the private overload below binds and runs
        /// the command.
        /// </summary>
        public void UserRoleUpdate(ClE_UserRole vrpUserRole)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                UserRoleUpdate(vrlConnectionETL.GetConnection(), vrpUserRole);
            }
        }

        /// <summary>
        /// An Id of zero or less runs the insert procedure, and the new key is written into Id.
        /// </summary>
        private void UserRoleUpdate(SqlConnection vrpConnection, ClE_UserRole vrpUserRole)
        {
            // The e => e.Id selector gives Cl_ManagerUtils the record's key, and GetCommand
            // receives both the save and the update procedure names.
            Cl_ManagerUtils<ClE_UserRole> vrlManagerUtils = new Cl_ManagerUtils<ClE_UserRole>(vrpUserRole, e => e.Id);
            SqlCommand vrlCommand = vrlManagerUtils.GetCommand("sp_pri_UserRoleSave", "sp_pri_UserRoleUpdate");

            vrlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_Id = new SqlParameter("@uro_id", SqlDbType.Int);
            // The Id goes in and comes back through this single parameter, which AfterSave reads
            // after execution.
            vrcPr_Id.Direction = ParameterDirection.InputOutput;

            SqlParameter vrcPr_UserId = new SqlParameter("@uro_us_id", SqlDbType.Int);
            vrcPr_UserId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_RoleId = new SqlParameter("@uro_ro_id", SqlDbType.Int);
            vrcPr_RoleId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@uro_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_Active = new SqlParameter("@uro_active", SqlDbType.Bit);
            vrcPr_Active.Direction = ParameterDirection.Input;

            // SetUserInfo receives the command together with the "uro" prefix used by every
            // parameter name here.
            vrlManagerUtils.SetUserInfo("uro", vrlCommand);

            vrlCommand.Parameters.Add(vrcPr_Id);
            vrlCommand.Parameters.Add(vrcPr_UserId);
            vrlCommand.Parameters.Add(vrcPr_RoleId);
            vrlCommand.Parameters.Add(vrcPr_ProgramId);
            vrlCommand.Parameters.Add(vrcPr_Active);
            vrlCommand.Connection = vrpConnection;

            vrcPr_Id.Value = vrpUserRole.Id;
            vrcPr_UserId.Value = vrpUserRole.UserId;
            vrcPr_RoleId.Value = vrpUserRole.RoleId;
            vrcPr_ProgramId.Value = vrpUserRole.ProgramId;
            // Active binds to a Bit parameter, so it is stored as 1 or 0.
            vrcPr_Active.Value = vrpUserRole.Active;

            vrlCommand.ExecuteNonQuery();

            // This call must follow ExecuteNonQuery, because the output value in vrcPr_Id exists
            // only once the procedure has run.
            vrlManagerUtils.AfterSave(vrcPr_Id);
        }

        #endregion
    }
}

/*
 * Reads and writes role records through stored procedures, including the insert and update audit
 * columns. The three public reads differ only in which of role id, program id and symbol they
 * send, using 0 and an empty string for the ones they leave out. All three go through one private
 * loader that fills its list before the Cl_Connection is disposed. Saving uses Cl_ManagerUtils to
 * choose the save or update procedure from the role's Id and to add audit parameters for the
 * current user. RoleUpdate can also run on a connection the caller already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.Utilities.Privilege.Entity;
using System.Data.SqlClient;
using System.Data;

namespace elmeTia.Utilities.Privilege.Business
{
    public class ClM_Role
    {
        #region Load

        /// <summary>
        /// Looks up one role by id. Gives null when nothing is returned and throws
        /// InvalidOperationException when more than one row is returned.
        /// </summary>
        public ClE_Role RoleGet(int vrpRoleId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                return RoleLoad(vrlConnectionETL.GetConnection(), vrpRoleId, 0, string.Empty).SingleOrDefault();
            }
        }

        /// <summary>
        /// Finds the active role with the given symbol for a program. Inactive rows are filtered
        /// out in memory after the procedure returns. If the procedure sends back one inactive and
        /// one active row, the active one is returned; two active rows throw
        /// InvalidOperationException, and none gives null.
        /// </summary>
        public ClE_Role RoleGet(int vrpProgramId, string vrpSymbol)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                return RoleLoad(vrlConnectionETL.GetConnection(), 0, vrpProgramId, vrpSymbol).SingleOrDefault(r => r.Active);
            }
        }

        /// <summary>
        /// Loads the roles for a program, sending role id 0 and an empty symbol.
        /// </summary>
        public IEnumerable<ClE_Role> RoleLoad(int vrpProgramId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                return RoleLoad(vrlConnectionETL.GetConnection(), 0, vrpProgramId, string.Empty);
            }
        }

        /// <summary>
        /// Every column is copied only when it is non-null. Otherwise audit dates stay
        /// DateTime.MinValue, audit user ids stay 0 and strings stay null.
        /// </summary>
        private IEnumerable<ClE_Role> RoleLoad(SqlConnection vrpConnection, int vrpRoleId, int vrpProgramId, string vrpSymbol)
        {
            List<ClE_Role> vrlRoles = new List<ClE_Role>();
            ClE_Role vrcRole = null;

            SqlCommand vrfCommand = new SqlCommand("sp_pri_RoleLoad");
            vrfCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_RoleId = new SqlParameter("@ro_id", SqlDbType.Int);
            vrcPr_RoleId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@ro_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_RoleSymbol = new SqlParameter("@ro_symbol", SqlDbType.VarChar);
            vrcPr_RoleSymbol.Direction = ParameterDirection.Input;

            vrfCommand.Parameters.Add(vrcPr_RoleId);
            vrfCommand.Parameters.Add(vrcPr_ProgramId);
            vrfCommand.Parameters.Add(vrcPr_RoleSymbol);
            vrfCommand.Connection = vrpConnection;

            vrcPr_RoleId.Value = vrpRoleId;
            vrcPr_ProgramId.Value = vrpProgramId;
            vrcPr_RoleSymbol.Value = vrpSymbol;

            using (SqlDataReader vrfReader = vrfCommand.ExecuteReader())
            {
                while (vrfReader.Read())
                {
                    vrcRole = new ClE_Role();

                    if (vrfReader["ro_id"] != DBNull.Value)
                        vrcRole.Id = Convert.ToInt32(vrfReader["ro_id"]);

                    if (vrfReader["ro_symbol"] != DBNull.Value)
                        vrcRole.Symbol = Convert.ToString(vrfReader["ro_symbol"]);

                    if (vrfReader["ro_name"] != DBNull.Value)
                        vrcRole.Name = Convert.ToString(vrfReader["ro_name"]);

                    if (vrfReader["ro_desc"] != DBNull.Value)
                        vrcRole.Description = Convert.ToString(vrfReader["ro_desc"]);

                    if (vrfReader["ro_pr_id"] != DBNull.Value)
                        vrcRole.ProgramId = Convert.ToInt32(vrfReader["ro_pr_id"]);

                    if (vrfReader["ro_active"] != DBNull.Value)
                        vrcRole.Active = Convert.ToBoolean(vrfReader["ro_active"]);

                    // The audit columns are read back here, but a save never sends these
                    // properties. The audit values on save come from SetUserInfo and the current
                    // user, so changing them on the entity has no effect.
                    if (vrfReader["ro_us_idins"] != DBNull.Value)
                        vrcRole.UserIdInsert = Convert.ToInt32(vrfReader["ro_us_idins"]);

                    if (vrfReader["ro_usnameins"] != DBNull.Value)
                        vrcRole.UserNameInsert = Convert.ToString(vrfReader["ro_usnameins"]);

                    if (vrfReader["ro_dateins"] != DBNull.Value)
                        vrcRole.DateInsert = Convert.ToDateTime(vrfReader["ro_dateins"]);

                    if (vrfReader["ro_us_idupd"] != DBNull.Value)
                        vrcRole.UserIdUpdate = Convert.ToInt32(vrfReader["ro_us_idupd"]);

                    if (vrfReader["ro_usnameupd"] != DBNull.Value)
                        vrcRole.UserNameUpdate = Convert.ToString(vrfReader["ro_usnameupd"]);

                    if (vrfReader["ro_dateupd"] != DBNull.Value)
                        vrcRole.DateUpdate = Convert.ToDateTime(vrfReader["ro_dateupd"]);

                    vrlRoles.Add(vrcRole);
                }

                vrfReader.Close();
            }

            return vrlRoles;
        }

        #endregion


        #region Save

        /// <summary>
        /// Saves a role on a connection opened just for this call.
        /// </summary>
        public void RoleUpdate(ClE_Role vrpRole)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                RoleUpdate(vrlConnectionETL.GetConnection(), vrpRole);
            }
        }

        /// <summary>
        /// Public so a caller holding a SqlConnection can save on it directly. The helper is built
        /// first and reads the Id before anything changes it.
        /// </summary>
        public void RoleUpdate(SqlConnection vrpConnection,
                               ClE_Role vrpRole)
        {
            Cl_ManagerUtils<ClE_Role> vrlManagerUtils = new Cl_ManagerUtils<ClE_Role>(vrpRole, e => e.Id);
            // Id 0 picks sp_pri_RoleSave; Id 8 picks sp_pri_RoleUpdate.
            SqlCommand vrlCommand = vrlManagerUtils.GetCommand("sp_pri_RoleSave", "sp_pri_RoleUpdate");

            vrlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_RoleId = new SqlParameter("@ro_id", SqlDbType.Int);
            // InputOutput so a new role's id comes back from the procedure.
            vrcPr_RoleId.Direction = ParameterDirection.InputOutput;

            SqlParameter vrcPr_RoleSymbol = new SqlParameter("@ro_symbol", SqlDbType.VarChar);
            vrcPr_RoleSymbol.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_RoleName = new SqlParameter("@ro_name", SqlDbType.VarChar);
            vrcPr_RoleName.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_RoleDesc = new SqlParameter("@ro_desc", SqlDbType.VarChar);
            vrcPr_RoleDesc.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@ro_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_Active = new SqlParameter("@ro_active", SqlDbType.Bit);
            vrcPr_Active.Direction = ParameterDirection.Input;

            // Adds the audit parameters with the ro prefix, using the same Id test as GetCommand.
            // Id 0 adds ro_us_idins, ro_usnameins and ro_dateins; a positive Id adds ro_us_idupd,
            // ro_usnameupd and ro_dateupd. It has to run before AfterSave, which would make a new
            // role's Id positive.
            vrlManagerUtils.SetUserInfo("ro", vrlCommand);

            vrlCommand.Parameters.Add(vrcPr_RoleId);
            vrlCommand.Parameters.Add(vrcPr_RoleSymbol);
            vrlCommand.Parameters.Add(vrcPr_RoleName);
            vrlCommand.Parameters.Add(vrcPr_RoleDesc);
            vrlCommand.Parameters.Add(vrcPr_ProgramId);
            vrlCommand.Parameters.Add(vrcPr_Active);
            vrlCommand.Connection = vrpConnection;

            vrcPr_RoleId.Value = vrpRole.Id;
            vrcPr_RoleSymbol.Value = (object)vrpRole.Symbol ?? DBNull.Value;
            vrcPr_RoleName.Value = (object)vrpRole.Name ?? DBNull.Value;
            vrcPr_RoleDesc.Value = (object)vrpRole.Description ?? DBNull.Value;
            vrcPr_ProgramId.Value = vrpRole.ProgramId;
            vrcPr_Active.Value = vrpRole.Active;

            vrlCommand.ExecuteNonQuery();

            // Copies the returned @ro_id into vrpRole.Id.
            vrlManagerUtils.AfterSave(vrcPr_RoleId);
        }

        #endregion
    }
}

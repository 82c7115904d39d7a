/*
 * Reads and writes privilege records through stored procedures. Each public method opens a
 * Cl_Connection for one call, passes its connection to a private worker, and disposes the
 * Cl_Connection when the call returns. The loader copies every row into a list of ClE_Privilege
 * before returning, so callers get plain objects after the connection is gone. Saving builds its
 * command through Cl_ManagerUtils. That helper uses the entity's Id to pick the insert or update
 * procedure, and afterwards writes the id returned by the procedure back into the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.Utilities.Privilege.Entity;
using System.Data.SqlClient;
using System.Data;

namespace elmeTia.Utilities.Privilege.Business
{
    public class ClM_Privilege
    {
        #region Load

        /// <summary>
        /// Loads privileges for a group and program, sending 0 as the privilege id.
        /// </summary>
        public IEnumerable<ClE_Privilege> PrivilegeLoad(int vrpPrivilegeGroupId, int vrpProgramId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                return PrivilegeLoad(vrlConnectionETL.GetConnection(), 0, vrpPrivilegeGroupId, vrpProgramId);
            }
        }

        /// <summary>
        /// Looks up one privilege by id, sending 0 for group and program. SingleOrDefault gives
        /// null when no row comes back and throws InvalidOperationException when the procedure
        /// returns more than one row.
        /// </summary>
        public ClE_Privilege PrivilegeGet(int vrpPrivilegeId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                return PrivilegeLoad(vrlConnectionETL.GetConnection(), vrpPrivilegeId, 0, 0).SingleOrDefault();
            }
        }

        /// <summary>
        /// Shared loader for both public reads. Rows are copied into a List inside the reader's
        /// using block, so the result stays usable after the caller's Cl_Connection is disposed. A
        /// lazily yielded sequence here would be enumerated only after the reader and connection
        /// were closed.
        /// </summary>
        private IEnumerable<ClE_Privilege> PrivilegeLoad(SqlConnection vrpConnection,
                                                         int vrpPrivilegeId,
                                                         int vrpPrivilegeGroupId, int vrpProgramId)
        {
            List<ClE_Privilege> vrlPrivileges = new List<ClE_Privilege>();
            ClE_Privilege vrcPrivilege = null;

            SqlCommand vrfCommand = new SqlCommand("sp_pri_PrivilegeLoad");
            vrfCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_PrivilegeId = new SqlParameter("@pv_id", SqlDbType.Int);
            vrcPr_PrivilegeId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_PrivilegeGroupId = new SqlParameter("@pv_xpg_id", SqlDbType.Int);
            vrcPr_PrivilegeGroupId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@pv_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            vrfCommand.Parameters.Add(vrcPr_PrivilegeId);
            vrfCommand.Parameters.Add(vrcPr_PrivilegeGroupId);
            vrfCommand.Parameters.Add(vrcPr_ProgramId);
            vrfCommand.Connection = vrpConnection;

            vrcPr_PrivilegeId.Value = vrpPrivilegeId;
            vrcPr_PrivilegeGroupId.Value = vrpPrivilegeGroupId;
            vrcPr_ProgramId.Value = vrpProgramId;

            using (SqlDataReader vrfReader = vrfCommand.ExecuteReader())
            {
                while (vrfReader.Read())
                {
                    vrcPrivilege = new ClE_Privilege();

                    // Each column is copied only when it is not DBNull, so a null column leaves
                    // the property at its default: 0 for ids, null for strings, false for Active.
                    if (vrfReader["pv_id"] != DBNull.Value)
                        vrcPrivilege.Id = Convert.ToInt32(vrfReader["pv_id"]);

                    if (vrfReader["pv_xpg_id"] != DBNull.Value)
                        vrcPrivilege.GroupId = Convert.ToInt32(vrfReader["pv_xpg_id"]);

                    if (vrfReader["pv_symbol"] != DBNull.Value)
                        vrcPrivilege.Symbol = Convert.ToString(vrfReader["pv_symbol"]);

                    if (vrfReader["pv_name"] != DBNull.Value)
                        vrcPrivilege.Name = Convert.ToString(vrfReader["pv_name"]);

                    if (vrfReader["pv_desc"] != DBNull.Value)
                        vrcPrivilege.Description = Convert.ToString(vrfReader["pv_desc"]);

                    if (vrfReader["pv_pr_id"] != DBNull.Value)
                        vrcPrivilege.ProgramId = Convert.ToInt32(vrfReader["pv_pr_id"]);

                    if (vrfReader["pv_active"] != DBNull.Value)
                        vrcPrivilege.Active = Convert.ToBoolean(vrfReader["pv_active"]);

                    vrlPrivileges.Add(vrcPrivilege);
                }

                vrfReader.Close();
            }

            return vrlPrivileges;
        }

        #endregion

        #region Save

        public void PrivilegeUpdate(ClE_Privilege vrpPrivilege)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                PrivilegeUpdate(vrlConnectionETL.GetConnection(), vrpPrivilege);
            }
        }

        private void PrivilegeUpdate(SqlConnection vrpConnection, ClE_Privilege vrpPrivilege)
        {
            // The selector e => e.Id tells the helper which property to test for the insert/update
            // choice and which to overwrite after saving. Example: Id 0 picks
            // sp_pri_PrivilegeSave, Id 25 picks sp_pri_PrivilegeUpdate.
            Cl_ManagerUtils<ClE_Privilege> vrlManagerUtils = new Cl_ManagerUtils<ClE_Privilege>(vrpPrivilege, e => e.Id);
            SqlCommand vrlCommand = vrlManagerUtils.GetCommand("sp_pri_PrivilegeSave", "sp_pri_PrivilegeUpdate");

            vrlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_PrivilegeId = new SqlParameter("@pv_id", SqlDbType.Int);
            // InputOutput so the procedure can send back the id of a newly inserted row; AfterSave
            // reads it from this parameter.
            vrcPr_PrivilegeId.Direction = ParameterDirection.InputOutput;

            SqlParameter vrcPr_PrivilegeGroupId = new SqlParameter("@pv_xpg_id", SqlDbType.Int);
            vrcPr_PrivilegeGroupId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_PrivilegeSymbol = new SqlParameter("@pv_symbol", SqlDbType.VarChar);
            vrcPr_PrivilegeSymbol.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_PrivilegeName = new SqlParameter("@pv_name", SqlDbType.VarChar);
            vrcPr_PrivilegeName.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_PrivilegeDesc = new SqlParameter("@pv_desc", SqlDbType.VarChar);
            vrcPr_PrivilegeDesc.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@pv_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_Active = new SqlParameter("@pv_active", SqlDbType.Bit);
            vrcPr_Active.Direction = ParameterDirection.Input;

            vrlCommand.Parameters.Add(vrcPr_PrivilegeId);
            vrlCommand.Parameters.Add(vrcPr_PrivilegeGroupId);
            vrlCommand.Parameters.Add(vrcPr_PrivilegeSymbol);
            vrlCommand.Parameters.Add(vrcPr_PrivilegeName);
            vrlCommand.Parameters.Add(vrcPr_PrivilegeDesc);
            vrlCommand.Parameters.Add(vrcPr_ProgramId);
            vrlCommand.Parameters.Add(vrcPr_Active);
            vrlCommand.Connection = vrpConnection;

            vrcPr_PrivilegeId.Value = vrpPrivilege.Id;
            vrcPr_PrivilegeGroupId.Value = vrpPrivilege.GroupId;
            // Null strings are turned into DBNull.Value so SQL NULL is sent for symbol, name and
            // description.
            vrcPr_PrivilegeSymbol.Value = (object)vrpPrivilege.Symbol ?? DBNull.Value;
            vrcPr_PrivilegeName.Value = (object)vrpPrivilege.Name ?? DBNull.Value;
            vrcPr_PrivilegeDesc.Value = (object)vrpPrivilege.Description ?? DBNull.Value;
            vrcPr_ProgramId.Value = vrpPrivilege.ProgramId;
            vrcPr_Active.Value = vrpPrivilege.Active;

            vrlCommand.ExecuteNonQuery();

            // Must run after ExecuteNonQuery, once the output value is in the parameter; it
            // overwrites the entity's Id with that value.
            vrlManagerUtils.AfterSave(vrcPr_PrivilegeId);
        }

        #endregion
    }
}

/*
 * Loads, saves and deletes privilege groups through stored procedures, in the same pattern as the
 * privilege manager. Public methods open a Cl_Connection for one call and pass its connection to a
 * private worker that builds the command and its parameters. Loads return a list filled before the
 * connection is disposed. Saving goes through Cl_ManagerUtils, so the Id chooses between the save
 * and update procedures and afterwards receives the id the procedure returns.
 */
using System;
using System.Collections.Generic;
using elmeTia.Utilities.Privilege.Entity;
using System.Data.SqlClient;
using System.Data;

namespace elmeTia.Utilities.Privilege.Business
{
    public class ClM_PrivilegeGroup
    {
        #region Load

        /// <summary>
        /// Returns a sequence rather than a single group even though it is keyed by group id; the
        /// program id is sent as 0.
        /// </summary>
        public IEnumerable<ClE_PrivilegeGroup> PrivilegeGroupGet(int vrpPrivilegeGroupId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                return PrivilegeGroupLoad(vrlConnectionETL.GetConnection(), vrpPrivilegeGroupId, 0);
            }
        }

        /// <summary>
        /// Loads the groups for a program, sending 0 as the group id.
        /// </summary>
        public IEnumerable<ClE_PrivilegeGroup> PrivilegeGroupLoad(int vrpProgramId)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                return PrivilegeGroupLoad(vrlConnectionETL.GetConnection(), 0, vrpProgramId);
            }
        }

        /// <summary>
        /// Only xpg_id, xpg_name and xpg_desc are read from each row, so ProgramId keeps its
        /// default of 0 on loaded groups. The list is filled before returning, so it outlives the
        /// disposed connection.
        /// </summary>
        private IEnumerable<ClE_PrivilegeGroup> PrivilegeGroupLoad(SqlConnection vrpConnection,
                                                                   int vrpPrivilegeGroupId,
                                                                   int vrpProgramId)
        {
            List<ClE_PrivilegeGroup> vrlPrivilegeGroups = new List<ClE_PrivilegeGroup>();
            ClE_PrivilegeGroup vrlPrivilegeGroup = null;

            SqlCommand vrfCommand = new SqlCommand("sp_pri_GroupLoad");
            vrfCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_PrivilegeGroupId = new SqlParameter("@xpg_id", SqlDbType.Int);
            vrcPr_PrivilegeGroupId.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("@pv_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            vrfCommand.Parameters.Add(vrcPr_PrivilegeGroupId);
            vrfCommand.Parameters.Add(vrcPr_ProgramId);
            vrfCommand.Connection = vrpConnection;

            vrcPr_PrivilegeGroupId.Value = vrpPrivilegeGroupId;
            vrcPr_ProgramId.Value = vrpProgramId;

            using (SqlDataReader vrfReader = vrfCommand.ExecuteReader())
            {
                while (vrfReader.Read())
                {
                    vrlPrivilegeGroup = new ClE_PrivilegeGroup();

                    // Null columns are skipped, leaving 0 or null in the property.
                    if (vrfReader["xpg_id"] != DBNull.Value)
                        vrlPrivilegeGroup.Id = Convert.ToInt32(vrfReader["xpg_id"]);

                    if (vrfReader["xpg_name"] != DBNull.Value)
                        vrlPrivilegeGroup.Name = Convert.ToString(vrfReader["xpg_name"]);

                    if (vrfReader["xpg_desc"] != DBNull.Value)
                        vrlPrivilegeGroup.Description = Convert.ToString(vrfReader["xpg_desc"]);

                    vrlPrivilegeGroups.Add(vrlPrivilegeGroup);
                }

                vrfReader.Close();
            }

            return vrlPrivilegeGroups;
        }

        #endregion

        #region Save

        private void PrivilegeGroupUpdate(SqlConnection vrpConnection,
                                          ClE_PrivilegeGroup vrpPrivilegeGroup)
        {
            Cl_ManagerUtils<ClE_PrivilegeGroup> vrlManagerUtils = new Cl_ManagerUtils<ClE_PrivilegeGroup>(vrpPrivilegeGroup, e => e.Id);
            SqlCommand vrlCommand = vrlManagerUtils.GetCommand("sp_pri_GroupSave", "sp_pri_GroupUpdate");

            vrlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_PrivilegeGroupId = new SqlParameter("@xpg_id", SqlDbType.Int);
            // InputOutput so the procedure can return the new id when it inserts.
            vrcPr_PrivilegeGroupId.Direction = ParameterDirection.InputOutput;

            SqlParameter vrcPr_PrivilegeGroupName = new SqlParameter("@xpg_name", SqlDbType.VarChar);
            vrcPr_PrivilegeGroupName.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_PrivilegeGroupDesc = new SqlParameter("@xpg_desc", SqlDbType.VarChar);
            vrcPr_PrivilegeGroupDesc.Direction = ParameterDirection.Input;

            SqlParameter vrcPr_ProgramId = new SqlParameter("xpg_pr_id", SqlDbType.Int);
            vrcPr_ProgramId.Direction = ParameterDirection.Input;

            vrlCommand.Parameters.Add(vrcPr_PrivilegeGroupId);
            vrlCommand.Parameters.Add(vrcPr_PrivilegeGroupName);
            vrlCommand.Parameters.Add(vrcPr_PrivilegeGroupDesc);
            vrlCommand.Parameters.Add(vrcPr_ProgramId);
            vrlCommand.Connection = vrpConnection;

            vrcPr_PrivilegeGroupId.Value = vrpPrivilegeGroup.Id;
            // A null name or description is sent as DBNull.Value.
            vrcPr_PrivilegeGroupName.Value = (object)vrpPrivilegeGroup.Name ?? DBNull.Value;
            vrcPr_PrivilegeGroupDesc.Value = (object)vrpPrivilegeGroup.Description ?? DBNull.Value;
            vrcPr_ProgramId.Value = vrpPrivilegeGroup.ProgramId;

            vrlCommand.ExecuteNonQuery();

            // Has to come after ExecuteNonQuery, since the output value only exists once the
            // procedure has run.
            vrlManagerUtils.AfterSave(vrcPr_PrivilegeGroupId);
        }

        /// <summary>
        /// Runs sp_pri_GroupDelete with only the group's Id; no other field of the entity is sent.
        /// </summary>
        private void PrivilegeGroupDelete(SqlConnection vrpConnection,
                                          ClE_PrivilegeGroup vrpPrivilegeGroup)
        {
            SqlCommand vrfCommand = new SqlCommand("sp_pri_GroupDelete");

            vrfCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrcPr_PrivilegeGroupId = new SqlParameter("@xpg_id", SqlDbType.VarChar);
            vrcPr_PrivilegeGroupId.Direction = ParameterDirection.Input;

            vrfCommand.Parameters.Add(vrcPr_PrivilegeGroupId);
            vrfCommand.Connection = vrpConnection;

            vrcPr_PrivilegeGroupId.Value = vrpPrivilegeGroup.Id;

            vrfCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Public entry for both inserting and updating a group. On return the passed group carries
        /// the id from the procedure.
        /// </summary>
        public void PrivilegeGroupSave(ClE_PrivilegeGroup vrpPrivilegeGroup)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                PrivilegeGroupUpdate(vrlConnectionETL.GetConnection(), vrpPrivilegeGroup);
            }
        }

        /// <summary>
        /// Wraps the private delete in its own Cl_Connection, which is disposed when the call
        /// returns.
        /// </summary>
        public void PrivilegeGroupDelete(ClE_PrivilegeGroup vrpPrivilegeGroup)
        {
            using (Cl_Connection vrlConnectionETL = new Cl_Connection())
            {
                PrivilegeGroupDelete(vrlConnectionETL.GetConnection(), vrpPrivilegeGroup);
            }
        }

        #endregion
    }
}

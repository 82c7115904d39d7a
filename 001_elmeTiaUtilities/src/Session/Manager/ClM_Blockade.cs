/*
 * Keeps per-object locks in tb_sys_Blockade, keyed by object id, object type and program id. Block
 * inserts a row naming the application user, the Windows user and the machine. UpdateTimestamp
 * refreshes that row's bl_timestamp for its holder, and GetBlockade returns a lock only while that
 * timestamp is at most 7 minute boundaries old. Unblock removes rows by key and Delete removes
 * them by guid. Each method opens its own Cl_Connection in a using block and runs one
 * parameterized command, so calls share no state.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using elmeTia.Utilities.Session.Entity;

namespace elmeTia.Utilities.Session.Manager
{
    public class ClM_Blockade
    {
        /// <summary>
        /// Removes every lock row on the object for this program, whoever holds it, because neither
        /// user nor guid is in the filter. Finding no row is not an error.
        /// </summary>
        public void Unblock(int vrpObjectId, int vrpObjectType, int vrpProgramId)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "delete from tb_sys_Blockade where bl_obid = @bl_obid and bl_obtype = @bl_obtype and bl_prid = @bl_prid";
                    lvrCommand.Parameters.Add("@bl_obid", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_obtype", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_prid", SqlDbType.Int);

                    lvrCommand.Parameters["@bl_obid"].Value = vrpObjectId;
                    lvrCommand.Parameters["@bl_obtype"].Value = vrpObjectType;
                    lvrCommand.Parameters["@bl_prid"].Value = vrpProgramId;

                    lvrCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// No existing lock is checked here, so a second call on the same object inserts another
        /// row unless the table rejects it.
        /// </summary>
        public void Block(Guid vrpGuid,
                           int vrpObjectId,
                           int vrpObjectType,
                           int vrpProgramId,
                           int vrpUserId,
                           string vrpUserName)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    // bl_timestamp and bl_createddate are not in the column list, so this insert
                    // leaves them to the table. GetBlockade filters on the first and reads the
                    // second.
                    lvrCommand.CommandText = "insert into tb_sys_Blockade (bl_obid, bl_obtype, bl_guid, bl_us_id, bl_usname, bl_winusername, bl_machinename, bl_prid) values (@bl_obid, @bl_obtype, @bl_guid, @bl_us_id, @bl_usname, @bl_winusername, @bl_machinename, @bl_prid)";
                    lvrCommand.Parameters.Add("@bl_obid", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_obtype", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_guid", SqlDbType.UniqueIdentifier);
                    lvrCommand.Parameters.Add("@bl_us_id", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_usname", SqlDbType.VarChar, 100);
                    lvrCommand.Parameters.Add("@bl_winusername", SqlDbType.VarChar, 255);
                    lvrCommand.Parameters.Add("@bl_machinename", SqlDbType.VarChar, 255);
                    lvrCommand.Parameters.Add("@bl_prid", SqlDbType.Int);

                    lvrCommand.Parameters["@bl_obid"].Value = vrpObjectId;
                    lvrCommand.Parameters["@bl_obtype"].Value = vrpObjectType;
                    lvrCommand.Parameters["@bl_guid"].Value = vrpGuid;
                    lvrCommand.Parameters["@bl_us_id"].Value = vrpUserId;
                    lvrCommand.Parameters["@bl_usname"].Value = vrpUserName;
                    // The process's Windows account and machine name are stored beside the
                    // application user name passed in, so the row records where the lock was
                    // taken.
                    lvrCommand.Parameters["@bl_winusername"].Value = Environment.UserName;
                    lvrCommand.Parameters["@bl_machinename"].Value = Environment.MachineName;
                    lvrCommand.Parameters["@bl_prid"].Value = vrpProgramId;

                    lvrCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes all lock rows that Block stored with this guid, across every object, type and
        /// program.
        /// </summary>
        public void Delete(Guid vrpGuid)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "delete from tb_sys_Blockade where bl_guid = @bl_guid";
                    lvrCommand.Parameters.Add("@bl_guid", SqlDbType.UniqueIdentifier);
                    lvrCommand.Parameters["@bl_guid"].Value = vrpGuid;

                    lvrCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Only rows this user holds are touched. If another user holds the object, or the row is
        /// gone, zero rows change and no error is raised, because the affected count is ignored.
        /// </summary>
        public void UpdateTimestamp(int vrpObjectId,
                                    int vrpObjectType,
                                    int vrpProgramId,
                                    int vrpUserId)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "update tb_sys_Blockade set bl_timestamp = getdate() where bl_obid = @bl_obid and bl_obtype = @bl_obtype and bl_us_id = @bl_us_id and bl_prid = @bl_prid";
                    lvrCommand.Parameters.Add("@bl_obid", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_obtype", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_us_id", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_prid", SqlDbType.Int);

                    lvrCommand.Parameters["@bl_obid"].Value = vrpObjectId;
                    lvrCommand.Parameters["@bl_obtype"].Value = vrpObjectType;
                    lvrCommand.Parameters["@bl_us_id"].Value = vrpUserId;
                    lvrCommand.Parameters["@bl_prid"].Value = vrpProgramId;

                    lvrCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gives back the holder of a live lock on the object for this program, or null when no row
        /// passes the age filter.
        /// </summary>
        public ClE_Blockade GetBlockade(int vrpObjectId,
                                        int vrpObjectType,
                                        int vrpProgramId)
        {
            ClE_Blockade lvrBlockade = null;
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    // datediff counts minute boundaries crossed, not elapsed minutes. A stamp of
                    // 10:00:50 read at 10:07:10 gives 7 and still counts, while at 10:08:00 it
                    // gives 8 and the row is ignored. A null bl_timestamp makes the comparison
                    // unknown, so that row is never returned.
                    lvrCommand.CommandText = "select * from tb_sys_Blockade where bl_obid = @bl_obid" + 
                                                " and bl_obtype = @bl_obtype" + 
                                                " and datediff(minute, bl_timestamp, getdate()) <= 7 and bl_prid = @bl_prid";
                    lvrCommand.Parameters.Add("@bl_obid", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_obtype", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@bl_prid", SqlDbType.Int);

                    lvrCommand.Parameters["@bl_obid"].Value = vrpObjectId;
                    lvrCommand.Parameters["@bl_obtype"].Value = vrpObjectType;
                    lvrCommand.Parameters["@bl_prid"].Value = vrpProgramId;

                    using (SqlDataReader lvrReader = lvrCommand.ExecuteReader())
                    {
                        // Only the first row is read. With several live locks, which one comes
                        // back depends on the server's row order, since the query has no order by.
                        if (lvrReader.Read())
                        {
                            lvrBlockade = new ClE_Blockade();

                            // Each column is copied only when it is not null, so a null leaves the
                            // property at its default: 0, DateTime.MinValue or null.
                            if (lvrReader["bl_us_id"] != DBNull.Value)
                            {
                                lvrBlockade.UserId = Convert.ToInt32(lvrReader["bl_us_id"]);
                            }
                            // Date is the creation time, not the last refresh kept in
                            // bl_timestamp.
                            if (lvrReader["bl_createddate"] != DBNull.Value)
                            {
                                lvrBlockade.Date = Convert.ToDateTime(lvrReader["bl_createddate"]);
                            }
                            if (lvrReader["bl_machinename"] != DBNull.Value)
                            {
                                lvrBlockade.MachineName = Convert.ToString(lvrReader["bl_machinename"]);
                            }
                            if (lvrReader["bl_usname"] != DBNull.Value)
                            {
                                lvrBlockade.UserName = Convert.ToString(lvrReader["bl_usname"]);
                            }
                        }
                    }
                }
            }
            return lvrBlockade;
        }
    }
}

/*
 * Tracks program sessions in tb_sys_Session and ages out stale sessions and blockades. SaveSession
 * inserts a row and returns the guid the table assigns. That guid keys UpdateTimestamp,
 * DeleteSessions and the first GetSession overload, while the second overload finds a session by
 * user, machine and program. Both lookups pass their reader to GetSessionFromDR, which maps at
 * most one row and closes the reader. Each method opens its own Cl_Connection in a using block, so
 * calls share no state; a session counts as active only while UpdateTimestamp keeps se_timestamp
 * recent.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using elmeTia.Utilities.Session.Entity;

namespace elmeTia.Utilities.Session.Manager
{
    public class ClM_Session
    {
        /// <summary>
        /// Sets se_timestamp to the server clock for this guid. An unknown guid updates nothing and
        /// raises no error.
        /// </summary>
        public void UpdateTimestamp(Guid vrpGuid)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "update tb_sys_Session set se_timestamp = getdate() where se_guid = @se_guid";
                    lvrCommand.Parameters.Add("@se_guid", SqlDbType.UniqueIdentifier);
                    lvrCommand.Parameters["@se_guid"].Value = vrpGuid;
                    lvrCommand.ExecuteNonQuery();
                }
            }
        }

        public void DeleteOldSessionsAndBlockades(int vrpProgramId, int vrpMinutesOld)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "delete tb_sys_Session where datediff(minute, se_timestamp, getdate()) > @count and se_prid = @prid; delete tb_sys_Blockade where datediff(minute, bl_timestamp, getdate()) > @count and bl_prid = @prid";
                    lvrCommand.Parameters.Add("@count", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@prid", SqlDbType.Int);

                    lvrCommand.Parameters["@count"].Value = vrpMinutesOld;
                    lvrCommand.Parameters["@prid"].Value = vrpProgramId;

                    lvrCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes only tb_sys_Session rows and leaves tb_sys_Blockade untouched, unlike
        /// DeleteOldSessionsAndBlockades.
        /// </summary>
        public void DeleteSessions(Guid vrpGuid)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "delete from tb_sys_Session where se_guid = @se_guid";
                    lvrCommand.Parameters.Add("@se_guid", SqlDbType.UniqueIdentifier);
                    lvrCommand.Parameters["@se_guid"].Value = vrpGuid;

                    lvrCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// User, guid and program must all match, so a guid passed with another user's id gives
        /// null.
        /// </summary>
        public ClE_Session GetSession(Guid vrpGuid, int vrpUserId, int vrpProgramId)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "select * from tb_sys_Session where se_us_id = @se_us_id and se_guid = @se_guid and se_prid = @se_prid";
                    lvrCommand.Parameters.Add("@se_us_id", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@se_prid", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@se_guid", SqlDbType.UniqueIdentifier);

                    lvrCommand.Parameters["@se_us_id"].Value = vrpUserId;
                    lvrCommand.Parameters["@se_guid"].Value = vrpGuid;
                    lvrCommand.Parameters["@se_prid"].Value = vrpProgramId;

                    // GetSessionFromDR closes the reader before the command and connection are
                    // disposed on return.
                    return GetSessionFromDR(lvrCommand.ExecuteReader());
                }
            }
        }

        /// <summary>
        /// Finds a user's session on a given machine for a program, whatever its guid or age. No
        /// timestamp filter applies, so a stale row still comes back until the cleanup deletes it.
        /// </summary>
        public ClE_Session GetSession(int vrpUserId, string vrpComputer, int vrpProgramId)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "select * from tb_sys_Session where se_us_id = @se_us_id and se_machinename = @se_machinename and se_prid = @se_prid";
                    lvrCommand.Parameters.Clear();
                    lvrCommand.Parameters.Add("@se_us_id", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@se_prid", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@se_machinename", SqlDbType.VarChar);

                    lvrCommand.Parameters["@se_us_id"].Value = vrpUserId;
                    lvrCommand.Parameters["@se_prid"].Value = vrpProgramId;
                    lvrCommand.Parameters["@se_machinename"].Value = vrpComputer;

                    return GetSessionFromDR(lvrCommand.ExecuteReader());
                }
            }
        }

        /// <summary>
        /// Maps only the first row, so with several matches the one returned follows the server's
        /// row order, and no row gives null. Null columns leave defaults such as Guid.Empty. The
        /// reader is closed here and must not be used after this call.
        /// </summary>
        private ClE_Session GetSessionFromDR(SqlDataReader vrpReader)
        {
            ClE_Session lvrSession = null;

            if (vrpReader.Read())
            {
                lvrSession = new ClE_Session();
                if (vrpReader["se_guid"] != DBNull.Value)
                {
                    // Going through the string form works whether the column value is a Guid or
                    // its text.
                    lvrSession.Guid = Guid.Parse(Convert.ToString(vrpReader["se_guid"]));
                }
                // Date is the creation time, not the last refresh kept in se_timestamp.
                if (vrpReader["se_createddate"] != DBNull.Value)
                {
                    lvrSession.Date = Convert.ToDateTime(vrpReader["se_createddate"]);
                }
                if (vrpReader["se_machinename"] != DBNull.Value)
                {
                    lvrSession.Computer = Convert.ToString(vrpReader["se_machinename"]);
                }
                if (vrpReader["se_usname"] != DBNull.Value)
                {
                    lvrSession.UserName = Convert.ToString(vrpReader["se_usname"]);
                }
            }
            vrpReader.Close();
            return lvrSession;
        }

        /// <summary>
        /// Counts the program's sessions whose se_timestamp is fewer than 7 minute boundaries old.
        /// A session stamped 10:00:50 counts at 10:06:10 (6) but not at 10:07:00 (7). Rows with a
        /// null timestamp are not counted.
        /// </summary>
        public int GetActiveSessionsCount(int vrpProgramId)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "select count(*) from tb_sys_Session where datediff(minute, se_timestamp, getdate()) < 7 and se_prid = @se_prid";
                    lvrCommand.Parameters.Add("@se_prid", SqlDbType.Int);

                    lvrCommand.Parameters["@se_prid"].Value = vrpProgramId;

                    return (Convert.ToInt32(lvrCommand.ExecuteScalar()));
                }
            }
        }

        /// <summary>
        /// Inserts a session for the current Windows user and machine and reads back the new
        /// se_guid through OUTPUT. The guid and se_timestamp are not sent, so both come from the
        /// table.
        /// </summary>
        public Guid SaveSession(int vrpUserId, string vrpUserName, int vrpProgramId)
        {
            using (Cl_Connection lvrConnection = new Cl_Connection())
            {
                using (SqlCommand lvrCommand = lvrConnection.GetConnection().CreateCommand())
                {
                    lvrCommand.CommandText = "insert into tb_sys_Session (se_us_id, se_usname, se_winusername, se_machinename, se_prid) OUTPUT inserted.se_guid values (@se_us_id, @se_usname, @se_winusername, @se_machinename, @se_prid)";
                    lvrCommand.Parameters.Add("@se_us_id", SqlDbType.Int);
                    lvrCommand.Parameters.Add("@se_usname", SqlDbType.VarChar, 100);
                    lvrCommand.Parameters.Add("@se_winusername", SqlDbType.VarChar, 255);
                    lvrCommand.Parameters.Add("@se_machinename", SqlDbType.VarChar, 255);
                    lvrCommand.Parameters.Add("@se_prid", SqlDbType.Int);

                    lvrCommand.Parameters["@se_us_id"].Value = vrpUserId;
                    lvrCommand.Parameters["@se_usname"].Value = vrpUserName;
                    lvrCommand.Parameters["@se_winusername"].Value = Environment.UserName;
                    lvrCommand.Parameters["@se_machinename"].Value = Environment.MachineName;
                    lvrCommand.Parameters["@se_prid"].Value = vrpProgramId;

                    return Guid.Parse(Convert.ToString(lvrCommand.ExecuteScalar()));
                }
            }
        }
    }
}

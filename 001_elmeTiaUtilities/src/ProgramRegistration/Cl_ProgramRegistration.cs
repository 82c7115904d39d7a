/*
 * Builds a record of the running program's identity and versions, and stores it in SQL Server
 * together with a history trail, all through stored procedures. Create fills an entity from the
 * I_Common data and this library's file version. VerifyProgramAndCommitToDatabase then compares
 * that entity with a previously loaded record and inserts, updates or does nothing.
 * ClM_ProgramRegistration holds no state, and each of its convenience overloads opens its own
 * Cl_Connection for a single call. Save must run before AddToHistory, because the database Id that
 * Save writes back is the value the history row links to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using elmeTia.Utilities.ProgramRegistration.Business;
using elmeTia.Utilities.ProgramRegistration.Entity;

namespace elmeTia.Utilities.ProgramRegistration
{
    /// <summary>
    /// Coordinates the registration flow; it has no fields, so instances are interchangeable and
    /// carry nothing from one call to the next.
    /// </summary>
    public class Cl_ProgramRegistration
    {
        /// <summary>
        /// vrpCommon and its CurrentLicense are dereferenced directly, so both must be non-null. Id
        /// stays 0, so the entity counts as unsaved until Save or VerifyProgramAndCommitToDatabase
        /// gives it a key. The default empty License means "no new license", which
        /// VerifyProgramAndCommitToDatabase resolves by keeping the stored license.
        /// </summary>
        public ClE_ProgramRegistration Create(I_Common vrpCommon, string vrpLicense = "")
        {
            ClE_ProgramRegistration lclProgramRegistration = new ClE_ProgramRegistration()
            {
                ProgramId = vrpCommon.CurrentLicense.ProgramId,
                ProgramName = vrpCommon.ProgramName,
                ProgramVersion = vrpCommon.ProgramVersion,
                ApplicationFrameVersion = this.GetApplicationFrameVersion(),
                License = vrpLicense
            };

            return lclProgramRegistration;
        }

        /// <summary>
        /// There are three outcomes. If there is no stored record, the entity is inserted and
        /// logged. If the stored record differs, it is updated and logged. If the two are equal,
        /// nothing is sent to the database. Example: stored {ProgramVersion "1.0", License "K"} and
        /// new {ProgramVersion "1.1", License ""}. License becomes "K", the records still differ on
        /// version, and the new record takes the stored Id before it is updated and logged.
        /// </summary>
        public void VerifyProgramAndCommitToDatabase(ClM_ProgramRegistration vrlProgramRegistrationDBManager,
            ClE_ProgramRegistration vrpOldProgramRegistration, ClE_ProgramRegistration vrpProgramRegistration)
        {
            if (vrpOldProgramRegistration == null)
            {
                // Save copies the procedure's output Id onto vrpProgramRegistration, so
                // AddToHistory, called after it, records the new key; swapping the two calls would
                // log Id 0.
                vrlProgramRegistrationDBManager.ProgramRegistrationSave(vrpProgramRegistration);
                vrlProgramRegistrationDBManager.AddToHistory(vrpProgramRegistration);
            }
            else
            {
                // A license, once stored, is kept: a record built without one inherits the old
                // value. As a result an empty license neither erases the stored one nor counts as
                // a change by itself.
                if (!String.IsNullOrEmpty(vrpOldProgramRegistration.License) && String.IsNullOrEmpty(vrpProgramRegistration.License))
                {
                    vrpProgramRegistration.License = vrpOldProgramRegistration.License;
                }

                // Equals ignores Id, so the freshly built record (Id 0) can still match the loaded
                // one; when nothing changed, no update and no history row are written.
                if (!vrpProgramRegistration.Equals(vrpOldProgramRegistration))
                {
                    // The new record carries Id 0 from Create, so the stored key is copied in
                    // first; AddToHistory sends this Id as the registration link.
                    vrpProgramRegistration.Id = vrpOldProgramRegistration.Id;
                    vrlProgramRegistrationDBManager.ProgramRegistrationUpdate(vrpProgramRegistration);
                    vrlProgramRegistrationDBManager.AddToHistory(vrpProgramRegistration);
                }
            }
        }

        /// <summary>
        /// Reports whether the registration table is present, using the same check that the
        /// parameterless ProgramRegistrationLoad makes before it reads.
        /// </summary>
        public bool CanRegister()
        {
            return new Cl_DatabaseManager().IsTableExists("tb_pre_ProgramRegistration");
        }

        /// <summary>
        /// GetExecutingAssembly returns the assembly containing this code, so the value is this
        /// library's file version rather than the host program's; the host's version comes from
        /// I_Common.ProgramVersion instead.
        /// </summary>
        private string GetApplicationFrameVersion()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        }

        /// <summary>
        /// Returns a new manager on each call; the manager has no fields, so a fresh instance
        /// behaves the same as a reused one.
        /// </summary>
        public ClM_ProgramRegistration GetDbManager()
        {
            return new ClM_ProgramRegistration();
        }        
    }
}

namespace elmeTia.Utilities.ProgramRegistration.Entity
{
    /// <summary>
    /// One registration row. Equality covers the five descriptive fields but not Id, so records of
    /// the same program, versions and license are equal whatever their database keys.
    /// </summary>
    public class ClE_ProgramRegistration : IEquatable<ClE_ProgramRegistration>
    {
        public int Id { get; set; }
        public int ProgramId { get; set; }
        public string ApplicationFrameVersion { get; set; }
        public string ProgramName { get; set; }
        public string ProgramVersion { get; set; }
        public string License { get; set; }

        /// <summary>
        /// Calls the instance string Equals, which compares ordinally and case-sensitively, so
        /// "1.0" and "1.0 " differ. The argument and this instance's strings are dereferenced and
        /// must be non-null; a null string on the argument side simply compares unequal.
        /// </summary>
        public bool Equals(ClE_ProgramRegistration vrpProgramRegistration)
        {
            return this.ProgramId.Equals(vrpProgramRegistration.ProgramId) && 
                this.ProgramName.Equals(vrpProgramRegistration.ProgramName) &&
                this.ProgramVersion.Equals(vrpProgramRegistration.ProgramVersion) &&
                this.ApplicationFrameVersion.Equals(vrpProgramRegistration.ApplicationFrameVersion) &&
                this.License.Equals(vrpProgramRegistration.License);
        }
    }

    /// <summary>
    /// Snapshot of a registration at the time it was logged. ProgramRegistrationId holds the
    /// registration Id that AddToHistory sent, so each insert or update of one registration adds a
    /// row with the same ProgramRegistrationId.
    /// </summary>
    public class ClE_ProgramRegistrationHistory
    {
        public int Id { get; set; }
        public int ProgramRegistrationId { get; set; }
        public int ProgramId { get; set; }
        public string ApplicationFrameVersion { get; set; }
        public string ProgramName { get; set; }
        public string ProgramVersion { get; set; }
        public string License { get; set; }
    }
}

namespace elmeTia.Utilities.ProgramRegistration.Business
{
    /// <summary>
    /// Maps the entities to stored procedures. Each write and load has two forms: an overload that
    /// takes the caller's SqlConnection, and one that opens and disposes its own Cl_Connection
    /// around that call.
    /// </summary>
    public class ClM_ProgramRegistration
    {
        public void ProgramRegistrationSave(SqlConnection vrpConnection, ClE_ProgramRegistration vrpProgramRegistration)
        {
            SqlCommand lclSqlCommand = new SqlCommand("sp_pre_ProgramRegistrationSave");
            lclSqlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter lclIdParameter = new SqlParameter("@pre_id", SqlDbType.Int);
            lclIdParameter.Direction = ParameterDirection.InputOutput;

            SqlParameter lclProgramIdParameter = new SqlParameter("@pre_prid", SqlDbType.Int);
            lclProgramIdParameter.Direction = ParameterDirection.Input;

            SqlParameter lclApplicationFrameVersionParameter = new SqlParameter("@pre_appframver", SqlDbType.VarChar);
            lclApplicationFrameVersionParameter.Direction = ParameterDirection.Input;

            SqlParameter lclProgramNameParameter = new SqlParameter("@pre_programname", SqlDbType.VarChar);
            lclProgramNameParameter.Direction = ParameterDirection.Input;

            SqlParameter lclProgramVersionParameter = new SqlParameter("@pre_programver", SqlDbType.VarChar);
            lclProgramVersionParameter.Direction = ParameterDirection.Input;

            SqlParameter lclLicenseParameter = new SqlParameter("@pre_license", SqlDbType.VarChar);
            lclLicenseParameter.Direction = ParameterDirection.Input;

            lclSqlCommand.Parameters.Add(lclIdParameter);
            lclSqlCommand.Parameters.Add(lclProgramIdParameter);
            lclSqlCommand.Parameters.Add(lclApplicationFrameVersionParameter);
            lclSqlCommand.Parameters.Add(lclProgramNameParameter);
            lclSqlCommand.Parameters.Add(lclProgramVersionParameter);
            lclSqlCommand.Parameters.Add(lclLicenseParameter);

            lclSqlCommand.Connection = vrpConnection;

            // Values are assigned after the parameters are added; each parameter object is the
            // same one held in the collection, so the order does not matter.
            lclProgramIdParameter.Value = vrpProgramRegistration.ProgramId;
            lclIdParameter.Value = vrpProgramRegistration.Id;
            lclApplicationFrameVersionParameter.Value = vrpProgramRegistration.ApplicationFrameVersion;
            lclProgramNameParameter.Value = vrpProgramRegistration.ProgramName;
            lclProgramVersionParameter.Value = vrpProgramRegistration.ProgramVersion;
            lclLicenseParameter.Value = vrpProgramRegistration.License;

            lclSqlCommand.ExecuteNonQuery();

            // Convert.ToInt32 throws on DBNull, so the procedure has to set @pre_id. After this
            // line the entity carries its database key for the following AddToHistory call.
            vrpProgramRegistration.Id = Convert.ToInt32(lclIdParameter.Value);
        }

        public void ProgramRegistrationUpdate(SqlConnection vrpConnection, ClE_ProgramRegistration vrpProgramRegistration)
        {
            SqlCommand lclSqlCommand = new SqlCommand("sp_pre_ProgramRegistrationUpdate");
            lclSqlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter lclProgramIdParameter = new SqlParameter("@pre_prid", SqlDbType.Int);
            lclProgramIdParameter.Direction = ParameterDirection.Input;

            SqlParameter lclApplicationFrameVersionParameter = new SqlParameter("@pre_appframver", SqlDbType.VarChar);
            lclApplicationFrameVersionParameter.Direction = ParameterDirection.Input;

            SqlParameter lclProgramNameParameter = new SqlParameter("@pre_programname", SqlDbType.VarChar);
            lclProgramNameParameter.Direction = ParameterDirection.Input;

            SqlParameter lclProgramVersionParameter = new SqlParameter("@pre_programver", SqlDbType.VarChar);
            lclProgramVersionParameter.Direction = ParameterDirection.Input;

            SqlParameter lclLicenseParameter = new SqlParameter("@pre_license", SqlDbType.VarChar);
            lclLicenseParameter.Direction = ParameterDirection.Input;

            lclSqlCommand.Parameters.Add(lclProgramIdParameter);
            lclSqlCommand.Parameters.Add(lclApplicationFrameVersionParameter);
            lclSqlCommand.Parameters.Add(lclProgramNameParameter);
            lclSqlCommand.Parameters.Add(lclProgramVersionParameter);
            lclSqlCommand.Parameters.Add(lclLicenseParameter);

            lclSqlCommand.Connection = vrpConnection;

            lclProgramIdParameter.Value = vrpProgramRegistration.ProgramId;
            lclApplicationFrameVersionParameter.Value = vrpProgramRegistration.ApplicationFrameVersion;
            lclProgramNameParameter.Value = vrpProgramRegistration.ProgramName;
            lclProgramVersionParameter.Value = vrpProgramRegistration.ProgramVersion;
            lclLicenseParameter.Value = vrpProgramRegistration.License;

            lclSqlCommand.ExecuteNonQuery();
        }
        
        /// <summary>
        /// The connection exists only for this update and is disposed when the call returns or
        /// throws.
        /// </summary>
        public void ProgramRegistrationUpdate(ClE_ProgramRegistration vrpProgramRegistration)
        {
            using (Cl_Connection lclConnection = new Cl_Connection())
            {
                ProgramRegistrationUpdate(lclConnection.GetConnection(), vrpProgramRegistration);
            }
        }

        /// <summary>
        /// The connection lives for this one save only; the Id written back onto the entity remains
        /// after the connection is disposed.
        /// </summary>
        public void ProgramRegistrationSave(ClE_ProgramRegistration vrpProgramRegistration)
        {
            using (Cl_Connection lclConnection = new Cl_Connection())
            {
                ProgramRegistrationSave(lclConnection.GetConnection(), vrpProgramRegistration);
            }
        }

        /// <summary>
        /// Turns every row the procedure returns into an entity. A column that reads as DBNull
        /// leaves its property at the default (0 or null), so loaded strings may be null.
        /// </summary>
        public IEnumerable<ClE_ProgramRegistration> ProgramRegistrationLoad(SqlConnection vrpConnection, int vrpProgramRegistrationId = 0,
            string vrpApplicationFrameVersion = "")
        {
            // The list is filled completely while the reader is open, so the result stays usable
            // after the caller's connection is closed.
            List<ClE_ProgramRegistration> lclProgramRegistrationCostList = new List<ClE_ProgramRegistration>();

            SqlCommand lclSqlCommand = new SqlCommand("sp_pre_ProgramRegistrationLoad");
            lclSqlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter lclProgramRegistrationIdParameter = new SqlParameter("@pre_prid", SqlDbType.Int);
            lclProgramRegistrationIdParameter.Direction = ParameterDirection.Input;

            // No size is set, as in Save, so the filter sends the full version string.
            SqlParameter lclApplicationFrameVersionParameter = new SqlParameter("@pre_appframver", SqlDbType.VarChar);
            lclApplicationFrameVersionParameter.Direction = ParameterDirection.Input;

            lclSqlCommand.Parameters.Add(lclProgramRegistrationIdParameter);
            lclSqlCommand.Parameters.Add(lclApplicationFrameVersionParameter);

            lclSqlCommand.Connection = vrpConnection;

            // The defaults 0 and "" are sent as actual values, not DBNull; how they narrow the
            // result is decided by the procedure.
            lclProgramRegistrationIdParameter.Value = vrpProgramRegistrationId;
            lclApplicationFrameVersionParameter.Value = vrpApplicationFrameVersion;

            using (SqlDataReader lclSqlDataReader = lclSqlCommand.ExecuteReader())
            {
                while (lclSqlDataReader.Read())
                {
                    ClE_ProgramRegistration lclProgramRegistration = new ClE_ProgramRegistration();

                    if (lclSqlDataReader["pre_id"] != DBNull.Value)
                    {
                        lclProgramRegistration.Id = Convert.ToInt32(lclSqlDataReader["pre_id"]);
                    }

                    if (lclSqlDataReader["pre_prid"] != DBNull.Value)
                    {
                        lclProgramRegistration.ProgramId = Convert.ToInt32(lclSqlDataReader["pre_prid"]);
                    }

                    if (lclSqlDataReader["pre_appframver"] != DBNull.Value)
                    {
                        lclProgramRegistration.ApplicationFrameVersion = Convert.ToString(lclSqlDataReader["pre_appframver"]);
                    }

                    if (lclSqlDataReader["pre_programname"] != DBNull.Value)
                    {
                        lclProgramRegistration.ProgramName = Convert.ToString(lclSqlDataReader["pre_programname"]);
                    }

                    if (lclSqlDataReader["pre_programver"] != DBNull.Value)
                    {
                        lclProgramRegistration.ProgramVersion = Convert.ToString(lclSqlDataReader["pre_programver"]);
                    }

                    if (lclSqlDataReader["pre_license"] != DBNull.Value)
                    {
                        lclProgramRegistration.License = Convert.ToString(lclSqlDataReader["pre_license"]);
                    }

                    lclProgramRegistrationCostList.Add(lclProgramRegistration);
                }

                lclSqlDataReader.Close();
            }

            return lclProgramRegistrationCostList;
        }

        /// <summary>
        /// Returns an empty list without calling the procedure when the table check for
        /// tb_pre_ProgramRegistration fails, so callers always receive a sequence and never null.
        /// </summary>
        public IEnumerable<ClE_ProgramRegistration> ProgramRegistrationLoad(int vrpProgramId = 0, string vrpApplicationFrameVersion = "")
        {
            IEnumerable<ClE_ProgramRegistration> lclList;

            using (Cl_Connection lclConnection = new Cl_Connection())
            {
                Cl_DatabaseManager lclDbManager = new Cl_DatabaseManager();

                if (lclDbManager.IsTableExists("tb_pre_ProgramRegistration"))
                {
                    // Returning this after the using block works because the inner overload hands
                    // back a List that is already filled, not a lazy query tied to the connection.
                    lclList = this.ProgramRegistrationLoad(lclConnection.GetConnection(), vrpProgramId, vrpApplicationFrameVersion);
                }
                else
                {
                    lclList = new List<ClE_ProgramRegistration>();
                }
            }

            return lclList;
        }

        /// <summary>
        /// Picks the procedure by Id: 0 means not yet stored and gives the save procedure, while
        /// any other value, such as 7, gives the update procedure. Only the name is set; command
        /// type, parameters and connection are left to the caller.
        /// </summary>
        private SqlCommand ChooseStorageProcedure(ClE_ProgramRegistration vrpProgramRegistration)
        {
            SqlCommand lclSqlCommand = null;

            if (vrpProgramRegistration.Id == 0)
            {
                lclSqlCommand = new SqlCommand("sp_pre_ProgramRegistrationSave");
            }
            else
            {
                lclSqlCommand = new SqlCommand("sp_pre_ProgramRegistrationUpdate");
            }

            return lclSqlCommand;
        }

        /// <summary>
        /// Follows the same reading pattern as ProgramRegistrationLoad, but over the history
        /// columns. prh_pre_id fills ProgramRegistrationId, which links each row back to its
        /// registration.
        /// </summary>
        public IEnumerable<ClE_ProgramRegistrationHistory> HistoryLoad(SqlConnection vrpConnection, int vrpProgramRegistrationHistoryId = 0,
            string vrpApplicationFrameVersion = "")
        {
            List<ClE_ProgramRegistrationHistory> lclProgramRegistrationCostList = new List<ClE_ProgramRegistrationHistory>();

            SqlCommand lclSqlCommand = new SqlCommand("sp_pre_HistoryLoad");
            lclSqlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter lclProgramRegistrationIdParameter = new SqlParameter("@prh_prid", SqlDbType.Int);
            lclProgramRegistrationIdParameter.Direction = ParameterDirection.Input;

            SqlParameter lclApplicationFrameVersionParameter = new SqlParameter("@prh_appframver", SqlDbType.VarChar);
            lclApplicationFrameVersionParameter.Direction = ParameterDirection.Input;

            lclSqlCommand.Parameters.Add(lclProgramRegistrationIdParameter);
            lclSqlCommand.Parameters.Add(lclApplicationFrameVersionParameter);

            lclSqlCommand.Connection = vrpConnection;

            // Both arguments reach the procedure unchanged; the defaults 0 and "" are passed as
            // values, not as DBNull.
            lclProgramRegistrationIdParameter.Value = vrpProgramRegistrationHistoryId;
            lclApplicationFrameVersionParameter.Value = vrpApplicationFrameVersion;

            using (SqlDataReader lclSqlDataReader = lclSqlCommand.ExecuteReader())
            {
                while (lclSqlDataReader.Read())
                {
                    ClE_ProgramRegistrationHistory lclProgramRegistration = new ClE_ProgramRegistrationHistory();

                    if (lclSqlDataReader["prh_id"] != DBNull.Value)
                    {
                        lclProgramRegistration.Id = Convert.ToInt32(lclSqlDataReader["prh_id"]);
                    }

                    if (lclSqlDataReader["prh_pre_id"] != DBNull.Value)
                    {
                        lclProgramRegistration.ProgramRegistrationId = Convert.ToInt32(lclSqlDataReader["prh_pre_id"]);
                    }

                    if (lclSqlDataReader["prh_prid"] != DBNull.Value)
                    {
                        lclProgramRegistration.ProgramId = Convert.ToInt32(lclSqlDataReader["prh_prid"]);
                    }

                    if (lclSqlDataReader["prh_appframver"] != DBNull.Value)
                    {
                        lclProgramRegistration.ApplicationFrameVersion = Convert.ToString(lclSqlDataReader["prh_appframver"]);
                    }

                    if (lclSqlDataReader["prh_programname"] != DBNull.Value)
                    {
                        lclProgramRegistration.ProgramName = Convert.ToString(lclSqlDataReader["prh_programname"]);
                    }

                    if (lclSqlDataReader["prh_programver"] != DBNull.Value)
                    {
                        lclProgramRegistration.ProgramVersion = Convert.ToString(lclSqlDataReader["prh_programver"]);
                    }

                    if (lclSqlDataReader["prh_license"] != DBNull.Value)
                    {
                        lclProgramRegistration.License = Convert.ToString(lclSqlDataReader["prh_license"]);
                    }

                    // Rows are buffered into the list in the order the reader returns them; no
                    // sorting happens here.
                    lclProgramRegistrationCostList.Add(lclProgramRegistration);
                }

                lclSqlDataReader.Close();
            }

            return lclProgramRegistrationCostList;
        }

        /// <summary>
        /// Returns from inside the using block; the list is already built, so disposing the
        /// connection afterwards leaves the result intact. Unlike the parameterless
        /// ProgramRegistrationLoad, this overload makes no table-existence check before calling the
        /// procedure.
        /// </summary>
        public IEnumerable<ClE_ProgramRegistrationHistory> HistoryLoad(int vrpProgramRegistrationHistoryId = 0, string vrpApplicationFrameVersion = "")
        {
            using (Cl_Connection lclConnection = new Cl_Connection())
            {
                return this.HistoryLoad(lclConnection.GetConnection(), vrpProgramRegistrationHistoryId, vrpApplicationFrameVersion);
            }
        }

        public void AddToHistory(SqlConnection vrpConnection, ClE_ProgramRegistration vrpProgramRegistration)
        {
            SqlCommand lclSqlCommand = new SqlCommand("sp_pre_HistorySave");
            lclSqlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter lclIdParameter = new SqlParameter("@prh_pre_id", SqlDbType.Int);
            lclIdParameter.Direction = ParameterDirection.Input;

            SqlParameter lclProgramIdParameter = new SqlParameter("@prh_prid", SqlDbType.Int);
            lclProgramIdParameter.Direction = ParameterDirection.Input;

            SqlParameter lclApplicationFrameVersionParameter = new SqlParameter("@prh_appframver", SqlDbType.VarChar);
            lclApplicationFrameVersionParameter.Direction = ParameterDirection.Input;

            SqlParameter lclProgramNameParameter = new SqlParameter("@prh_programname", SqlDbType.VarChar);
            lclProgramNameParameter.Direction = ParameterDirection.Input;

            SqlParameter lclProgramVersionParameter = new SqlParameter("@prh_programver", SqlDbType.VarChar);
            lclProgramVersionParameter.Direction = ParameterDirection.Input;

            SqlParameter lclLicenseParameter = new SqlParameter("@prh_license", SqlDbType.VarChar);
            lclLicenseParameter.Direction = ParameterDirection.Input;

            lclSqlCommand.Parameters.Add(lclIdParameter);
            lclSqlCommand.Parameters.Add(lclProgramIdParameter);
            lclSqlCommand.Parameters.Add(lclApplicationFrameVersionParameter);
            lclSqlCommand.Parameters.Add(lclProgramNameParameter);
            lclSqlCommand.Parameters.Add(lclProgramVersionParameter);
            lclSqlCommand.Parameters.Add(lclLicenseParameter);

            lclSqlCommand.Connection = vrpConnection;

            lclIdParameter.Value = vrpProgramRegistration.Id;
            lclProgramIdParameter.Value = vrpProgramRegistration.ProgramId;
            lclApplicationFrameVersionParameter.Value = vrpProgramRegistration.ApplicationFrameVersion;
            lclProgramNameParameter.Value = vrpProgramRegistration.ProgramName;
            lclProgramVersionParameter.Value = vrpProgramRegistration.ProgramVersion;
            lclLicenseParameter.Value = vrpProgramRegistration.License;

            lclSqlCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens a connection separate from the one the preceding save or update used, and no
        /// transaction in this code joins the two writes.
        /// </summary>
        public void AddToHistory(ClE_ProgramRegistration vrpProgramRegistration)
        {
            using (Cl_Connection lclConnection = new Cl_Connection())
            {
                this.AddToHistory(lclConnection.GetConnection(), vrpProgramRegistration);
            }
        }
    }
}

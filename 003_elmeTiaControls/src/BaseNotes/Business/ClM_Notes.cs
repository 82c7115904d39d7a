/*
 * Reads, inserts, updates and deletes notes attached to an object through four stored procedures.
 * Each note is keyed by object id, object type and program id. Each operation has three overloads.
 * The first takes an open SqlConnection and does the work. The second opens and disposes its own
 * connection from a connection string. The third takes a connection from Cl_Connection. Inserts
 * and updates stamp the current user from Cl_ProgramProperties.User, not the user fields of the
 * passed note.
 */
using System.Data.SqlClient;
using System.Data;
using elmeTia.Controls.BaseNotes.Entity;
using elmeTia.Utilities;
using System.Collections.Generic;

namespace elmeTia.Controls.BaseNotes.Business
{
    public class ClM_Notes
    {
        #region LOAD
        /// <summary>
        /// The connection must already be open. Rows are turned into ClE_Note objects one by one. A
        /// DBNull column leaves that property as the new ClE_Note sets it. No rows gives an empty
        /// list, never null. Each listed column must exist in the result set, or the reader's
        /// indexer throws.
        /// </summary>
        public List<ClE_Note> NoteLoad(SqlConnection vrpConnection, int vrpObjectId, int vrpObjectType, int vrpProgramId)
        {
            List<ClE_Note> Notes = new List<ClE_Note>();
            ClE_Note Note = null;

            SqlCommand myCommandSql = new SqlCommand("sp_not_NoteLoad");
            myCommandSql.CommandType = CommandType.StoredProcedure;

            // All three filter values are sent as Int parameters. The procedure decides how they
            // match.
            SqlParameter ObjectIdParametr = new SqlParameter("@no_obid", SqlDbType.Int);
            ObjectIdParametr.Direction = ParameterDirection.Input;

            SqlParameter ObjectTypeParametr = new SqlParameter("@no_obtyp", SqlDbType.Int);
            ObjectTypeParametr.Direction = ParameterDirection.Input;

            SqlParameter ProgramIdParametr = new SqlParameter("@no_prid", SqlDbType.Int);
            ProgramIdParametr.Direction = ParameterDirection.Input;

            myCommandSql.Parameters.Add(ObjectIdParametr);
            myCommandSql.Parameters.Add(ObjectTypeParametr);
            myCommandSql.Parameters.Add(ProgramIdParametr);
            myCommandSql.Connection = vrpConnection;

            ObjectIdParametr.Value = vrpObjectId;
            ObjectTypeParametr.Value = vrpObjectType;
            ProgramIdParametr.Value = vrpProgramId;

            using (SqlDataReader reader = myCommandSql.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each row gets a new instance, so no two list entries share an object.
                    Note = new ClE_Note();

                    // Each column is converted only when not DBNull, because Convert.ToInt32 and
                    // the like throw on DBNull.
                    if (reader["no_id"] != System.DBNull.Value)
                    {
                        Note.Id = System.Convert.ToInt32(reader["no_id"]);
                    }

                    if (reader["no_obid"] != System.DBNull.Value)
                    {
                        Note.ObjectId = System.Convert.ToInt32(reader["no_obid"]);
                    }

                    if (reader["no_obtyp"] != System.DBNull.Value)
                    {
                        Note.ObjectType = System.Convert.ToInt32(reader["no_obtyp"]);
                    }

                    if (reader["no_prid"] != System.DBNull.Value)
                    {
                        Note.ProgramId = System.Convert.ToInt32(reader["no_prid"]);
                    }

                    if (reader["no_note"] != System.DBNull.Value)
                    {
                        Note.Note = System.Convert.ToString(reader["no_note"]);
                    }

                    if (reader["no_actual"] != System.DBNull.Value)
                    {
                        Note.Actual = System.Convert.ToBoolean(reader["no_actual"]);
                    }

                    if (reader["no_us_idins"] != System.DBNull.Value)
                    {
                        Note.UserIdInsert = System.Convert.ToInt32(reader["no_us_idins"]);
                    }

                    if (reader["no_usnameins"] != System.DBNull.Value)
                    {
                        Note.UserNameInsert = System.Convert.ToString(reader["no_usnameins"]);
                    }

                    if (reader["no_dateins"] != System.DBNull.Value)
                    {
                        // Both dates are converted with Convert.ToDateTime, so the columns must
                        // hold values it accepts.
                        Note.InsertDate = System.Convert.ToDateTime(reader["no_dateins"]);
                    }

                    if (reader["no_us_idupd"] != System.DBNull.Value)
                    {
                        Note.UserIdUpdate = System.Convert.ToInt32(reader["no_us_idupd"]);
                    }

                    if (reader["no_usnameupd"] != System.DBNull.Value)
                    {
                        Note.UserNameUpdate = System.Convert.ToString(reader["no_usnameupd"]);
                    }

                    if (reader["no_dateupd"] != System.DBNull.Value)
                    {
                        Note.UpdateDate = System.Convert.ToDateTime(reader["no_dateupd"]);
                    }

                    Notes.Add(Note);
                }
                reader.Close();
            }

            return Notes;
        }

        /// <summary>
        /// The list is fully read before the using block disposes the connection, so the caller can
        /// use it afterwards.
        /// </summary>
        public List<ClE_Note> NoteLoad(string vrpConnectionString, int vrpObjectId, int vrpObjectType, int vrpProgramId)
        {
            using (SqlConnection Connection = new SqlConnection(vrpConnectionString))
            {
                Connection.Open();
                return NoteLoad(Connection, vrpObjectId, vrpObjectType, vrpProgramId);
            }

        }

        /// <summary>
        /// The connection comes from Cl_Connection.GetConnection. The Cl_Connection is disposed
        /// when the call returns.
        /// </summary>
        public List<ClE_Note> NoteLoad(int vrpObjectId, int vrpObjectType, int vrpProgramId)
        {
            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                return NoteLoad(vrlConnection.GetConnection(), vrpObjectId, vrpObjectType, vrpProgramId);
            }
        }

        #endregion

        #region SAVE
        /// <summary>
        /// This inserts a note. The Id and both dates of the note are not sent, and no new Id is
        /// read back. The insert user comes from the current program user, whatever UserIdInsert
        /// and UserNameInsert hold on the note.
        /// </summary>
        public void NoteSave(SqlConnection vrpConnection, ClE_Note vrpNote)
        {
            SqlCommand myCommandSql = new SqlCommand("sp_not_NoteSave");
            myCommandSql.CommandType = CommandType.StoredProcedure;

            SqlParameter ObjectIdParametr = new SqlParameter("@no_obid", SqlDbType.Int);
            ObjectIdParametr.Direction = ParameterDirection.Input;

            SqlParameter ObjectTypeParametr = new SqlParameter("@no_obtyp", SqlDbType.Int);
            ObjectTypeParametr.Direction = ParameterDirection.Input;

            SqlParameter ProgramIdParametr = new SqlParameter("@no_prid", SqlDbType.Int);
            ProgramIdParametr.Direction = ParameterDirection.Input;

            // No size is set, so ADO.NET infers it from the value. A null Note is assigned as C#
            // null, not DBNull.Value, and ADO.NET treats that as an omitted parameter.
            SqlParameter NoteParametr = new SqlParameter("@no_note", SqlDbType.VarChar);
            NoteParametr.Direction = ParameterDirection.Input;

            SqlParameter ActualParametr = new SqlParameter("@no_actual", SqlDbType.Bit);
            ActualParametr.Direction = ParameterDirection.Input;

            SqlParameter UserIdInsParametr = new SqlParameter("@no_us_idins", SqlDbType.Int);
            UserIdInsParametr.Direction = ParameterDirection.Input;

            SqlParameter UserInsParametr = new SqlParameter("@no_usnameins", SqlDbType.VarChar);
            UserInsParametr.Direction = ParameterDirection.Input;

            myCommandSql.Parameters.Add(ObjectIdParametr);
            myCommandSql.Parameters.Add(ObjectTypeParametr);
            myCommandSql.Parameters.Add(ProgramIdParametr);
            myCommandSql.Parameters.Add(NoteParametr);
            myCommandSql.Parameters.Add(ActualParametr);
            myCommandSql.Parameters.Add(UserIdInsParametr);
            myCommandSql.Parameters.Add(UserInsParametr);
            myCommandSql.Connection = vrpConnection;

            ObjectIdParametr.Value = vrpNote.ObjectId;
            ObjectTypeParametr.Value = vrpNote.ObjectType;
            ProgramIdParametr.Value = vrpNote.ProgramId;
            NoteParametr.Value = vrpNote.Note;
            ActualParametr.Value = vrpNote.Actual;
            // Cl_ProgramProperties.User must be set before saving, or reading Id throws.
            UserIdInsParametr.Value = Cl_ProgramProperties.User.Id; 
            UserInsParametr.Value = Cl_ProgramProperties.User.FullName;

            myCommandSql.ExecuteNonQuery();
        }

        public void NoteSave(string vrpConnectionString, ClE_Note vrpNote)
        {
            using (SqlConnection Connection = new SqlConnection(vrpConnectionString))
            {
                Connection.Open();
                NoteSave(Connection, vrpNote);
            }
        }

        public void NoteSave(ClE_Note vrpNote)
        {
            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                NoteSave(vrlConnection.GetConnection(), vrpNote);
            }
        }
        #endregion

        #region UPDATE
        /// <summary>
        /// This sends the note Id plus every editable field. The procedure receives the object keys
        /// again along with the new text and Actual flag. The update user comes from the current
        /// program user, not from the note.
        /// </summary>
        public void NoteUpdate(SqlConnection vrpConnection, ClE_Note vrpNote)
        {
            SqlCommand myCommandSql = new SqlCommand("sp_not_NoteUpdate");
            myCommandSql.CommandType = CommandType.StoredProcedure;

            SqlParameter NoteIdParametr = new SqlParameter("@no_id", SqlDbType.Int);
            NoteIdParametr.Direction = ParameterDirection.Input;

            SqlParameter ObjectIdParametr = new SqlParameter("@no_obid", SqlDbType.Int);
            ObjectIdParametr.Direction = ParameterDirection.Input;

            SqlParameter ObjectTypeParametr = new SqlParameter("@no_obtyp", SqlDbType.Int);
            ObjectTypeParametr.Direction = ParameterDirection.Input;

            SqlParameter ProgramIdParametr = new SqlParameter("@no_prid", SqlDbType.Int);
            ProgramIdParametr.Direction = ParameterDirection.Input;

            SqlParameter NoteParametr = new SqlParameter("@no_note", SqlDbType.VarChar);
            NoteParametr.Direction = ParameterDirection.Input;

            SqlParameter ActualParametr = new SqlParameter("@no_actual", SqlDbType.Bit);
            ActualParametr.Direction = ParameterDirection.Input;

            SqlParameter UserIdUpdParametr = new SqlParameter("@no_us_idupd", SqlDbType.Int);
            UserIdUpdParametr.Direction = ParameterDirection.Input;

            SqlParameter UserUpdParametr = new SqlParameter("@no_usnameupd", SqlDbType.VarChar);
            UserUpdParametr.Direction = ParameterDirection.Input;


            myCommandSql.Parameters.Add(NoteIdParametr);
            myCommandSql.Parameters.Add(ObjectIdParametr);
            myCommandSql.Parameters.Add(ObjectTypeParametr);
            myCommandSql.Parameters.Add(ProgramIdParametr);
            myCommandSql.Parameters.Add(NoteParametr);
            myCommandSql.Parameters.Add(ActualParametr);
            myCommandSql.Parameters.Add(UserIdUpdParametr);
            myCommandSql.Parameters.Add(UserUpdParametr);

            myCommandSql.Connection = vrpConnection;

            // The Id must be the stored one, normally taken from NoteLoad.
            NoteIdParametr.Value = vrpNote.Id; 
            ObjectIdParametr.Value = vrpNote.ObjectId;
            ObjectTypeParametr.Value = vrpNote.ObjectType;
            ProgramIdParametr.Value = vrpNote.ProgramId;
            NoteParametr.Value = vrpNote.Note;
            ActualParametr.Value = vrpNote.Actual;
            UserIdUpdParametr.Value = Cl_ProgramProperties.User.Id;
            UserUpdParametr.Value = Cl_ProgramProperties.User.FullName;
  
            myCommandSql.ExecuteNonQuery();
        }

        public void NoteUpdate(string vrpConnectionString, ClE_Note vrpNote)
        {
            using (SqlConnection Connection = new SqlConnection(vrpConnectionString))
            {
                Connection.Open();
                NoteUpdate(Connection, vrpNote);
            }
        }

        public void NoteUpdate(ClE_Note vrpNote)
        {
            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                NoteUpdate(vrlConnection.GetConnection(), vrpNote);
            }
        }
        #endregion

        #region DELETE
        public void NoteDelete(SqlConnection vrpConnection, int vrpId, int vrpObjectId = 0, int vrpObjectType = 0, int vrpProgramId = 0)
        {
            SqlCommand myCommandSql = new SqlCommand("sp_not_NoteDelete");
            myCommandSql.CommandType = CommandType.StoredProcedure;

            SqlParameter NoteIdParametr = new SqlParameter("@no_id", SqlDbType.Int);
            NoteIdParametr.Direction = ParameterDirection.Input;

            SqlParameter ObjectIdParametr = new SqlParameter("@no_obid", SqlDbType.Int);
            ObjectIdParametr.Direction = ParameterDirection.Input;

            SqlParameter ObjectTypeParametr = new SqlParameter("@no_obtyp", SqlDbType.Int);
            ObjectTypeParametr.Direction = ParameterDirection.Input;

            SqlParameter ProgramIdParametr = new SqlParameter("@no_prid", SqlDbType.Int);
            ProgramIdParametr.Direction = ParameterDirection.Input;

            myCommandSql.Parameters.Add(NoteIdParametr);
            myCommandSql.Parameters.Add(ObjectIdParametr);
            myCommandSql.Parameters.Add(ObjectTypeParametr);
            myCommandSql.Parameters.Add(ProgramIdParametr);

            myCommandSql.Connection = vrpConnection;

            NoteIdParametr.Value = vrpId;
            ObjectIdParametr.Value = vrpObjectId;
            ObjectTypeParametr.Value = vrpObjectType;
            ProgramIdParametr.Value = vrpProgramId;

            myCommandSql.ExecuteNonQuery();
        }

        /// <summary>
        /// This opens a new connection for this one delete and disposes it afterwards, so it cannot
        /// share a transaction with other calls.
        /// </summary>
        public void NoteDelete(string vrpConnectionString, int vrpId, int vrpObjectId = 0, int vrpObjectType = 0, int vrpProgramId = 0)
        {
            using (SqlConnection Connection = new SqlConnection(vrpConnectionString))
            {
                Connection.Open();
                NoteDelete(Connection, vrpId, vrpObjectId, vrpObjectType, vrpProgramId);
            }
        }

        /// <summary>
        /// The defaults pass through unchanged to the connection overload.
        /// </summary>
        public void NoteDelete(int vrpId, int vrpObjectId = 0, int vrpObjectType = 0, int vrpProgramId = 0)
        {
            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                NoteDelete(vrlConnection.GetConnection(), vrpId, vrpObjectId, vrpObjectType, vrpProgramId);
            }

        }
        #endregion
    }
}

/*
 * Saves and loads a module's grid layout through two stored procedures, keyed by module id, parent
 * name and grid control name. Each method opens its own Cl_Connection in a using block, builds the
 * command on that connection and runs it before the block disposes the connection.
 */
using System.Data;
using System.Data.SqlClient;
using elmeTia.Controls.ViewControl.Entity;
using elmeTia.Utilities;

namespace elmeTia.Controls.ViewControl.Manager
{
    public class ClM_ModuleView
    {
        /// <summary>
        /// Zapisuje układ widoku siatki modułu (procedura sp_men_ModuleViewSave).
        /// </summary>
        public void ModuleViewSave(ClE_ModuleView vrpModuleView)
        {
            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                SqlCommand vrlCommand = new SqlCommand("sp_men_ModuleViewSave", vrlConnection.GetConnection());
                vrlCommand.CommandType = CommandType.StoredProcedure;

                vrlCommand.Parameters.Add("@mv_md_id", SqlDbType.Int).Value = vrpModuleView.ModuleId;
                vrlCommand.Parameters.Add("@mv_parentname", SqlDbType.VarChar, 255).Value = vrpModuleView.ParentName;
                vrlCommand.Parameters.Add("@mv_gridcontrolname", SqlDbType.VarChar, 255).Value = vrpModuleView.GridControlName;
                vrlCommand.Parameters.Add("@mv_name", SqlDbType.VarChar, 255).Value = vrpModuleView.Name;
                // A size of -1 makes this a varbinary(max) parameter. A null DefaultData is sent
                // as DBNull, because a parameter whose Value is null is treated as not supplied
                // rather than as SQL NULL.
                vrlCommand.Parameters.Add("@mv_defaultdata", SqlDbType.VarBinary, -1).Value = (object)vrpModuleView.DefaultData ?? System.DBNull.Value;

                // Any row count returned by the procedure is ignored.
                vrlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Układ widoku siatki zapisany dla modułu (procedura sp_men_ModuleViewGet); null, gdy go nie ma.
        /// </summary>
        public ClE_ModuleView ModuleViewGet(int vrpModuleId, string vrpParentName, string vrpGridControlName)
        {
            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                SqlCommand vrlCommand = new SqlCommand("sp_men_ModuleViewGet", vrlConnection.GetConnection());
                vrlCommand.CommandType = CommandType.StoredProcedure;

                vrlCommand.Parameters.Add("@mv_md_id", SqlDbType.Int).Value = vrpModuleId;
                vrlCommand.Parameters.Add("@mv_parentname", SqlDbType.VarChar, 255).Value = vrpParentName;
                vrlCommand.Parameters.Add("@mv_gridcontrolname", SqlDbType.VarChar, 255).Value = vrpGridControlName;

                // The nested using disposes the reader before the connection is disposed.
                using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
                {
                    if (!vrlReader.Read())
                    {
                        // When the procedure returns no row, no layout is saved for that key, and
                        // the caller gets null rather than an empty entity.
                        return null;
                    }

                    // Only the name and the layout come from the row; the key fields are copied
                    // from the arguments. A NULL mv_name becomes an empty string through
                    // Convert.ToString, and a NULL mv_defaultdata becomes a null DefaultData
                    // through the as cast.
                    return new ClE_ModuleView
                    {
                        ModuleId = vrpModuleId,
                        ParentName = vrpParentName,
                        GridControlName = vrpGridControlName,
                        Name = System.Convert.ToString(vrlReader["mv_name"]),
                        DefaultData = vrlReader["mv_defaultdata"] as byte[]
                    };
                }
            }
        }
    }
}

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
                vrlCommand.Parameters.Add("@mv_defaultdata", SqlDbType.VarBinary, -1).Value = (object)vrpModuleView.DefaultData ?? System.DBNull.Value;

                vrlCommand.ExecuteNonQuery();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Utilities;

namespace elmeTia.Controls.MenuManager.Business
{
    /// <summary>
    /// Pozycje menu programu (moduły) w bazie danych: procedury sp_men_*.
    /// </summary>
    public static class ClM_Modules
    {
        /// <summary>
        /// Menu programu w układzie użytkownika (sp_men_ModulesGet); użytkownik 0 to wspólny układ
        /// menu programu.
        /// </summary>
        public static List<ClE_Module> ModulesGet(int vrpProgramId, int vrpUserId)
        {
            List<ClE_Module> vrlList = new List<ClE_Module>();

            SqlCommand vrlCommand = new SqlCommand("sp_men_ModulesGet");
            vrlCommand.CommandType = CommandType.StoredProcedure;
            vrlCommand.Parameters.Add("@md_pr_id", SqlDbType.Int).Value = vrpProgramId;
            vrlCommand.Parameters.Add("@us_id", SqlDbType.Int).Value = vrpUserId;

            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                vrlCommand.Connection = vrlConnection.GetConnection();

                using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
                {
                    while (vrlReader.Read())
                    {
                        vrlList.Add(new ClE_Module
                        {
                            Id = Convert.ToInt32(vrlReader["md_id"]),
                            Name = GetString(vrlReader["md_name"]),
                            Description = GetString(vrlReader["md_description"]),
                            Type = Convert.ToInt16(vrlReader["md_type"]),
                            ParentId = GetInt(vrlReader["md_parentid"]),
                            ControlName = GetString(vrlReader["md_controlname"]),
                            SQL = GetString(vrlReader["md_sql"]),
                            Data = GetString(vrlReader["md_data"]),
                            Icon = GetInt(vrlReader["md_icon"]),
                            Position = GetInt(vrlReader["mo_position"]),
                            ProgramId = GetInt(vrlReader["md_pr_id"]),
                            EditingUserId = GetInt(vrlReader["md_us_idupd"]),
                            Timestamp = vrlReader["md_timestamp"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(vrlReader["md_timestamp"]),
                            Avaliable = Convert.ToBoolean(vrlReader["md_avaliable"]),
                            OrderObjectId = GetInt(vrlReader["mo_id"]),
                            Default = GetBool(vrlReader["mo_default"]),
                            DefaultForModule = GetBool(vrlReader["mo_defaultformodule"]),
                            VariantUserId = GetInt(vrlReader["mo_us_id"])
                        });
                    }
                }
            }

            return vrlList;
        }

        /// <summary>
        /// Wszystkie pozycje menu programu (wspólny układ).
        /// </summary>
        public static List<ClE_Module> ModulesGet(int vrpProgramId)
        {
            return ModulesGet(vrpProgramId, 0);
        }

        /// <summary>
        /// Delete usuwa pozycję, Edit ją zmienia, inaczej pozycja jest dopisywana, a jej nowy klucz
        /// trafia do Id.
        /// </summary>
        public static void ModuleSave(ClE_Module vrpModule)
        {
            SqlCommand vrlCommand = new SqlCommand();
            vrlCommand.CommandType = CommandType.StoredProcedure;

            if (vrpModule.Delete)
            {
                vrlCommand.CommandText = "sp_men_ModuleDelete";
                vrlCommand.Parameters.Add("@md_id", SqlDbType.Int).Value = vrpModule.Id;
            }
            else
            {
                vrlCommand.CommandText = vrpModule.Edit ? "sp_men_ModuleUpdate" : "sp_men_ModuleSave";

                SqlParameter vrlId = vrlCommand.Parameters.Add("@md_id", SqlDbType.Int);
                vrlId.Direction = vrpModule.Edit ? ParameterDirection.Input : ParameterDirection.InputOutput;
                vrlId.Value = vrpModule.Id;
                vrlCommand.Parameters.Add("@md_name", SqlDbType.VarChar).Value = vrpModule.Name;
                vrlCommand.Parameters.Add("@md_description", SqlDbType.VarChar).Value = vrpModule.Description;
                vrlCommand.Parameters.Add("@md_type", SqlDbType.SmallInt).Value = vrpModule.Type;
                vrlCommand.Parameters.Add("@md_parentid", SqlDbType.Int).Value = vrpModule.ParentId;
                vrlCommand.Parameters.Add("@md_controlname", SqlDbType.VarChar).Value = vrpModule.ControlName;
                vrlCommand.Parameters.Add("@md_sql", SqlDbType.VarChar).Value = vrpModule.SQL;
                vrlCommand.Parameters.Add("@md_data", SqlDbType.VarChar).Value = vrpModule.Data;
                vrlCommand.Parameters.Add("@md_icon", SqlDbType.Int).Value = vrpModule.Icon;
                vrlCommand.Parameters.Add("@md_position", SqlDbType.Int).Value = vrpModule.Position;
                vrlCommand.Parameters.Add("@md_pr_id", SqlDbType.Int).Value = vrpModule.ProgramId;
                vrlCommand.Parameters.Add("@md_us_idupd", SqlDbType.Int).Value = Cl_ProgramProperties.User.Id;
            }

            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                vrlCommand.Connection = vrlConnection.GetConnection();
                vrlCommand.ExecuteNonQuery();
            }

            if (!vrpModule.Delete && !vrpModule.Edit)
            {
                vrpModule.Id = Convert.ToInt32(vrlCommand.Parameters["@md_id"].Value);
            }
        }

        /// <summary>
        /// Kolejność i znaczniki domyślności pozycji w układzie menu użytkownika (sp_men_ModuleOrderSave).
        /// </summary>
        public static void ModuleOrderSave(ClE_Module vrpModule, int vrpUserId)
        {
            SqlCommand vrlCommand = new SqlCommand("sp_men_ModuleOrderSave");
            vrlCommand.CommandType = CommandType.StoredProcedure;
            vrlCommand.Parameters.Add("@md_id", SqlDbType.Int).Value = vrpModule.Id;
            vrlCommand.Parameters.Add("@us_id", SqlDbType.Int).Value = vrpUserId;
            vrlCommand.Parameters.Add("@mo_position", SqlDbType.Int).Value = vrpModule.Position;
            vrlCommand.Parameters.Add("@mo_default", SqlDbType.Bit).Value = vrpModule.Default;
            vrlCommand.Parameters.Add("@mo_defaultformodule", SqlDbType.Bit).Value = vrpModule.DefaultForModule;

            using (Cl_Connection vrlConnection = new Cl_Connection())
            {
                vrlCommand.Connection = vrlConnection.GetConnection();
                vrlCommand.ExecuteNonQuery();
            }
        }

        private static string GetString(object vrpValue)
        {
            return vrpValue == DBNull.Value ? string.Empty : Convert.ToString(vrpValue);
        }

        private static int GetInt(object vrpValue)
        {
            return vrpValue == DBNull.Value ? 0 : Convert.ToInt32(vrpValue);
        }

        private static bool GetBool(object vrpValue)
        {
            return vrpValue != DBNull.Value && Convert.ToBoolean(vrpValue);
        }
    }
}

/*
 * Keeps program parameters in memory as name-value text pairs. The constructor loads every row
 * from sp_par_ParameterLoad into a dictionary, and the indexer reads and changes only that
 * dictionary. SaveParameters sends every entry, changed or not, to sp_par_ParameterSave over one
 * connection. Execute chooses the connection for both: Cl_Connection when no connection string was
 * given, otherwise a connection of its own. Because loading runs in the constructor, building a
 * derived object throws if the database or procedure cannot be reached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Utilities.Parameter
{
    /// <summary>
    /// Parametry programu zapisane w tabeli tb_par_Parameter (nazwa - wartość tekstowa). Wszystkie
    /// parametry są wczytywane przy tworzeniu obiektu, a zapisywane przez SaveParameters.
    /// </summary>
    public abstract class Cl_ParameterBase
    {
        #region Pola klasowe

        private readonly string vrcConnectionString;

        /// <summary>
        /// Keys use the default string comparer, so names are case-sensitive. Changes made here are
        /// lost unless SaveParameters runs.
        /// </summary>
        private readonly Dictionary<string, string> vrcParameters;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Parametry bieżącej bazy danych (Cl_Connection).
        /// </summary>
        protected Cl_ParameterBase()
            : this(null)
        {
        }

        /// <summary>
        /// Parametry bazy danych wskazanej przez connection string.
        /// </summary>
        protected Cl_ParameterBase(string vrpConnectionString)
        {
            vrcConnectionString = vrpConnectionString;
            // Loading happens only once, so this object does not see values changed in the
            // database afterwards.
            vrcParameters = Execute(ParameterLoad);
        }

        #endregion

        #region Właściwości

        /// <summary>
        /// Wartość parametru; null, gdy parametru nie ma.
        /// </summary>
        public string this[string vrpName]
        {
            get
            {
                string vrlValue;
                // A missing name and a stored NULL both read as null.
                return vrcParameters.TryGetValue(vrpName, out vrlValue) ? vrlValue : null;
            }
            set
            {
                // Assigning adds the name when it is absent. A null value is kept and later saved
                // as NULL.
                vrcParameters[vrpName] = value;
            }
        }

        #endregion

        #region Metody publiczne

        public void SaveParameters()
        {
            // All saves share one connection and no transaction, so a failure partway leaves the
            // earlier parameters written. The true result only fits Execute's generic signature.
            Execute(vrlConnection =>
            {
                foreach (KeyValuePair<string, string> vrlParameter in vrcParameters)
                {
                    ParameterSave(vrlConnection, vrlParameter.Key, vrlParameter.Value);
                }

                return true;
            });
        }

        #endregion

        #region Metody pomocnicze

        private T Execute<T>(Func<SqlConnection, T> vrpAction)
        {
            // Cl_Connection opens and later closes its own connection in ConnectionString mode,
            // and hands out the shared open connection in other modes.
            if (vrcConnectionString == null)
            {
                using (Cl_Connection vrlConnection = new Cl_Connection())
                {
                    return vrpAction(vrlConnection.GetConnection());
                }
            }

            using (SqlConnection vrlConnection = new SqlConnection(vrcConnectionString))
            {
                vrlConnection.Open();
                return vrpAction(vrlConnection);
            }
        }

        private static Dictionary<string, string> ParameterLoad(SqlConnection vrpConnection)
        {
            Dictionary<string, string> vrlParameters = new Dictionary<string, string>();

            SqlCommand vrlCommand = new SqlCommand("sp_par_ParameterLoad", vrpConnection);
            vrlCommand.CommandType = CommandType.StoredProcedure;

            using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
            {
                while (vrlReader.Read())
                {
                    // Rows with the same name overwrite each other, so the last one read wins.
                    // DBNull becomes null.
                    vrlParameters[Convert.ToString(vrlReader["par_name"])] =
                        vrlReader["par_value"] != DBNull.Value ? Convert.ToString(vrlReader["par_value"]) : null;
                }
            }

            return vrlParameters;
        }

        /// <summary>
        /// Zapisuje parametr (dopisuje nowy albo zmienia istniejący); null zapisuje się jako NULL.
        /// </summary>
        private static void ParameterSave(SqlConnection vrpConnection, string vrpName, string vrpValue)
        {
            SqlCommand vrlCommand = new SqlCommand("sp_par_ParameterSave", vrpConnection);
            vrlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vrlName = new SqlParameter("@par_name", SqlDbType.VarChar);
            vrlName.Value = vrpName;
            SqlParameter vrlValue = new SqlParameter("@par_value", SqlDbType.VarChar);
            // Null is sent as DBNull, because a parameter whose Value is null is not sent at all.
            vrlValue.Value = (object)vrpValue ?? DBNull.Value;

            vrlCommand.Parameters.Add(vrlName);
            vrlCommand.Parameters.Add(vrlValue);
            vrlCommand.ExecuteNonQuery();
        }

        #endregion
    }
}

/*
 * Provides the accounting period editor's choice list and reads financial-year bounds from the
 * database. GetPeriodTypesList matches the plain editor's list except that Id 11 is replaced by Id
 * 10, the current financial year. Both GetFinancialYear overloads run the stored procedure
 * sp_af_Accounting and map each row's robr_DataOd and robr_DataDo columns into a ClE_Accounting,
 * in the order the rows arrive. The two overloads differ only in who owns the connection.
 */
using elmeTia.Controls.PeriodEdit.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Controls.PeriodEdit.Business
{
    static class ClM_PeriodEditAccounting
    {
        #region Metody statyczne

        /// <summary>
        /// Returns a fresh list on each call. Name and Description carry the same text: the editor
        /// shows Description in its box and Name in its drop-down column.
        /// </summary>
        internal static List<ClE_PeriodType> GetPeriodTypesList()
        {
            List<ClE_PeriodType> vrlResult = new List<ClE_PeriodType>();

            vrlResult.Add(new ClE_PeriodType(1, "Bieżący dzień", "Bieżący dzień"));
            vrlResult.Add(new ClE_PeriodType(2, "Bieżący tydzień", "Bieżący tydzień"));
            vrlResult.Add(new ClE_PeriodType(3, "Bieżący miesiąc", "Bieżący miesiąc"));
            vrlResult.Add(new ClE_PeriodType(4, "Bieżący kwartał", "Bieżący kwartał"));
            vrlResult.Add(new ClE_PeriodType(5, "Bieżący rok", "Bieżący rok"));
            vrlResult.Add(new ClE_PeriodType(6, "Ostatnie 7 dni", "Ostatnie 7 dni"));
            vrlResult.Add(new ClE_PeriodType(7, "Ostatnie 30 dni", "Ostatnie 30 dni"));
            vrlResult.Add(new ClE_PeriodType(8, "Dowolny miesiąc", "Dowolny miesiąc"));
            vrlResult.Add(new ClE_PeriodType(9, "Dowolny okres", "Dowolny okres"));
            vrlResult.Add(new ClE_PeriodType(10, "Bieżący rok obrotowy", "Bieżący rok obrotowy"));

            return vrlResult;
        }

        /// <summary>
        /// Opens its own connection from the connection string and closes it before returning,
        /// whether reading succeeds or throws. Any exception is passed on to the caller.
        /// </summary>
        internal static List<ClE_Accounting> GetFinancialYear(string vrpConnectionString)
        {
            List<ClE_Accounting> vrlResult = new List<ClE_Accounting>();

            ClE_Accounting vrlTemp = null;

            // No parameters are added, so the procedure's whole result set is read.
            SqlCommand vrlCommand = new SqlCommand("sp_af_Accounting");
            vrlCommand.CommandType = CommandType.StoredProcedure;

            using (SqlConnection vrlConnection = new SqlConnection(vrpConnectionString))
            {
                try
                {
                    vrlCommand.Connection = vrlConnection;

                    vrlConnection.Open();

                    using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
                    {
                        while (vrlReader.Read())
                        {
                            // A new entity is built for every row. A NULL column leaves that
                            // property at DateTime.MinValue rather than skipping the row, so the
                            // list holds exactly one entry per returned row.
                            vrlTemp = new ClE_Accounting();

                            if (!Convert.IsDBNull(vrlReader["robr_DataOd"]))
                            {
                                vrlTemp.DateFrom = Convert.ToDateTime(vrlReader["robr_DataOd"]);
                            }

                            if (!Convert.IsDBNull(vrlReader["robr_DataDo"]))
                            {
                                vrlTemp.DateTo = Convert.ToDateTime(vrlReader["robr_DataDo"]);
                            }

                            vrlResult.Add(vrlTemp);
                        }

                        vrlReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The finally block runs on both success and failure, so the connection is
                    // closed before an exception leaves the method.
                    if (vrlConnection.State != ConnectionState.Closed)
                    {
                        vrlConnection.Close();
                    }
                }
            }

            return vrlResult;
        }

        /// <summary>
        /// Uses a connection that the caller supplies and owns. It is neither opened nor closed
        /// here, so it must already be open, or ExecuteReader throws InvalidOperationException. It
        /// stays open afterwards for the caller to reuse.
        /// </summary>
        internal static List<ClE_Accounting> GetFinancialYear(SqlConnection vrpConnection)
        {
            List<ClE_Accounting> vrlResult = new List<ClE_Accounting>();

            ClE_Accounting vrlTemp = null;

            SqlCommand vrlCommand = new SqlCommand("sp_af_Accounting");
            vrlCommand.CommandType = CommandType.StoredProcedure;

            try
            {
                vrlCommand.Connection = vrpConnection;

                using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
                {
                    while (vrlReader.Read())
                    {
                        vrlTemp = new ClE_Accounting();

                        if (!Convert.IsDBNull(vrlReader["robr_DataOd"]))
                        {
                            vrlTemp.DateFrom = Convert.ToDateTime(vrlReader["robr_DataOd"]);
                        }

                        if (!Convert.IsDBNull(vrlReader["robr_DataDo"]))
                        {
                            vrlTemp.DateTo = Convert.ToDateTime(vrlReader["robr_DataDo"]);
                        }

                        vrlResult.Add(vrlTemp);
                    }

                    // Only the reader is closed; the shared connection is left as it was.
                    vrlReader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }

            return vrlResult;
        }

        #endregion
    }
}

/*
 * Reads ERP customers and address-history entries with parameterized SQL. Each public method opens
 * its own Cl_Connection, which is disposed when the method ends. The customer query starts from a
 * fixed where clause in which a neutral parameter value (0 or an empty string) switches each test
 * off. AddListCondition then appends one "in" clause for each non-empty id list and binds each
 * value as its own parameter. Rows are mapped into new entity objects and collected into a list
 * that is fully read before the connection closes.
 */
using elmeTia.Customer.Entity;
using elmeTia.Customer.Utilities;
using elmeTia.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace elmeTia.Customer.Business;

/// <summary>
/// Odczyt kontrahentów ERP i historii ich adresów.
/// </summary>
public class ClM_Customer
{
    /// <summary>
    /// Kontrahenci spełniający filtr. Puste wartości filtra (0, pusty tekst, false, pusta lista) nie zawężają wyniku;
    /// nieznane Id daje pustą listę.
    /// </summary>
    public static IEnumerable<ClE_Customer> LoadCustomer(Cl_CustomerFilter vrpFilter)
    {
        using Cl_Connection connection = new();
        // The private overload returns a list that is already filled, so disposing the connection
        // after the return loses no rows.
        return LoadCustomer(connection.GetConnection(), vrpFilter);
    }

    /// <summary>
    /// Wpisy historii adresów; 0 w parametrze oznacza brak filtra.
    /// </summary>
    public static IEnumerable<ClE_AddresHistory> LoadAddressHistory(int vrpAddressHistoryId, int vrpCustomerId)
    {
        using Cl_Connection connection = new();
        // Only adrh_Id is selected and mapped; passing 0 for both arguments returns every history
        // row.
        var command = new SqlCommand(
            "select adrh_Id from adr_Historia " +
            "where (@adrh_Id = 0 or adrh_Id = @adrh_Id) and (@kh_Id = 0 or adrh_IdObiektu = @kh_Id)",
            connection.GetConnection());
        command.Parameters.Add(new SqlParameter("@adrh_Id", SqlDbType.Int) { Value = vrpAddressHistoryId });
        command.Parameters.Add(new SqlParameter("@kh_Id", SqlDbType.Int) { Value = vrpCustomerId });

        var result = new List<ClE_AddresHistory>();
        using SqlDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            result.Add(new ClE_AddresHistory() { Id = Convert.ToInt32(reader["adrh_Id"]) });
        }
        // Using declarations are disposed in reverse order, so the reader closes before the
        // connection.
        return result;
    }

    private static List<ClE_Customer> LoadCustomer(SqlConnection vrpConnection, Cl_CustomerFilter vrpFilter)
    {
        var command = new SqlCommand() { Connection = vrpConnection };
        // The name test is a substring match through like, while the other text tests are exact.
        // The Disposable flag narrows the result only when true, keeping rows with kh_Jednorazowy
        // = 1. The single AttributeId test and the AttributeIds list both apply, so a customer
        // must pass each of them.
        var text = new StringBuilder(
            "select kh_Id, kh_Symbol, adr_Nazwa, adr_Ulica, adr_NrDomu, adr_NrLokalu, adr_Kod, adr_Miejscowosc, adr_NIP " +
            "from kh__Kontrahent join adr__Ewid on adr_IdObiektu = kh_Id and adr_TypAdresu = 1 " +
            "where (@kh_Id = 0 or kh_Id = @kh_Id) " +
            "and (@kh_Symbol = '' or kh_Symbol = @kh_Symbol) " +
            "and (@adr_Nazwa = '' or adr_Nazwa like '%' + @adr_Nazwa + '%') " +
            "and (@adr_NIP = '' or adr_NIP = @adr_NIP) " +
            "and (@kh_IdGrupa = 0 or kh_IdGrupa = @kh_IdGrupa) " +
            "and (@kh_Jednorazowy = 0 or kh_Jednorazowy = 1) " +
            "and (@ck_IdCecha = 0 or exists (select 1 from kh_CechaKh where ck_IdKhnt = kh_Id and ck_IdCecha = @ck_IdCecha))");
        command.Parameters.Add(new SqlParameter("@kh_Id", SqlDbType.Int) { Value = vrpFilter.Id });
        // A null filter string becomes an empty string, which the SQL treats as no filter;
        // SqlParameter cuts longer values down to the declared size of 20 or 255.
        command.Parameters.Add(new SqlParameter("@kh_Symbol", SqlDbType.VarChar, 20) { Value = vrpFilter.Symbol ?? string.Empty });
        command.Parameters.Add(new SqlParameter("@adr_Nazwa", SqlDbType.VarChar, 255) { Value = vrpFilter.Name ?? string.Empty });
        command.Parameters.Add(new SqlParameter("@adr_NIP", SqlDbType.VarChar, 20) { Value = vrpFilter.NIP ?? string.Empty });
        command.Parameters.Add(new SqlParameter("@kh_IdGrupa", SqlDbType.Int) { Value = vrpFilter.GroupId });
        command.Parameters.Add(new SqlParameter("@kh_Jednorazowy", SqlDbType.Bit) { Value = vrpFilter.Disposable });
        command.Parameters.Add(new SqlParameter("@ck_IdCecha", SqlDbType.Int) { Value = vrpFilter.AttributeId });

        // Each list value is a parameter of its own: "in (@ck0, @ck1, ...)". An empty list adds no condition.
        AddListCondition(command, text, vrpFilter.AttributeIds,
            "and exists (select 1 from kh_CechaKh where ck_IdKhnt = kh_Id and ck_IdCecha in ({0}))", "@ck");
        AddListCondition(command, text, vrpFilter.CategoryIds, "and kh_IdKategoria in ({0})", "@kat");
        // CommandText is assigned only after the list clauses are appended, so it holds the whole
        // statement.
        command.CommandText = text.ToString();

        var result = new List<ClE_Customer>();
        using SqlDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            // Convert.ToString turns a NULL column into an empty string, so these text properties
            // are never null.
            result.Add(new ClE_Customer()
            {
                Id = Convert.ToInt32(reader["kh_Id"]),
                Symbol = Convert.ToString(reader["kh_Symbol"]),
                Name = Convert.ToString(reader["adr_Nazwa"]),
                Street = Convert.ToString(reader["adr_Ulica"]),
                HouseNumber = Convert.ToString(reader["adr_NrDomu"]),
                FlatNumber = Convert.ToString(reader["adr_NrLokalu"]),
                PostCode = Convert.ToString(reader["adr_Kod"]),
                City = Convert.ToString(reader["adr_Miejscowosc"]),
                NIP = Convert.ToString(reader["adr_NIP"]),
            });
        }
        return result;
    }

    private static void AddListCondition(SqlCommand vrpCommand, StringBuilder vrpText, IEnumerable<int> vrpValues, string vrpCondition, string vrpPrefix)
    {
        List<int> values = (vrpValues ?? Enumerable.Empty<int>()).ToList();
        if (values.Count == 0)
            return;

        var names = new List<string>();
        for (int i = 0; i < values.Count; i++)
        {
            names.Add(vrpPrefix + i);
            vrpCommand.Parameters.Add(new SqlParameter(vrpPrefix + i, SqlDbType.Int) { Value = values[i] });
        }
        // The leading space keeps the appended clause apart from the SQL text before it.
        vrpText.Append(' ').Append(string.Format(vrpCondition, string.Join(", ", names)));
    }
}

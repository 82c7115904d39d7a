/*
 * Fetches customer rows for the lookup popup by running the stored procedure spxKhEwid_Select, and
 * maps each result row into a ClE_CustomerLookUp. The public LoadCustomerList holds a
 * Cl_Connection for the length of the call and passes its SqlConnection to the private overload.
 * That overload binds the five arguments to the procedure's parameters, reads the rows in order
 * and returns them as a list. A column that holds DBNull is skipped, so the matching property
 * keeps its default value.
 */
using elmeTia.Customer.CustomerLookUpEdit.Entity;
using elmeTia.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Customer.CustomerLookUpEdit.Business;

public class ClM_LookUpCustomer
{
    public static List<ClE_CustomerLookUp> LoadCustomerList(string vrpSearch, int vrpCount, bool vrpWarand, int vrpKind, int vrpPerson)
    {
        using Cl_Connection connection = new();
        return LoadCustomerList(connection.GetConnection(), vrpSearch, vrpCount, vrpWarand, vrpKind, vrpPerson);
    }

    private static List<ClE_CustomerLookUp> LoadCustomerList(SqlConnection vrpConnection, string vrpSearch, int vrpCount, bool vrpWarand, int vrpKind, int vrpPerson)
    {
        var result = new List<ClE_CustomerLookUp>();
        ClE_CustomerLookUp? item = null;
        var command = new SqlCommand("spxKhEwid_Select")
        {
            CommandType = CommandType.StoredProcedure
        };
        var searchParameter = new SqlParameter("@search", SqlDbType.VarChar, 100)
        {
        	Direction = ParameterDirection.Input
        };
        var countParameter = new SqlParameter("@count", SqlDbType.Int)
        {
        	Direction = ParameterDirection.Input
        };
        var warandParameter = new SqlParameter("@warand", SqlDbType.Bit)
        {
        	Direction = ParameterDirection.Input
        };
        var kindParameter = new SqlParameter("@rodzaj", SqlDbType.Int)
        {
        	Direction = ParameterDirection.Input
        };
        var personParameter = new SqlParameter("@khOsoba", SqlDbType.Int)
        {
        	Direction = ParameterDirection.Input
        };
        command.Parameters.Add(searchParameter);
        command.Parameters.Add(countParameter);
        command.Parameters.Add(warandParameter);
        command.Parameters.Add(kindParameter);
        command.Parameters.Add(personParameter);
        
        // Each argument is bound to the parameter in the same position. Nothing here checks or
        // trims the values before the procedure runs.
        command.Connection = vrpConnection;
        searchParameter.Value = vrpSearch;
        countParameter.Value = vrpCount;
        warandParameter.Value = vrpWarand;
        kindParameter.Value = vrpKind;
        personParameter.Value = vrpPerson;
        
        using SqlDataReader reader = command.ExecuteReader();
        
        // Adds one ClE_CustomerLookUp for each row, in the order the procedure returns them. An
        // empty result gives an empty list, not null.
        while (reader.Read())
        {
            item = new ClE_CustomerLookUp();

            // Columns are read by name, so the result set must contain kh_Id, kh_Symbol,
            // adr_Nazwa, kh_Descr, adr_Ulica and Rank. A DBNull leaves Id or Rank at 0 and the
            // string properties at null.
            if (reader["kh_Id"] != DBNull.Value)
            {
                item.Id = Convert.ToInt32(reader["kh_Id"]);
            }

            if (reader["kh_Symbol"] != DBNull.Value)
            {
                item.Symbol = Convert.ToString(reader["kh_Symbol"]);
            }

            if (reader["adr_Nazwa"] != DBNull.Value)
            {
                item.Name = Convert.ToString(reader["adr_Nazwa"]);
            }

            if (reader["kh_Descr"] != DBNull.Value)
            {
                item.Description = Convert.ToString(reader["kh_Descr"]);
            }

            if (reader["adr_Ulica"] != DBNull.Value)
            {
                item.Street = Convert.ToString(reader["adr_Ulica"]);
            }

            if (reader["Rank"] != DBNull.Value)
            {
                item.Rank = Convert.ToInt32(reader["Rank"]);
            }

            result.Add(item);
        }
        
        // Closes the reader before the list is returned. The using declaration also disposes it.
        reader.Close();
        return result;
    }
}

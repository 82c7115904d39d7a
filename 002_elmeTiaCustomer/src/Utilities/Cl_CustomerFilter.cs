/*
 * Search criteria for loading customers. The constructor gives every property a value (0, empty
 * string, false, empty lists), so a new filter holds no nulls and a caller sets only the fields it
 * needs, such as Id.
 */
using System.Collections.Generic;

namespace elmeTia.Customer.Utilities;

public class Cl_CustomerFilter
{
    public Cl_CustomerFilter()
    {
        Id = 0;
        Symbol = string.Empty;
        Name = string.Empty;
        NIP = string.Empty;
        AttributeId = 0;
        GroupId = 0;
        Disposable = false;
        AttributeIds = new List<int>();
        CategoryIds = new List<int>();
    }

    public int Id { get; set; }

    public string Symbol { get; set; }

    public string Name { get; set; }

    public string NIP { get; set; }

    public int AttributeId { get; set; }

    public int GroupId { get; set; }

    public bool Disposable { get; set; }

    public IEnumerable<int> CategoryIds { get; set; }

    public IEnumerable<int> AttributeIds { get; set; }
}

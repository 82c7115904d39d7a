/*
 * Plain data row for the customer lookup, filled either from the search procedure or from a loaded
 * customer.
 */
namespace elmeTia.Customer.CustomerLookUpEdit.Entity;

public class ClE_CustomerLookUp
{
    public int Id { get; set; }
    
    public string Name { get; set; }

    public string Symbol { get; set; }

    public string Description { get; set; }

    public string Street { get; set; }
    
    public int Rank { get; set; }
}

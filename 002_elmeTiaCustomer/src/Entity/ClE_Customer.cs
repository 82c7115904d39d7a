namespace elmeTia.Customer.Entity;

/// <summary>
/// Kontrahent ERP z adresem głównym.
/// </summary>
public class ClE_Customer
{
    public int Id { get; set; }

    public string Symbol { get; set; }

    public string Name { get; set; }

    public string Street { get; set; }

    public string HouseNumber { get; set; }

    public string FlatNumber { get; set; }

    public string PostCode { get; set; }

    public string City { get; set; }

    public string NIP { get; set; }
}

namespace elmeTia.Customer.Entity;

/// <summary>
/// Wpis historii adresów kontrahenta (adres z chwili wystawienia dokumentu).
/// </summary>
public class ClE_AddresHistory
{
    public int Id { get; set; }
}

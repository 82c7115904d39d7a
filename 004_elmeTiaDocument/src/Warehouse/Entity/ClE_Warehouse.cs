namespace elmeTia.Warehouse.Entity
{
    /// <summary>
    /// Magazyn ERP.
    /// </summary>
    public class ClE_Warehouse
    {
        public int Id { get; set; }
    }
}

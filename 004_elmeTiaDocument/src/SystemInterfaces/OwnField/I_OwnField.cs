namespace elmeTia.SystemInterfaces.OwnField
{
    /// <summary>
    /// Pole własne obiektu ERP.
    /// </summary>
    public interface I_OwnField
    {
        int Id { get; }

        string Symbol { get; }

        bool IsRequired { get; }

        object Value { get; set; }
    }
}

namespace elmeTia.Controls.SelectDatabase.Utilities
{
    /// <summary>
    /// Co zmieniono w zakładce administracji (UC_Connect).
    /// </summary>
    public enum E_ConnectResult
    {
        None,
        DatabaseSelected,
        LicenseSelected
    }
}

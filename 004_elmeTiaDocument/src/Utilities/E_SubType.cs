namespace elmeTia.Document.Utilities
{
    /// <summary>
    /// Podtyp dokumentu.
    /// </summary>
    public enum E_SubType
    {
        No
    }
}

namespace elmeTia.SystemInterfaces.Stocktaking
{
    /// <summary>
    /// Status inwentaryzacji.
    /// </summary>
    public enum E_StocktakingDocumentStatus
    {
        Stocktaking,
        Finish
    }
}

namespace elmeTia.SystemInterfaces.Stocktaking
{
    /// <summary>
    /// Typ inwentaryzacji; fabryka tworzy i wczytuje tylko inwentaryzacje częściowe.
    /// </summary>
    public enum E_StocktakingDocumentType
    {
        Partial
    }
}

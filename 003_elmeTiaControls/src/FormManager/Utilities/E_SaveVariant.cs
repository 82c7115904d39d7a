namespace FormManager.Utilities
{
    /// <summary>
    /// Zapis wariantu modułu: nadpisanie bieżącego albo nowy wariant.
    /// </summary>
    public enum E_SaveVariant
    {
        Save,
        SaveAs
    }
}

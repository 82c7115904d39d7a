namespace elmeTia.Utilities.Extensions.Dictionary
{
    /// <summary>
    /// Rozszerzenia słowników; przestrzeń nazw importują kontrolki słownikowe.
    /// </summary>
    internal static class Cl_DictionaryExtensions
    {
    }
}

namespace FormManager.Utilities
{
    /// <summary>
    /// Rodzaj modułu (ClE_Module.Type) dla przycisków zapisu: moduł z tabeli daje tylko "Zapisz jako",
    /// jego wariant ("procedura") daje "Zapisz" i "Zapisz jako". Stałe typu short, bo porównywane są z
    /// ClE_Module.Type.
    /// </summary>
    public static class E_DataModuleType
    {
        public const short Table = 1;

        public const short Procedure = 2;
    }
}

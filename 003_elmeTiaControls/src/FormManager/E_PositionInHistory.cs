namespace elmeTia.Controls.FormManager
{
    /// <summary>
    /// Pozycja bieżącego panelu w historii (przyciski Wstecz i Dalej).
    /// </summary>
    public enum E_PositionInHistory
    {
        Unknown,
        SinglePosition,
        First,
        Middle,
        Last
    }
}

namespace elmeTia.Controls.ViewControl.Utilities
{
    /// <summary>
    /// Rodzaj kontrolki z ustawieniami widoku.
    /// </summary>
    public enum E_ControlType
    {
        GridView
    }
}

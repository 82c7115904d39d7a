namespace elmeTia.Controls.BaseForms.Interface
{
    /// <summary>
    /// Wynik okna dialogowego; wartości jak w System.Windows.Forms.DialogResult.
    /// </summary>
    public enum E_DialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }
}

namespace elmeTia.Controls.BaseForms.Interface
{
    /// <summary>
    /// Przyciski formy bazowej (btnSave / btnCancel).
    /// </summary>
    public enum E_ButtonsMode
    {
        SaveAndCancel,
        OkAndCancel,
        ChooseAndCancel,
        ChooseAndClose,
        CloseOnly
    }
}

namespace elmeTia.Controls.FormManager.Interface
{
    /// <summary>
    /// Moduł wyświetlany w głównym panelu: przyciski Eksport i Odśwież (F5) głównej formy.
    /// </summary>
    public interface I_Panel
    {
        void Export();

        void RefreshPanel();
    }
}

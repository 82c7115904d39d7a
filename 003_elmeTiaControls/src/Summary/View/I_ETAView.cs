namespace elmeTia.Controls.Summary.View
{
    /// <summary>
    /// Widok pokazujący pozostały czas operacji (Cl_Timer); TimeLeft jest ustawiany z wątku timera.
    /// </summary>
    public interface I_ETAView
    {
        string TimeLeft { set; }

        void ShowETAControls();
    }
}

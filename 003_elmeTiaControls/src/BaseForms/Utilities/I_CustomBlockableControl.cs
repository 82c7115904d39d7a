namespace elmeTia.Controls.BaseForms.Utilities
{
    /// <summary>
    /// Kontrolka, która sama wie, jak się zablokować (Cl_ControlsBlocker).
    /// </summary>
    public interface I_CustomBlockableControl
    {
        void BlockMe();
    }
}

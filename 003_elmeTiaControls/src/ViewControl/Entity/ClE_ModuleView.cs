namespace elmeTia.Controls.ViewControl.Entity
{
    /// <summary>
    /// Układ widoku siatki zapisany dla modułu.
    /// </summary>
    public class ClE_ModuleView
    {
        public int ModuleId { get; set; }

        public string ParentName { get; set; }

        public string GridControlName { get; set; }

        public string Name { get; set; }

        public byte[] DefaultData { get; set; }
    }
}

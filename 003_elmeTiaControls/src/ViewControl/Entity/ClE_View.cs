namespace elmeTia.Controls.ViewControl.Entity
{
    /// <summary>
    /// Zapisany wariant widoku siatki.
    /// </summary>
    public class ClE_View
    {
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// 1 - publiczny, 2 - prywatny.
        /// </summary>
        public byte Type { get; set; }

        /// <summary>
        /// Układ siatki zapisany przez okno "Widok".
        /// </summary>
        public byte[] Data { get; set; }
    }
}

namespace elmeTia.Document.Wrapper.Business.Entity
{
    /// <summary>
    /// Definicja pola własnego obiektu ERP.
    /// </summary>
    public class ClE_ExtendedOwnField
    {
        public int Id { get; set; }

        /// <summary>Nazwa pola, pod którą obiekt Sfery trzyma jego wartość.</summary>
        public string Name { get; set; }

        public bool IsRequred { get; set; }
    }
}

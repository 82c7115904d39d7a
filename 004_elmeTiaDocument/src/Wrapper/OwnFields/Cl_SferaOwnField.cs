namespace elmeTia.Document.Wrapper.OwnFields
{
    using elmeTia.SystemInterfaces.Collection;
    using elmeTia.SystemInterfaces.OwnField;

    /// <summary>
    /// Obstuga pola wlasnego dla Sfery.
    /// </summary>
    internal class Cl_SferaOwnField : I_OwnField, I_CollectionObject
    {
        /// <summary>
        /// Wartosc pola wlasnego.
        /// </summary>
        private object vrcValue;

        /// <summary>
        /// Inicializuj nowa instancje klasy <see cref="Cl_SferaOwnField" />.
        /// </summary>
        public Cl_SferaOwnField()
        {
            // Only the Value setter sets this, so a new field reports no change until a value is
            // assigned.
            this.ValueChanged = false;

            // Starts as a placeholder object rather than null, so Value is never null before the
            // first assignment.
            this.vrcValue = new object();
        }

        /// <summary>
        /// Gets nr Identyfikacyjny pola wlasnego w sferze.
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Gets symbol pola wlasnego.
        /// </summary>
        public string Symbol { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether pole wlasne wymagane.
        /// </summary>
        public bool IsRequired { get; internal set; }

        /// <summary>
        /// Gets or sets wartosc pola wlasnego.
        /// </summary>
        public object Value
        {
            get
            {
                return this.vrcValue;
            }

            set
            {
                this.vrcValue = value;
                // Any assignment marks the field changed, even one that repeats the current value
                // or stores null; nothing here resets the flag.
                this.ValueChanged = true;
            }
        }

            /// <summary>
            /// Gets or sets a value indicating whether zmiana wartosci pola wlasnego.
            /// </summary>
        internal bool ValueChanged { get; set; }
    }
}

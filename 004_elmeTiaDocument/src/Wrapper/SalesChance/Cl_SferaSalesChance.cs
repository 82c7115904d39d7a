namespace elmeTia.Document.Wrapper.SalesChance
{
    using elmeTia.SystemInterfaces.ObjectField;
    using elmeTia.SystemInterfaces.SalesChance;
    using elmeTia.Utilities.Sphere;

    /// <summary>
    /// Szansa sprzedaży dla Sfery.
    /// </summary>
    internal class Cl_SferaSalesChance : I_SalesChance, System.IDisposable
    {
        /// <summary>
        /// Źródło do Wszystkich pól SuperObiektu.
        /// </summary>
        private I_ObjectField vrcObjectField;

        /// <summary>
        /// Szansa sprzedaży.
        /// </summary>
        /// <param name="vrpSalesChance">Sferowy wskaźnik na szansę sprzedaży.</param>
        public Cl_SferaSalesChance(InsERT.SzansaSprzedazy vrpSalesChance)
        {
            this.SalesChance = vrpSalesChance;
        }

        /// <summary>
        /// Sferowy wskaźnik na szansę sprzedaży.
        /// </summary>
        internal InsERT.SzansaSprzedazy SalesChance { get; private set; }

        /// <summary>
        /// Manager pól własnych obiektu.
        /// </summary>
        public I_ObjectField SalesChanceField
        {
            get
            {
                if (this.vrcObjectField == null)
                {
                    // Created on first access and cached, so all callers share one field manager
                    // bound to this chance.
                    this.vrcObjectField = new Cl_ObjectFields<InsERT.SzansaSprzedazy>(this.SalesChance);
                }

                return this.vrcObjectField;
            }
        }

        /// <summary>
        /// Id szansy sprzedaży.
        /// </summary>
        public int Id
        {
            // Converted rather than cast, so any numeric type the external object returns fits; a
            // value outside the int range throws OverflowException.
            get { return System.Convert.ToInt32(this.SalesChance.Identyfikator); }
        }

        /// <summary>
        /// Oferta szansy sprzedaży.
        /// </summary>
        public I_Offer Offer { get; internal set; }

        /// <summary>
        /// Id Scenariusza.
        /// </summary>
        public int ScenarioId
        {
            // Reads and writes go straight to the external object with no local copy; the value is
            // stored only when the factory saves the chance.
            get { return this.SalesChance.Scenariusz; }
            set { this.SalesChance.Scenariusz = value; }
        }

        /// <summary>
        /// Id Etapu Sprzedaży.
        /// </summary>
        public int StageId 
        {
            // Same pass-through as ScenarioId: nothing is cached here, and the stage is kept only
            // after the chance is saved.
            get { return this.SalesChance.Etap; } 
            set { this.SalesChance.Etap = value; } 
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose object resource.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose object resource.
        /// </summary>
        /// <param name="vrpDisposing">TRUE if disposing.</param>
        public void Dispose(bool vrpDisposing)
        {
            if (this.SalesChance != null)
            {
                Cl_Sphere.FreeResources(this.SalesChance);
                // Clearing the reference makes a repeated Dispose or the finalizer skip
                // FreeResources, so the chance is freed only once.
                this.SalesChance = null;
            }
        }

        /// <summary>
        /// Usuwanie obiektu Sfery.
        /// </summary>
        ~Cl_SferaSalesChance()
        {
            this.Dispose(false);
        }
        #endregion
    }
}

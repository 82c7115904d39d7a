namespace elmeTia.Document.Wrapper.SalesChance
{
    using System.Collections.Generic;
    using elmeTia.SystemInterfaces.Document;
    using elmeTia.SystemInterfaces.ObjectField;
    using elmeTia.SystemInterfaces.SalesChance;
    using elmeTia.Utilities.Sphere;

    /// <summary>
    /// Obsługa oferty w sferze.
    /// </summary>
    internal class Cl_SferaOffer : I_Offer, System.IDisposable
    {
        /// <summary>
        /// Źródło do Wszystkich pól SuperObiektu.
        /// </summary>
        private I_ObjectField vrcObjectField;

        /// <summary>
        /// Obsługa oferty w sferze.
        /// </summary>
        /// <param name="vrpOffer">Sferowy obiekt oferty.</param>
        internal Cl_SferaOffer(InsERT.Oferta vrpOffer)
        {
            // The offer may be null here; Dispose skips freeing it in that case.
            this.Offer = vrpOffer;
            // Positions starts as an empty list, so Dispose can loop over it before the factory
            // assigns the loaded item lines.
            this.Positions = new List<I_DocumentPosition>();
        }

        /// <summary>
        /// Pozycje oferty.
        /// </summary>
        public IEnumerable<I_DocumentPosition> Positions { get; internal set; }

        /// <summary>
        /// Manager pól własnych obiektu.
        /// </summary>
        public I_ObjectField OfferField
        {
            get
            {
                if (this.vrcObjectField == null)
                {
                    // Created on first access and cached, so every later call returns the same
                    // field manager bound to this offer.
                    this.vrcObjectField = new Cl_ObjectFields<InsERT.Oferta>(this.Offer);
                }

                return this.vrcObjectField;
            }
        }

        /// <summary>
        /// Sferowy wskaźnik na obiekt oferty.
        /// </summary>
        internal InsERT.Oferta Offer { get; private set; }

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
            foreach (I_DocumentPosition vrlPosition in this.Positions)
            {
                // Item lines are released before the offer whose Pozycje they were read from.
                vrlPosition.Dispose();
            }

            if (this.Offer != null)
            {
                Cl_Sphere.FreeResources(this.Offer);
                // Clearing the reference makes a second Dispose or the finalizer skip
                // FreeResources, so the offer is freed once.
                this.Offer = null;
            }
        }

        /// <summary>
        /// Usuwanie obiektu Sfery.
        /// </summary>
        ~Cl_SferaOffer()
        {
            this.Dispose(false);
        }
        #endregion
    }
}

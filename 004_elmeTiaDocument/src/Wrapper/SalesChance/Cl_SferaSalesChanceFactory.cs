/*
 * Wraps the Sfera sales-chance manager behind the I_SalesChanceFactory interface. Create and load
 * calls obtain the manager from the shared vrcSfera, wrap the returned chance in
 * Cl_SferaSalesChance and its offer in Cl_SferaOffer, then free the manager. Position calls work
 * through that offer wrapper: the underlying Sfera positions collection is changed and the
 * wrapper's Positions list is rebuilt to match. Each temporary Sfera object fetched here is freed
 * in a finally block. Returned wrappers belong to the caller, who disposes them.
 */
namespace elmeTia.Document.Wrapper.SalesChance
{
    using System.Collections.Generic;
    using elmeTia.Document.Wrapper.Document;
    using elmeTia.SystemInterfaces.Document;
    using elmeTia.SystemInterfaces.SalesChance;
    using elmeTia.Utilities;
    using elmeTia.Utilities.Sphere;

    /// <summary>
    /// Fabryka Szansy Sprzedaży.
    /// </summary>
    public partial class Cl_SferaSalesChanceFactory : I_SalesChanceFactory, System.IDisposable
    {
        /// <summary>
        /// Konstruktor Fabryki Szansy Sprzedaży.
        /// </summary>
        public Cl_SferaSalesChanceFactory()
        {
            // A sphere is only created when vrcSfera is still null, so a second factory reuses the
            // existing one rather than opening another.
            if (vrcSfera == null)
            {
                vrcSfera = new Cl_Sphere(Cl_ProgramProperties.SystemType);
            }
        }

        /// <summary>
        /// Tworzenie nowej szansy sprzedaży.
        /// </summary>
        /// <returns>Nowa szansa sprzedaży.</returns>
        public I_SalesChance CreateSalesChance()
        {
            // Both start as null so the finally block can tell whether the manager was ever
            // obtained before freeing it.
            InsERT.SzanseSprzedazyManager vrlSalesChanceManager = null;
            Cl_SferaSalesChance vrlSalesChance = null;
            try
            {
                // A manager is taken from the sphere on every call and released at the end, so no
                // manager is held between calls.
                vrlSalesChanceManager = vrcSfera.SzanseSprzedazyManager;
                vrlSalesChance = new Cl_SferaSalesChance(vrlSalesChanceManager.DodajSzanse());
                // Without this wrapper, Offer would be null and AddPositionToSalesChance would
                // fail on its cast result.
                vrlSalesChance.Offer = new Cl_SferaOffer(vrlSalesChance.SalesChance.Oferta);
            }
            finally
            {
                // Only the manager is freed here; the new chance and its offer stay alive inside
                // the returned wrapper.
                if (vrlSalesChanceManager != null)
                {
                    Cl_Sphere.FreeResources(vrlSalesChanceManager);
                    vrlSalesChanceManager = null;
                }
            }

            // As in LoadSalesChance, Offer wraps the chance's offer, so positions can be added.
            return vrlSalesChance;
        }

        /// <summary>
        /// Wczytuje zadaną szansę sprzedaży.
        /// </summary>
        /// <param name="vrpSalesChanceId">Id szansy sprzedaży.</param>
        /// <returns>Szansa sprzedaży wskazywana przez podane Id lub NULL.</returns>
        public I_SalesChance LoadSalesChance(int vrpSalesChanceId)
        {
            InsERT.SzanseSprzedazyManager vrlSalesChanceManager = null;
            try
            {
                vrlSalesChanceManager = vrcSfera.SzanseSprzedazyManager;
                // Hands the raw Sfera result to the object overload, which does all wrapping and
                // validation. If WczytajSzanse returns null, the `is` test there fails and an
                // ArgumentException is thrown rather than null being returned.
                return this.LoadSalesChance(vrlSalesChanceManager.WczytajSzanse(vrpSalesChanceId));
            }
            finally
            {
                if (vrlSalesChanceManager != null)
                {
                    Cl_Sphere.FreeResources(vrlSalesChanceManager);
                    vrlSalesChanceManager = null;
                }
            }
        }

        /// <summary>
        /// Wczytuje zadaną szansę sprzedaży.
        /// </summary>
        /// <param name="vrpSalesChance">Szansa sprzedaży.</param>
        /// <returns>Szansa sprzedaży.</returns>
        public I_SalesChance LoadSalesChance(object vrpSalesChance)
        {
            // The `is` test is false for null as well as for any other type, so both end in the
            // ArgumentException below.
            if (vrpSalesChance is InsERT.SzansaSprzedazy)
            {
                InsERT.SuPozycje vrlSfereDocumentPositions = null;
                try
                {
                    Cl_SferaSalesChance vrlSalesChance = new Cl_SferaSalesChance(vrpSalesChance as InsERT.SzansaSprzedazy);
                    if (vrlSalesChance.SalesChance == null)
                    {
                        throw new System.InvalidOperationException("Szansa sprzedaży nie istnieje");
                    }

                    // The offer wrapper is attached before the null check on Oferta, so the check
                    // tests the Sfera property directly.
                    vrlSalesChance.Offer = new Cl_SferaOffer(vrlSalesChance.SalesChance.Oferta);
                    if (vrlSalesChance.SalesChance.Oferta == null)
                    {
                        throw new System.InvalidOperationException("Oferta szansy sprzedaży nie istnieje");
                    }

                    I_Offer vrlOffer = vrlSalesChance.Offer;
                    // The cast back to Cl_SferaOffer is needed because I_Offer does not expose the
                    // underlying Sfera offer.
                    vrlSfereDocumentPositions = (vrlOffer as Cl_SferaOffer).Offer.Pozycje;

                    List<I_DocumentPosition> vrlLocalPositions = new List<I_DocumentPosition>();
                    // Sfera collections are indexed from 1, so the loop runs from 1 to Liczba
                    // inclusive; with Liczba = 3 it wraps items 1, 2 and 3, and with Liczba = 0
                    // the offer gets an empty list.
                    for (int vrlOfferPosition = 1; vrlOfferPosition <= vrlSfereDocumentPositions.Liczba; vrlOfferPosition++)
                    {
                        vrlLocalPositions.Add(new Cl_SferaDocumentPosition((InsERT.SuPozycja)vrlSfereDocumentPositions[vrlOfferPosition]));
                    }

                    (vrlOffer as Cl_SferaOffer).Positions = vrlLocalPositions;
                    return vrlSalesChance;
                }
                finally
                {
                    // Only the collection object is freed; each position taken from it stays
                    // wrapped in a Cl_SferaDocumentPosition that the offer later disposes.
                    if (vrlSfereDocumentPositions != null)
                    {
                        Cl_Sphere.FreeResources(vrlSfereDocumentPositions);
                        vrlSfereDocumentPositions = null;
                    }
                }
            }
            else
            {
                throw new System.ArgumentException("Obiekt musi być typu InsERT.SzansaSprzedazy.");
            }
        }

        /// <summary>
        /// Zapisuje szansę sprzedaży.
        /// </summary>
        /// <param name="vrpSalesChance">Szansa sprzedaży.</param>
        public void SaveSalesChance(I_SalesChance vrpSalesChance)
        {
            // Only chances built by this factory carry the Sfera object that Zapisz needs, so any
            // other I_SalesChance is rejected.
            Cl_SferaSalesChance vrlSalesChance = vrpSalesChance as Cl_SferaSalesChance;

            if (vrlSalesChance != null)
            {
                vrlSalesChance.SalesChance.Zapisz();
            }
            else
            {
                throw new System.ArgumentException("Dokument musi być typu Cl_SferaSalesChance");
            }
        }

        /// <summary>
        /// Dodawanie pozycji na szansę sprzedaży.
        /// </summary>
        /// <param name="vrpSalesChance">Szansa sprzedaży na którą chcemy dodać pozycję.</param>
        /// <param name="vrpSystemProductId">Id towaru.</param>
        /// <returns>Sprzeązana z modułem pozycja.</returns>
        public I_DocumentPosition AddPositionToSalesChance(I_SalesChance vrpSalesChance, int vrpSystemProductId)
        {
            Cl_SferaSalesChance vrlSalesChance = vrpSalesChance as Cl_SferaSalesChance;
            if (vrlSalesChance != null)
            {
                InsERT.SuPozycje vrlSuPozycje = null;
                try
                {
                    Cl_SferaOffer vrlPositionsHelper = vrlSalesChance.Offer as Cl_SferaOffer;
                    // Pozycje returns a collection object that must be freed, which is why it is
                    // kept in a variable and released in the finally block.
                    vrlSuPozycje = vrlPositionsHelper.Offer.Pozycje;
                    // Dodaj adds a line for the given product to the offer in Sfera and returns
                    // it, and the result is wrapped at once.
                    Cl_SferaDocumentPosition vrlNewPosition = new Cl_SferaDocumentPosition((InsERT.SuPozycja)vrlSuPozycje.Dodaj(vrpSystemProductId));
                    // Positions is exposed as IEnumerable, so a copy is built, extended and
                    // assigned back instead of adding in place.
                    List<I_DocumentPosition> vrlTmpPositions = new List<I_DocumentPosition>(vrlPositionsHelper.Positions);
                    vrlTmpPositions.Add(vrlNewPosition);

                    vrlPositionsHelper.Positions = vrlTmpPositions;
                    return vrlNewPosition;
                }
                finally
                {
                    if (vrlSuPozycje != null)
                    {
                        Cl_Sphere.FreeResources(vrlSuPozycje);
                        vrlSuPozycje = null;
                    }
                }
            }
            else
            {
                throw new System.ArgumentException("Dokument musi być typu Cl_SferaSalesChance");
            }
        }

        /// <summary>
        /// Usuwa pozycję z szansy sprzedaży.
        /// </summary>
        /// <param name="vrpSalesChance">Szansa sprzedaży z której chcemy usunąć pozycję.</param>
        /// <param name="vrpPosition">Pozycja, którą chcemy usunąć.</param>
        public void RemovePositionFromSalesChance(I_SalesChance vrpSalesChance, I_DocumentPosition vrpPosition)
        {
            // Both arguments must be Sfera wrappers: the chance to reach its offer list, the
            // position to reach InsertPosition for deletion.
            Cl_SferaSalesChance vrlSalesChance = vrpSalesChance as Cl_SferaSalesChance;
            Cl_SferaDocumentPosition vrlPosition = vrpPosition as Cl_SferaDocumentPosition;
            if (vrlSalesChance != null)
            {
                if (vrlPosition != null)
                {
                    Cl_SferaOffer vrlOfferHelper = vrlSalesChance.Offer as Cl_SferaOffer;
                    List<I_DocumentPosition> vrlTmp = new List<I_DocumentPosition>(vrlOfferHelper.Positions);

                    // The line is deleted in Sfera first, then the wrapper is removed from the
                    // local copy. Remove compares by reference, so a position not in the list
                    // leaves the list unchanged.
                    vrlPosition.InsertPosition.Usun();
                    vrlTmp.Remove(vrpPosition);
                    vrlOfferHelper.Positions = vrlTmp;
                }
                else
                {
                    throw new System.ArgumentException("Pozycja musi być typu Cl_SferaDocumentPosition");
                }
            }
            else
            {
                throw new System.ArgumentException("Dokument musi być typu Cl_SferaSalesChance");
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose object resource.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize stops the finalizer from running Dispose a second time once cleanup
            // has been done explicitly.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose object resource.
        /// </summary>
        /// <param name="vrpDisposing">TRUE if disposing.</param>
        public void Dispose(bool vrpDisposing)
        {
            // Disposing the factory disposes the sphere held in vrcSfera, so chances it created
            // should be saved and disposed before this.
            if (vrcSfera != null)
            {
                vrcSfera.Dispose();
            }
        }

        /// <summary>
        /// Usuwanie obiektu Sfery.
        /// </summary>
        ~Cl_SferaSalesChanceFactory()
        {
            // Called from the finalizer when Dispose was not called, so the sphere is still
            // released.
            this.Dispose(false);
        }
        #endregion
    }
}

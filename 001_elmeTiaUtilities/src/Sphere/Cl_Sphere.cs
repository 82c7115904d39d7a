/*
 * Puts whichever Sfera session object the program already holds, Subiekt or Navireo, behind one
 * set of members. The constructor assigns only the field that matches the system type. Every
 * property then reads from Navireo when that field is set and from Subiekt otherwise. AddDocument
 * and AddPartialStocktakingDocument take a manager from those properties, create one object with
 * it and release the manager through FreeResources in a finally block, so the manager is released
 * even when creation throws. The created document is returned to the caller without being
 * released.
 */
using System;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Sphere.Utilities;

namespace elmeTia.Utilities.Sphere
{
    /// <summary>
    /// Dostęp do sesji Sfery programu (Cl_ProgramProperties.vrsSubiekt lub vrsNavireo) wybranej typem systemu.
    /// Sesja należy do programu: Dispose tylko się od niej odłącza.
    /// </summary>
    public class Cl_Sphere : IDisposable
    {
        private InsERT.Subiekt vrcSubiekt;
        private InsERT.Navireo vrcNavireo;

        public Cl_Sphere(E_SystemType vrpSystemType)
        {
            // Any other E_SystemType value throws, so a constructed instance has only the matching
            // field assigned.
            switch (vrpSystemType)
            {
                case E_SystemType.SUBIEKT:
                    vrcSubiekt = Cl_ProgramProperties.vrsSubiekt;
                    break;
                case E_SystemType.NAVIREO:
                    vrcNavireo = Cl_ProgramProperties.vrsNavireo;
                    break;
                default:
                    throw new ArgumentException("Nieobsługiwany typ systemu.");
            }
        }

        /// <summary>Bieżący magazyn sesji.</summary>
        public int WarehouseID
        {
            // Convert.ToInt32 turns the session's MagazynId into an int; the setter writes to the
            // same session that the getter reads.
            get { return Convert.ToInt32(vrcNavireo != null ? vrcNavireo.MagazynId : vrcSubiekt.MagazynId); }
            set
            {
                if (vrcNavireo != null) vrcNavireo.MagazynId = value;
                else vrcSubiekt.MagazynId = value;
            }
        }

        public InsERT.SuDokumentyManager SuDokumentyManager
        {
            get { return vrcNavireo != null ? vrcNavireo.SuDokumentyManager : vrcSubiekt.SuDokumentyManager; }
        }

        public InsERT.SzanseSprzedazyManager SzanseSprzedazyManager
        {
            get { return vrcNavireo != null ? vrcNavireo.SzanseSprzedazyManager : vrcSubiekt.SzanseSprzedazyManager; }
        }

        public InsERT.InwentaryzacjaManager InwentaryzacjaManager
        {
            get { return vrcNavireo != null ? vrcNavireo.InwentaryzacjaManager : vrcSubiekt.InwentaryzacjaManager; }
        }

        public InsERT.PolaWlasneManager PolaWlasneManager
        {
            get { return vrcNavireo != null ? vrcNavireo.PolaWlasneManager : vrcSubiekt.PolaWlasneManager; }
        }

        /// <summary>Nowy dokument podanego rodzaju w bieżącym magazynie.</summary>
        public InsERT.SuDokument AddDocument(E_SphereDocumentType vrpDocumentType)
        {
            // The manager is read once into a local, so the object that creates the document is
            // the same one released in finally.
            InsERT.SuDokumentyManager vrlManager = SuDokumentyManager;
            try
            {
                switch (vrpDocumentType)
                {
                    // Each enum value maps to one Dodaj method of the manager; a new enum value
                    // needs its own case here, or it reaches the default branch.
                    case E_SphereDocumentType.ZamowienieOdbiorcy: return vrlManager.DodajZK();
                    case E_SphereDocumentType.ZamowienieDostawcy: return vrlManager.DodajZD();
                    case E_SphereDocumentType.WydanieZewnetrzne: return vrlManager.DodajWZ();
                    case E_SphereDocumentType.FakturaSprzedazy: return vrlManager.DodajFS();
                    case E_SphereDocumentType.Paragon: return vrlManager.DodajPA();
                    case E_SphereDocumentType.ParagonImienny: return vrlManager.DodajPAi();
                    case E_SphereDocumentType.PrzyjecieZewnetrzne: return vrlManager.DodajPZ();
                    case E_SphereDocumentType.PrzyjecieWstepne: return vrlManager.DodajPZw();
                    // Unknown values throw here, and the finally block still releases the manager.
                    default: throw new ArgumentException("Nieobsługiwany typ dokumentu.");
                }
            }
            finally
            {
                FreeResources(vrlManager);
            }
        }

        /// <summary>Nowa inwentaryzacja częściowa w bieżącym magazynie.</summary>
        public InsERT.IWcDokument AddPartialStocktakingDocument(DateTime vrpDate)
        {
            InsERT.InwentaryzacjaManager vrlManager = InwentaryzacjaManager;
            try
            {
                // vrpDate goes straight to DodajCzesciowa; the returned document is left for the
                // caller to release.
                return vrlManager.DodajCzesciowa(vrpDate);
            }
            finally
            {
                FreeResources(vrlManager);
            }
        }

        /// <summary>Zwalnia obiekt COM Sfery; null jest pomijany.</summary>
        public static void FreeResources(object vrpComObject)
        {
            Cl_ComObjectManager.ReleaseObject(vrpComObject);
        }

        public void Dispose()
        {
            // Only the references are cleared; nothing is passed to FreeResources here.
            vrcSubiekt = null;
            vrcNavireo = null;
        }
    }
}

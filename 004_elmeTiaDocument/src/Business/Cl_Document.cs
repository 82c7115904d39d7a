/*
 * Wraps one document from a session's document manager, where a flag picks the Navireo or the
 * Subiekt session, and covers creating or loading it, adding positions, flagging, saving, deleting
 * and releasing it. Each constructor takes the manager from Cl_ProgramProperties, then either
 * creates a new document by type through a switch or loads one by id. Save switches the shared
 * session's MagazynId to this document's warehouse around Zapisz and then puts the earlier value
 * back. Dispose repeats that restore before it closes the document and passes both COM objects to
 * Cl_ComObjectManager.ReleaseObject. Delete ends in Dispose, so the instance is finished after it.
 */
using InsERT;
using elmeTia.Document.Utilities;
using System;
using System.Linq;

namespace elmeTia.Document.Business
{
    public class Cl_Document : IDisposable
    {
        #region Fields

        /// <summary>
        /// Taken from the shared session object rather than created here, yet Dispose passes it to
        /// ReleaseObject along with Document.
        /// </summary>
        private SuDokumentyManager vrcDocumentManager;
        /// <summary>
        /// Set only after every step of Dispose(bool) succeeds, so if one of them throws it stays
        /// false and a later call runs the steps again.
        /// </summary>
        private bool vrcDispose;
        private E_Type vrcType;
        private E_SubType vrcSubType;
        /// <summary>
        /// Warehouse that Save switches the session to.
        /// </summary>
        private int vrcWarehouseId;
        /// <summary>
        /// Receiving warehouse, set only by the MM constructor and 0 for the other two.
        /// </summary>
        private int vrcSecondWarehouseId;
        /// <summary>
        /// Session warehouse captured by ChangeWarehouse. It is 0 before a Save and again once
        /// the warehouse is restored, and 0 means "nothing to restore".
        /// </summary>
        private int vrcOryginalWarehouseId;
        /// <summary>
        /// Picks vrsNavireo over vrsSubiekt, both for the manager and for the warehouse switch.
        /// </summary>
        private bool vrcNavireo;
        #endregion //Fields

        #region Constructors

        /// <summary>
        /// vrcNavireo must be set before CreateDocumentManager, and vrcType before CreateDocument,
        /// because each of those methods reads it.
        /// </summary>
        public Cl_Document(E_Type vrpType, E_SubType vrpSubType, int vrpWarehouseId, bool vrpNavireo)
        {
            vrcNavireo = vrpNavireo;

            vrcWarehouseId = vrpWarehouseId;

            CreateDocumentManager();

            vrcType = vrpType;
            vrcSubType = vrpSubType;

            CreateDocument();
        }
        /// <summary>
        /// Builds an MM document. vrcSecondWarehouseId is set before CreateDocument because the MM
        /// case copies it into MagazynOdbiorczyId.
        /// </summary>
        public Cl_Document(int vrpWarehouseId, int vrpSecondWarehouseId, bool vrpNavireo)
        {
            vrcNavireo = vrpNavireo;

            vrcWarehouseId = vrpWarehouseId;
            vrcSecondWarehouseId = vrpSecondWarehouseId;

            CreateDocumentManager();

            vrcType = E_Type.MM;
            vrcSubType = E_SubType.No;
            CreateDocument();
        }
        /// <summary>
        /// Loads an existing document. Its sending warehouse becomes the warehouse that Save
        /// switches the session to, and its type the one AddPosition checks.
        /// </summary>
        public Cl_Document(int vrpDocumentId, bool vrpNavireo)
        {
            vrcNavireo = vrpNavireo;

            CreateDocumentManager();

            LoadDocument(vrpDocumentId);
            vrcWarehouseId = Convert.ToInt32(Document.MagazynNadawczyId);
            // The cast assumes E_Type's numeric values follow the document's Typ codes. A Typ with
            // no matching member still casts without error and passes AddPosition's check.
            vrcType = (E_Type)Convert.ToInt32(Document.Typ);
        }

        #endregion //Constructors

        #region Properties

        public SuDokument Document { get; private set; }

        #endregion //Properties

        #region Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// For KFZ, KFS and ZW documents nothing is added and NotImplementedException is thrown.
        /// Any other failure is rethrown as it is.
        /// </summary>
        public SuPozycja AddPosition(int vrpProductId, decimal vrpQuantity, string vrpUOM)
        {
            SuPozycja vrlPosition = null;
            try
            {
                SuPozycje vrlPositions = Document.Pozycje;
                if ((vrcType != E_Type.KFZ) && (vrcType != E_Type.KFS) && (vrcType != E_Type.ZW))
                {
                    // Dodaj returns a general object, which is cast to SuPozycja before its fields
                    // are set.
                    vrlPosition = (SuPozycja)vrlPositions.Dodaj(vrpProductId);
                    vrlPosition.IloscJm = vrpQuantity;
                    vrlPosition.Jm = vrpUOM;
                }
                else
                {
                    throw new NotImplementedException("Adding positions to KFS,KFZ and ZW document isnt implemented");
                }
            }
            catch
            {
                throw;
            }
            return vrlPosition;
        }
        public void Save(bool vrpShow)
        {
            try
            {
                // The switch comes before Zapisz so that the save runs with this document's
                // warehouse as the session's, and finally restores the captured value even when
                // Zapisz throws. Example: with session warehouse 1 and document warehouse 3,
                // ChangeWarehouse stores 1 and sets 3, Zapisz runs, then the restore sets 1 and
                // clears the stored value to 0.
                ChangeWarehouse();
                Document.Zapisz();
            }
            catch
            {
                throw;
            }
            finally
            {
                ChangeToOryginalWarehouse();
            }
        }
        public void Delete()
        {
            try
            {
                Document.Usun(false);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Dispose is attempted whether or not Usun throws, so Delete always closes and
                // releases this instance.
                Dispose();

            }
        }
        public void SetFlag(string vrpFlagName, string vrpFlagComment)
        {
            try
            {
                // Only Document's properties are set here; Save is not called.
                Document.FlagaNazwa = vrpFlagName;
                Document.FlagaKomentarz = vrpFlagComment;
            }
            catch
            {
                throw;
            }
        }
        #endregion //Methods

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (!vrcDispose)
            {
                try
                {
                    // The restore comes first. After a completed Save it does nothing, since that
                    // Save has already restored the warehouse and cleared the stored value.
                    ChangeToOryginalWarehouse();
                    // The document is closed before the manager and the document are released and
                    // their fields set to null.
                    Document.Zamknij();
                    elmeTia.Utilities.Cl_ComObjectManager.ReleaseObject(vrcDocumentManager);
                    vrcDocumentManager = null;
                    elmeTia.Utilities.Cl_ComObjectManager.ReleaseObject(Document);
                    Document = null;
                }
                catch
                {
                    throw;
                }
                vrcDispose = true;
            }
        }

        #endregion //IDisposable Members

        #region Aides

        private void ChangeWarehouse()
        {
            if (vrcNavireo)
            {
                // The current session warehouse is read before it is overwritten, so that the
                // restore knows what to put back.
                vrcOryginalWarehouseId = Convert.ToInt32(elmeTia.Utilities.Cl_ProgramProperties.vrsNavireo.MagazynId);
                elmeTia.Utilities.Cl_ProgramProperties.vrsNavireo.MagazynId = vrcWarehouseId;
                return;
            }

            vrcOryginalWarehouseId = Convert.ToInt32(elmeTia.Utilities.Cl_ProgramProperties.vrsSubiekt.MagazynId);
            elmeTia.Utilities.Cl_ProgramProperties.vrsSubiekt.MagazynId = vrcWarehouseId;
        }
        private void ChangeToOryginalWarehouse()
        {
            if (vrcNavireo)
            {
                // Skips the write when nothing was captured or when the session already holds that
                // warehouse.
                if (vrcOryginalWarehouseId != 0 && Convert.ToInt32(elmeTia.Utilities.Cl_ProgramProperties.vrsNavireo.MagazynId) != vrcOryginalWarehouseId)
                {
                    elmeTia.Utilities.Cl_ProgramProperties.vrsNavireo.MagazynId = vrcOryginalWarehouseId;
                }
            }
            else
            {
                if (vrcOryginalWarehouseId != 0 && Convert.ToInt32(elmeTia.Utilities.Cl_ProgramProperties.vrsSubiekt.MagazynId) != vrcOryginalWarehouseId)
                {
                    elmeTia.Utilities.Cl_ProgramProperties.vrsSubiekt.MagazynId = vrcOryginalWarehouseId;
                }
            }
            // Clearing the value turns a second restore, such as the one in Dispose after Save,
            // into a no-op.
            vrcOryginalWarehouseId = 0;
        }
        private void CreateDocumentManager()
        {
            if (vrcNavireo)
            {
                // The manager belongs to the shared session object; vrcNavireo decides which
                // session it comes from.
                vrcDocumentManager = elmeTia.Utilities.Cl_ProgramProperties.vrsNavireo.SuDokumentyManager;
                return;
            }
            vrcDocumentManager = elmeTia.Utilities.Cl_ProgramProperties.vrsSubiekt.SuDokumentyManager;
        }
        private void CreateDocument()
        {
            // Each E_Type case calls its matching Dodaj method, and a type with no case leaves
            // Document null.
            switch (vrcType)
            {
                case E_Type.FS:
                    {
                        Document = vrcDocumentManager.DodajFS();
                        break;
                    }
                case E_Type.FZ:
                    {
                        Document = vrcDocumentManager.DodajFZ();
                        break;
                    }
                case E_Type.KFS:
                    {
                        Document = vrcDocumentManager.DodajKFS();
                        break;
                    }
                case E_Type.KFZ:
                    {
                        Document = vrcDocumentManager.DodajKFZ();
                        break;
                    }
                case E_Type.PZ:
                    {
                        Document = vrcDocumentManager.DodajPZ();
                        break;
                    }
                case E_Type.WZ:
                    {
                        Document = vrcDocumentManager.DodajWZ();
                        break;
                    }
                case E_Type.ZD:
                    {
                        Document = vrcDocumentManager.DodajZD();
                        break;
                    }
                case E_Type.ZK:
                    {
                        Document = vrcDocumentManager.DodajZK();
                        break;
                    }
                case E_Type.ZW:
                    {
                        Document = vrcDocumentManager.DodajZW();
                        break;
                    }
                case E_Type.RW:
                    {
                        Document = vrcDocumentManager.DodajRW();
                        break;
                    }
                case E_Type.PW:
                    {
                        Document = vrcDocumentManager.DodajPW();
                        break;
                    }
                case E_Type.MM:
                    {
                        Document = vrcDocumentManager.DodajMM();
                        // Only MM documents get a receiving warehouse, taken from
                        // vrcSecondWarehouseId.
                        Document.MagazynOdbiorczyId = vrcSecondWarehouseId;
                        break;
                    }
            }
        }
        private void LoadDocument(int vrpDocumentId)
        {
            try
            {
                // If WczytajDokument fails, the exception propagates, so the loading constructor
                // throws before it reads the warehouse or the type.
                Document = vrcDocumentManager.WczytajDokument(vrpDocumentId);// create from id
            }
            catch
            {
                throw;
            }
        }

        #endregion //Aides
    }
}

/*
 * Wraps the Sfera document objects (InsERT) behind I_DocumentFactory: it creates, loads, shows,
 * saves, prints, recalculates and deletes documents and adds or removes their positions. A created
 * or loaded document is wrapped in Cl_SferaDocument, takes its DocumentType from the Sfera Typ
 * value and gets its own fields, which are read by name for the fields defined for its ObiektId;
 * loaded documents also get position wrappers, a correction kind for VAT corrections and a plain
 * kind otherwise. These wrappers are recorded in a list that Dispose(true) disposes before the
 * shared vrcSfera object. Temporary Sfera managers and position collections are released through
 * Cl_Sphere.FreeResources in finally blocks, while the document objects they return stay held by
 * the wrappers. The public methods that take an I_Document accept only Cl_SferaDocument and throw
 * otherwise.
 */
namespace elmeTia.Document.Wrapper.Document
{
	using elmeTia.Document.Wrapper.Business;
	using elmeTia.Document.Wrapper.Business.Entity;
	using elmeTia.Document.Wrapper.Business.Utilities;
	using elmeTia.Document.Wrapper.OwnFields;
	using elmeTia.SystemInterfaces.Document;
	using elmeTia.SystemInterfaces.OwnField;
	using elmeTia.Utilities;
	using elmeTia.Utilities.Sphere.Utilities;
	using System.Collections.Generic;
	using System;
	using System.Linq;
	using elmeTia.SystemInterfaces.Collection;

    public partial class Cl_SferaDocumentFactory : I_DocumentFactory, IDisposable
    {
        /// <summary>
        /// Every document wrapper this factory creates or loads is added here; Dispose(true)
        /// disposes them in insertion order and then clears the list, so a second Dispose finds it
        /// empty.
        /// </summary>
        private readonly ICollection<IDisposable> vrcObjectsToDispose;

        /// <summary>
        /// Prepares the tracking list and creates the Sfera object for
        /// Cl_ProgramProperties.SystemType, but only when vrcSfera is not already set.
        /// </summary>
        public Cl_SferaDocumentFactory()
		{
            this.vrcObjectsToDispose = new List<IDisposable>();
            if (vrcSfera == null)
            {
                // This one Sfera object serves every method of the factory, holds the current
                // WarehouseID and is disposed last in Dispose(true).
                vrcSfera = new elmeTia.Utilities.Sphere.Cl_Sphere(Cl_ProgramProperties.SystemType);
            }
		}

        /// <summary>
        /// Sales order; with the default warehouse 0 the WarehouseID already on vrcSfera is left
        /// unassigned, see CreateDocument.
        /// </summary>
        public virtual I_Document CreateSalesOrder(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.ZamowienieOdbiorcy, vrpWarehouseId);
        }

        /// <summary>
        /// Metoda tworzy dokument MM
        /// </summary>
        /// <param name="vrpSourceWarehouseId">Id magazynu z którego zostanie wydany towar</param>
        /// <param name="vrpDestinationWarehouseId">Id magazynu do którego zostanie przyjęty towar</param>
        /// <returns>Utworzony dokument</returns>
        public I_Document CreateTransferOrder(int vrpSourceWarehouseId, int vrpDestinationWarehouseId)
        {
            InsERT.SuDokumentyManager vrlDocumentManager = null;
            try
            {
                // The source warehouse is assigned before the manager is fetched and stays
                // assigned on the shared vrcSfera, so a later CreateDocument call with warehouse 0
                // does not change it.
                this.vrcSfera.WarehouseID = vrpSourceWarehouseId;
                vrlDocumentManager = this.vrcSfera.SuDokumentyManager;

                // DodajMM adds the transfer document; the wrapper keeps the returned Sfera
                // document, which is still held after the manager is released below.
                Cl_SferaDocument vrlTransferOrder = new Cl_SferaDocument(vrlDocumentManager.DodajMM());
                // The Sfera Typ number is cast straight to E_DocumentType, so this relies on both
                // using the same numbering.
                vrlTransferOrder.DocumentType = (E_DocumentType)vrlTransferOrder.InsertDocument.Typ;

                // Both warehouse ids are stored on the wrapper; only the source is also given to
                // Sfera, through WarehouseID.
                vrlTransferOrder.SourceWarehouseId = vrpSourceWarehouseId;
                vrlTransferOrder.DestinationWarehouseId = vrpDestinationWarehouseId;
                // Own fields are read with ValueChanged false; no positions are read for the new
                // document.
                this.GetDocumentOwnFields(vrlTransferOrder, false);

                // Registered before returning, so Dispose(true) disposes it even if the caller
                // does not.
                vrcObjectsToDispose.Add(vrlTransferOrder);
                return vrlTransferOrder;
            }
            finally
            {
                // The manager is released whether DodajMM or the own-field read succeeds or
                // throws; the null check covers a failure while the manager itself is being
                // fetched.
                if (vrlDocumentManager != null)
                {
                    elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlDocumentManager);
                    vrlDocumentManager = null;
                }
            }
        }

        /// <summary>
        /// metoda tworzy dokument definiowany na podstawie jego typu.
        /// </summary>
        public I_Document CreateDefinableDocument(int vrpDefinableDocumentId, int vrpWarehouseId)
        {
            InsERT.SuDokumentyManager vrlDocumentManager = null;
            try
            {
                // Same sequence as CreateTransferOrder, with a single warehouse.
                this.vrcSfera.WarehouseID = vrpWarehouseId;
                vrlDocumentManager = this.vrcSfera.SuDokumentyManager;

                // DodajDokumentDefiniowalny takes the definition id; the resulting DocumentType
                // comes from Typ, not from that id.
                Cl_SferaDocument vrlDocument = new Cl_SferaDocument(vrlDocumentManager.DodajDokumentDefiniowalny(vrpDefinableDocumentId));
                vrlDocument.DocumentType = (E_DocumentType)vrlDocument.InsertDocument.Typ;

                this.GetDocumentOwnFields(vrlDocument, false);

                this.vrcObjectsToDispose.Add(vrlDocument);
                return vrlDocument;
            }
            finally
            {
                if (vrlDocumentManager != null)
                {
                    elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlDocumentManager);
                    vrlDocumentManager = null;
                }
            }
        }
        /// <summary>
        /// Otwiera podany dokument
        /// </summary>
        /// <param name="vrpDocumentId">Id dokumentu do otwarcia</param>
        public void ShowDocument(int vrpDocumentId, bool vrpShowOnly = true)
        {
            // LoadDocument registers the wrapper for disposal and fills its positions and own
            // fields before the window is opened.
            Cl_SferaDocument vrlSferaDocument = this.LoadDocument(vrpDocumentId) as Cl_SferaDocument;
            if (vrlSferaDocument != null)
            {
                // SaveOwnFields runs before Wyswietl, so the window opens on the Sfera document
                // after whatever SaveOwnFields writes to it.
                this.SaveOwnFields(vrlSferaDocument);
                vrlSferaDocument.InsertDocument.Wyswietl(vrpShowOnly);

                // The wrapper is disposed as soon as Wyswietl returns; nothing from it is handed
                // back to the caller.
                vrlSferaDocument.Dispose();
            }
        }

        /// <summary>
        /// Otwiera podany dokument
        /// </summary>
        /// <param name="vrpDocument">Dokument dokumentu do otwarcia</param>
        public void ShowDocument(I_Document vrpDocument, bool vrpShowOnly = true)
        {
            // Unlike the id overload, the caller's wrapper is not disposed; its positions and own
            // fields are refreshed after the window returns.
            Cl_SferaDocument vrlSferaDocument = vrpDocument as Cl_SferaDocument;
            if (vrlSferaDocument != null)
            {
                this.SaveOwnFields(vrlSferaDocument);
                vrlSferaDocument.InsertDocument.Wyswietl(vrpShowOnly);

                // Correction lines are read with their own wrapper, as in LoadDocument.
                vrlSferaDocument.Positions = IsDocumentInvoiceReturn(vrlSferaDocument) ? GetInvoiceReturnLines(vrlSferaDocument) : GetPositions(vrlSferaDocument);
                // Own fields are reread with ValueChanged true, so after display every document
                // and position field counts as changed.
                this.GetDocumentOwnFields(vrlSferaDocument, true);
                // Throws ArgumentException when the document has positions and its ObiektId has no
                // position mapping in GetPositionType.
                this.GetPositionsOwnFields(vrlSferaDocument.Positions, (E_ExtendedOwnFieldType)vrlSferaDocument.InsertDocument.ObiektId, true);
            }
            else
            {
                throw new ArgumentException("Dokument musi być typu Cl_SferaDocument");
            }
        }

        /// <summary>
        /// Metoda dodaje pozycję do podanego dokumentu.
        /// </summary>
        public I_DocumentPosition AddPositionToDocument(I_Document vrpDocument, int vrpSystemProductId)
        {
            Cl_SferaDocument vrlSferaDocument = vrpDocument as Cl_SferaDocument;

            if (vrlSferaDocument != null)
            {
                // CreateLine adds the product to the Sfera document at once, wrapped as a
                // correction line for VAT correction documents.
                I_DocumentPosition vrlCreatedLine = CreateLine(vrlSferaDocument, vrpSystemProductId);

                //lista pozycji jako entity obslugujace dokumenty sferowe
                List<I_DocumentPosition> vrlNewPositions = new List<I_DocumentPosition>(vrlSferaDocument.Positions);

                int vrlObjectId = vrlSferaDocument.InsertDocument.ObiektId;

                // Own fields are loaded for the new line only, with ValueChanged false; the
                // existing positions keep theirs.
                GetPositionsOwnFields(new List<I_DocumentPosition>() { vrlCreatedLine }, (E_ExtendedOwnFieldType)vrlObjectId, false);

                vrlNewPositions.Add(vrlCreatedLine);
                // Positions gets a new list made of the old sequence plus the new line, e.g. 2
                // positions become a list of 3 with the new line last.
                vrlSferaDocument.Positions = vrlNewPositions;

                return vrlCreatedLine;
            }
            else
            {
                throw new ArgumentException("Dokument musi być typu Cl_SferaDocument");
            }
        }

        /// <summary>
        /// Chooses the wrapper by document type: SprzedazVATKorekta and ZakupVATKorekta get
        /// Cl_SferaInvoiceReturnLine, and every other type gets Cl_SferaDocumentPosition.
        /// </summary>
        private I_DocumentPosition CreateLine(Cl_SferaDocument vrpDocument, int vrpProductId)
        {
            if (IsDocumentInvoiceReturn(vrpDocument))
            {
                return this.CreateSalesReturnLine(vrpDocument, vrpProductId);
            }
            return this.CreateDocumentLine(vrpDocument, vrpProductId);
        }

        /// <summary>
        /// Adds product vrpProductId through the Sfera positions collection and wraps the returned
        /// object as SuPozycja; the cast throws InvalidCastException if Dodaj returns another type.
        /// </summary>
        private I_DocumentPosition CreateDocumentLine(Cl_SferaDocument vrpDocument, int vrpProductId)
        {
            InsERT.SuPozycje vrlPositions = null;
            try
            {
                vrlPositions = vrpDocument.InsertDocument.Pozycje;
                return new Cl_SferaDocumentPosition((InsERT.SuPozycja)vrlPositions.Dodaj(vrpProductId));
            }
            finally
            {
                // Only the collection is released; the position object it returned stays held by
                // the new wrapper.
                elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlPositions);
                vrlPositions = null;
            }
        }

        /// <summary>
        /// Same as CreateDocumentLine, but the returned object is cast to SuPozycjaKorekty for
        /// correction documents.
        /// </summary>
        private I_DocumentPosition CreateSalesReturnLine(Cl_SferaDocument vrpDocument, int vrpProductId)
        {
            InsERT.SuPozycje vrlPositions = null;
            try
            {
                vrlPositions = vrpDocument.InsertDocument.Pozycje;
                return new Cl_SferaInvoiceReturnLine((InsERT.SuPozycjaKorekty)vrlPositions.Dodaj(vrpProductId));
            }
            finally
            {
                elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlPositions);
                vrlPositions = null;
            }
        }

        private bool IsDocumentInvoiceReturn(I_Document vrpDocument)
        {
            // Only these two VAT correction types count; every other DocumentType uses plain
            // position wrappers.
            return (vrpDocument.DocumentType == E_DocumentType.SprzedazVATKorekta
                    || vrpDocument.DocumentType == E_DocumentType.ZakupVATKorekta);
        }

        /// <summary>
        /// Deletes the Sfera line first and then rebuilds Positions without its wrapper; if
        /// vrpPosition is not in the list, Remove finds nothing and only the Sfera line is deleted.
        /// </summary>
        public void RemovePositionFromDocument(I_Document vrpDocument, I_DocumentPosition vrpPosition)
        {
            Cl_SferaDocument vrlSferaDocument = vrpDocument as Cl_SferaDocument;
            // The position must be a Cl_SferaDocumentPosition; the document is checked first, so a
            // wrong document type is reported before a wrong position type.
            Cl_SferaDocumentPosition vrlSferaPosition = vrpPosition as Cl_SferaDocumentPosition;

            if (vrlSferaDocument != null)
            {
                if (vrlSferaPosition != null)
                {
                    List<I_DocumentPosition> vrlNewPositions = new List<I_DocumentPosition>(vrlSferaDocument.Positions);

                    vrlSferaPosition.InsertPosition.Usun();

                    vrlNewPositions.Remove(vrpPosition);
                    vrlSferaDocument.Positions = vrlNewPositions;
                }
                else
                {
                    throw new ArgumentException("Pozycja musi być typu Cl_SferaDocumentPosition");
                }
            }
            else
            {
                throw new ArgumentException("Dokument musi być typu Cl_SferaDocument");
            }
        }

        /// <summary>
        /// Reads a stored document by id through a temporary manager; WarehouseID is not changed
        /// here.
        /// </summary>
        public I_Document LoadDocument(int vrpDocumentId)
		{
            InsERT.SuDokumentyManager vrlDocumentManager = null;
            try
            {
                vrlDocumentManager = this.vrcSfera.SuDokumentyManager;

                // The result is passed as object to the overload below; if Wczytaj yields null,
                // the type test there fails and ArgumentException is raised.
                return this.LoadDocument((object)(InsERT.SuDokument)vrlDocumentManager.Wczytaj(vrpDocumentId));
			}

			finally
			{
                // The manager is released once the wrapper is built; the loaded SuDokument is held
                // by that wrapper.
                elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlDocumentManager);
                vrlDocumentManager = null;
			}
		}
		
        /// <summary>
        /// Metoda wczytuje dokument.
        /// </summary>
        public I_Document LoadDocument(object vrpDocument)
        {
            // Accepts only an InsERT.SuDokument; any other object, or null, raises
            // ArgumentException.
            if (vrpDocument is InsERT.SuDokument)
            {
                Cl_SferaDocument vrlSferaDocument = new Cl_SferaDocument(vrpDocument as InsERT.SuDokument);

                // A wrapper that exposes no Sfera document is reported as a document that does not
                // exist.
                if (vrlSferaDocument.InsertDocument == null)
                {
                    throw new InvalidOperationException("Dokument nie istnieje");
                }

                vrlSferaDocument.DocumentType = (E_DocumentType)(vrpDocument as InsERT.SuDokument).Typ;

                IEnumerable<I_DocumentPosition> vrlNewPositions = null;
                // DocumentType must be set before this test, because IsDocumentInvoiceReturn reads
                // it to choose SuPozycjaKorekty wrappers.
                if (IsDocumentInvoiceReturn(vrlSferaDocument))
                {
                    vrlNewPositions = GetInvoiceReturnLines(vrlSferaDocument);
                }
                else
                {
                    vrlNewPositions = GetPositions(vrlSferaDocument);
                }
                
                vrlSferaDocument.Positions = vrlNewPositions;

                int vrlObjectId = (vrpDocument as InsERT.SuDokument).ObiektId;

                // Positions are assigned first because the position own fields are read from those
                // wrappers; ValueChanged false marks the freshly loaded values as unedited.
                this.GetDocumentOwnFields(vrlSferaDocument, false);
                this.GetPositionsOwnFields(vrlSferaDocument.Positions, (E_ExtendedOwnFieldType)vrlObjectId, false);

                this.vrcObjectsToDispose.Add(vrlSferaDocument);
                return vrlSferaDocument;
            }
            else
            {
                throw new ArgumentException("Obiekt musi być typu InsERT.SuDokument");
            }
        }

        /// <summary>
        /// Builds Cl_SferaInvoiceReturnLine wrappers for each Sfera line of a VAT correction
        /// document.
        /// </summary>
        private IEnumerable<I_DocumentPosition> GetInvoiceReturnLines(Cl_SferaDocument vrpDocument)
        {
            InsERT.SuPozycje vrlPositions = null;
            try
            {
                vrlPositions = vrpDocument.InsertDocument.Pozycje;

                // A fresh list of every Sfera line; the wrappers already held are not kept.
                List<I_DocumentPosition> vrlNewPositions = new List<I_DocumentPosition>();
                // Sfera positions are indexed from 1 to Liczba inclusive: with Liczba 3 the loop
                // reads 1, 2 and 3, and with 0 it returns an empty list.
                for (int vrlPosition = 1; vrlPosition <= vrlPositions.Liczba; vrlPosition++)
                {
                    vrlNewPositions.Add(new Cl_SferaInvoiceReturnLine((InsERT.SuPozycjaKorekty)vrlPositions[vrlPosition]));
                }
                return vrlNewPositions;
            }
            finally
            {
                if (vrlPositions != null)
                {
                    elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlPositions);
                    vrlPositions = null;
                }
            }
        }

        /// <summary>
        /// Counterpart for ordinary documents: each line is cast to SuPozycja and wrapped in
        /// Cl_SferaDocumentPosition, with the same 1-based indexing.
        /// </summary>
        private static List<I_DocumentPosition> GetPositions(Cl_SferaDocument vrpDocument)
        {
            InsERT.SuPozycje vrlPositions = null;
            try
            {
                vrlPositions = vrpDocument.InsertDocument.Pozycje;

                List<I_DocumentPosition> vrlNewPositions = new List<I_DocumentPosition>();
                for (int vrlPosition = 1; vrlPosition <= vrlPositions.Liczba; vrlPosition++)
                {
                    vrlNewPositions.Add(new Cl_SferaDocumentPosition((InsERT.SuPozycja)vrlPositions[vrlPosition]));
                }
                return vrlNewPositions;
            }
            finally
            {
                if (vrlPositions != null)
                {
                    elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlPositions);
                    vrlPositions = null;
                }
            }
        }

        /// <summary>
        /// SaveOwnFields runs before Zapisz, so the save happens after whatever it writes; an
        /// exception from either reaches the caller.
        /// </summary>
        public void SaveDocument(I_Document vrpDocument)
        {
            Cl_SferaDocument vrlSferaDocument = vrpDocument as Cl_SferaDocument;
            if (vrlSferaDocument != null)
            {
                this.SaveOwnFields(vrlSferaDocument);
                vrlSferaDocument.InsertDocument.Zapisz();
            }
            else
            {
                throw new ArgumentException("Dokument musi być typu Cl_SferaDocument");
            }
        }

        /// <summary>
        /// Calls only ZapiszSymulacja; unlike SaveDocument, it does not call SaveOwnFields first.
        /// </summary>
        public void SimulationSaveDocument(I_Document vrpDocument)
        {
            Cl_SferaDocument vrlSferaDocument = vrpDocument as Cl_SferaDocument;
            if (vrlSferaDocument != null)
            {
                vrlSferaDocument.InsertDocument.ZapiszSymulacja();
            }
            else
            {
                throw new ArgumentException("Dokument musi być typu Cl_SferaDocument");
            }
        }

        /// <summary>
        /// Usun is called with false; the wrapper stays in vrcObjectsToDispose until Dispose.
        /// </summary>
        public void DeleteDocument(I_Document vrpDocument)
        {
            Cl_SferaDocument vrlSferaDocument = vrpDocument as Cl_SferaDocument;
            if (vrlSferaDocument != null)
            {
                vrlSferaDocument.InsertDocument.Usun(false);
            }
            else
            {
                throw new ArgumentException("Dokument musi być typu Cl_SferaDocument");
            }
        }
		
		/// <summary>
		/// Disposes the tracked wrappers, empties the list and disposes vrcSfera last, after the
		/// documents obtained through it.
		/// </summary>
		protected void Dispose(bool vrpDisposing)
		{
            // From the finalizer nothing is touched: the tracked documents have their own finalizers.
            if (!vrpDisposing) return;

            foreach (var vrlObject in this.vrcObjectsToDispose)
            {
                vrlObject.Dispose();
            }
            this.vrcObjectsToDispose.Clear();

            if (this.vrcSfera != null)
            {
                this.vrcSfera.Dispose();
            }
		}
		
		public void Dispose()
		{
			// SuppressFinalize after a full dispose stops the finalizer from running
			// Dispose(false) later.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		~Cl_SferaDocumentFactory()
		{
			this.Dispose(false);
		}

        /// <summary>
        /// Shared by the Create methods that take a single warehouse. An id of 0 or less leaves
        /// WarehouseID unassigned, so vrcSfera keeps its last value, such as 5 after
        /// CreateTransferOrder(5, 7).
        /// </summary>
        private I_Document CreateDocument(E_SphereDocumentType vrpDocumentType, int vrpWarehouseId)
        {
            if (vrpWarehouseId > 0)
            {
                this.vrcSfera.WarehouseID = vrpWarehouseId;
            }
            // AddDocument on vrcSfera creates the document directly, so there is no manager to
            // release here.
            Cl_SferaDocument vrlDocument = new Cl_SferaDocument(this.vrcSfera.AddDocument(vrpDocumentType));

            vrlDocument.DocumentType = (E_DocumentType)vrlDocument.InsertDocument.Typ;
            this.GetDocumentOwnFields(vrlDocument, false);

            this.vrcObjectsToDispose.Add(vrlDocument);
            return vrlDocument;
        }

        /// <summary>
        /// Supplier order; the warehouse is handled as in CreateDocument.
        /// </summary>
        public I_Document CreatePucharseOrder(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.ZamowienieDostawcy, vrpWarehouseId);
        }

        /// <summary>
        /// External warehouse issue; the warehouse is handled as in CreateDocument.
        /// </summary>
        public I_Document CreateWarehouseShipment(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.WydanieZewnetrzne, vrpWarehouseId);
        }

        public I_Document CreateSalesInvoice(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.FakturaSprzedazy, vrpWarehouseId);
        }

        /// <summary>
        /// Receipt; CreateNamedBillOfSale below uses the named receipt type in the same way.
        /// </summary>
        public I_Document CreateBillOfSale(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.Paragon, vrpWarehouseId);
        }

        public I_Document CreateNamedBillOfSale(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.ParagonImienny, vrpWarehouseId);
        }

        /// <summary>
        /// Fills the child document from the stored document vrpBaseDocumentId with NaPodstawie,
        /// then rebuilds every position wrapper from the Sfera lines.
        /// </summary>
        public void BasedOnAnotherDocument(I_Document vrpChildDocument, int vrpBaseDocumentId)
        {
            Cl_SferaDocument vrlSferaDocument = vrpChildDocument as Cl_SferaDocument;

            if (vrlSferaDocument != null)
            {
                // NaPodstawie runs before the positions are read, so the rebuilt list comes from
                // the document as NaPodstawie left it.
                vrlSferaDocument.InsertDocument.NaPodstawie(vrpBaseDocumentId);

                InsERT.SuPozycje vrlPositions = null;
                try
                {
                    vrlPositions = vrlSferaDocument.InsertDocument.Pozycje;
                    List<I_DocumentPosition> vrlNewPositions = new List<I_DocumentPosition>();
                    for (int vrlPosition = 1; vrlPosition <= vrlPositions.Liczba; vrlPosition++)
                    {
                        I_DocumentPosition vrlLine = null;
                        // The correction test gives the same answer for every line and picks the
                        // wrapper as LoadDocument does.
                        if (IsDocumentInvoiceReturn(vrlSferaDocument))
                        {
                            vrlLine = new Cl_SferaInvoiceReturnLine((InsERT.SuPozycjaKorekty)vrlPositions[vrlPosition]);
                        }
                        else
                        {
                            vrlLine = new Cl_SferaDocumentPosition((InsERT.SuPozycja)vrlPositions[vrlPosition]);
                        }
                        vrlNewPositions.Add(vrlLine);
                    }

                    int vrlObjectId = vrlSferaDocument.InsertDocument.ObiektId;

                    // Only position own fields are reloaded here; the document's own fields keep
                    // the values they had.
                    this.GetPositionsOwnFields(vrlNewPositions, (E_ExtendedOwnFieldType)vrlObjectId, false);

                    vrlSferaDocument.Positions = vrlNewPositions;
                }
                finally
                {
                    elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrlPositions);
                    vrlPositions = null;
                }
            }
            else
            {
                // A wrong wrapper type raises InvalidOperationException here, as in PrintDocument
                // and RecalculateDocument, rather than the ArgumentException used elsewhere.
                throw new InvalidOperationException("Dokument musi być typu Cl_SferaDocument");
            }
        }

        /// <summary>
        /// External receipt; CreateReceiveNote below creates the preliminary receipt type in the
        /// same way.
        /// </summary>
        public I_Document CreateWarehouseReceipt(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.PrzyjecieZewnetrzne, vrpWarehouseId);
        }

        public I_Document CreateReceiveNote(int vrpWarehouseId = 0)
        {
            return this.CreateDocument(E_SphereDocumentType.PrzyjecieWstepne, vrpWarehouseId);
        }

        /// <summary>
        /// Replaces OwnFields with one Cl_SferaOwnField for each field defined for the document's
        /// ObiektId; each value is read from the Sfera document by field name, and vrpValuesChanged
        /// sets ValueChanged on all of them.
        /// </summary>
        private void GetDocumentOwnFields(Cl_SferaDocument vrpDocument, bool vrpValuesChanged)
        {
            List<I_OwnField> vrlOwnFields = new List<I_OwnField>();
            // ObiektId is cast straight to E_ExtendedOwnFieldType, so this relies on both using
            // the same numbers.
            foreach (ClE_ExtendedOwnField vrlField in new ClM_ExtendedOwnField().ExtendedFieldLoad((E_ExtendedOwnFieldType)vrpDocument.InsertDocument.ObiektId))
            {
                Cl_SferaOwnField vrlOwnField = new Cl_SferaOwnField()
                {
                    Id = vrlField.Id,
                    Symbol = vrlField.Name,
                    IsRequired = vrlField.IsRequred,
                    Value = vrpDocument.InsertDocument[vrlField.Name],
                    ValueChanged = vrpValuesChanged
                };
                vrlOwnFields.Add(vrlOwnField);
            }

            vrpDocument.OwnFields = new Cl_BaseCollection<I_OwnField>(vrlOwnFields);
        }

        /// <summary>
        /// With no positions nothing is loaded or checked, and existing OwnFields stay as they
        /// were. Otherwise the document type is mapped to its position type, and each
        /// Cl_SferaDocumentPosition gets a fresh own-field collection; other position types are
        /// skipped.
        /// </summary>
        private void GetPositionsOwnFields(IEnumerable<I_DocumentPosition> vrpPositions, E_ExtendedOwnFieldType vrpObjectType, bool vrpValuesChanged)
        {
            // Count() enumerates the sequence once only to test whether it is empty.
            if (vrpPositions.Count() > 0)
            {
                ClM_ExtendedOwnField vrlManager = new ClM_ExtendedOwnField();
                E_ExtendedOwnFieldType vrlPositionType = GetPositionType(vrpObjectType);

                // GetPositionType returns the default value 0 for an unmapped document type; this
                // throws only because positions exist.
                if (vrlPositionType != 0)
                {
                    // The field definitions are loaded once and enumerated again for every
                    // position.
                    IEnumerable<ClE_ExtendedOwnField> vrlFields = vrlManager.ExtendedFieldLoad(vrlPositionType);
                    foreach (I_DocumentPosition vrlPosition in vrpPositions)
                    {
                        Cl_SferaDocumentPosition vrlSferaPosition = vrlPosition as Cl_SferaDocumentPosition;
                        if (vrlSferaPosition != null)
                        {
                            int vrlPositionId = vrlSferaPosition.InsertPosition.Id;
                            List<I_OwnField> vrlOwnFields = new List<I_OwnField>();
                            foreach (ClE_ExtendedOwnField vrlField in vrlFields)
                            {
                                // The value is read from the Sfera position by field name, as
                                // GetDocumentOwnFields does for the document.
                                object vrlValue = vrlSferaPosition.InsertPosition[vrlField.Name];
                                Cl_SferaOwnField vrlOwnField = new Cl_SferaOwnField()
                                {
                                    Id = vrlField.Id,
                                    Symbol = vrlField.Name,
                                    IsRequired = vrlField.IsRequred,
                                    Value = vrlValue,
                                    ValueChanged = vrpValuesChanged
                                };
                                vrlOwnFields.Add(vrlOwnField);
                            }

                            vrlSferaPosition.OwnFields = new Cl_BaseCollection<I_OwnField>(vrlOwnFields);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("Podany typ dokumentu jest nieobsługiwany.");
                }
            }
        }

        /// <summary>
        /// Maps each document own-field type to its position own-field type, e.g.
        /// FakturaVatSprzedazy to PozycjaFakturyVatSprzedazy and KorektaFakturyVatZakupu to
        /// PozycjaKorektyFakturyVatZakupu.
        /// </summary>
        private E_ExtendedOwnFieldType GetPositionType(E_ExtendedOwnFieldType vrpObjectType)
		{
			E_ExtendedOwnFieldType vrlPositionOwnFieldType;
            switch (vrpObjectType)
            {
				case E_ExtendedOwnFieldType.KorektaKosztowDostawyWartosciowa:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaKorektyKosztowDostawyWartosciowej;
                    break;
                case E_ExtendedOwnFieldType.KorektaKosztowDostawyRoznicowa:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaKorektyKosztowDostawyRoznicowej;
                    break;
                case E_ExtendedOwnFieldType.RachunekUproszczonySprzedazy:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaRachunkuUproszczonegoSprzedazy;
                    break;
				case E_ExtendedOwnFieldType.RachunekUproszczonyZakupu:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaRachunkuUproszczonegoZakupu;
				    break;
				case E_ExtendedOwnFieldType.RozchodWewnetrzny:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaRozchoduWewnetrznego;
				    break;
				case E_ExtendedOwnFieldType.WydanieZewnetrzne:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaWydaniaZewnetrznego;
				    break;
                case E_ExtendedOwnFieldType.WydanieZewnetrzneAutomatyczne:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaWydaniaZewnetrznegoAutomatycznego;
				    break;
				case E_ExtendedOwnFieldType.WydanieZewnetrzneZVat:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaWydaniaZewnetrznegoZVat;
				    break;
				case E_ExtendedOwnFieldType.ZwrotPrzyjecia:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaZwrotuPrzyjecia;
				    break;
				case E_ExtendedOwnFieldType.ZwrotWydania:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaZwrotuWydania;
				    break;
				case E_ExtendedOwnFieldType.ZwrotZeSprzedazyDetalicznej:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaZwrotuZeSprzedazyDetalicznej;
				    break;
				case E_ExtendedOwnFieldType.ZwrotZeSprzedazyDetalicznejDoNieistniejacego:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaZwrotuZeSprzedazyDetalicznejDoNieistniejacego;
				    break;
				case E_ExtendedOwnFieldType.ZamowienieDoDostawcy:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaZamowieniaDoDostawcy;
				    break;
				case E_ExtendedOwnFieldType.ZamowienieOdKlienta:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaZamowieniaOdKlienta;
				    break;
				case E_ExtendedOwnFieldType.PargonOdebranyZKasy:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaParagonuOdebranegoZKasy;
				    break;
				case E_ExtendedOwnFieldType.Paragon:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaParagonu;
				    break;
				case E_ExtendedOwnFieldType.ParagonFiskalny:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaParagonuFiskalnego;
				    break;
				case E_ExtendedOwnFieldType.ParagonImienny:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaParagonuImiennego;
				    break;
				case E_ExtendedOwnFieldType.FakturaVatSprzedazy:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaFakturyVatSprzedazy;
				    break;
				case E_ExtendedOwnFieldType.FakturaVatSprzedazyDetaliczna:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaFakturyVatSprzedazyDetalicznej;
				    break;
				case E_ExtendedOwnFieldType.FakturaVatSprzedazyZaliczkowa:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaFakturyVatSprzedazyZaliczkowej;
				    break;
				case E_ExtendedOwnFieldType.FakturaVatSprzedazyZbiorcza:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaFakturyVatSprzedazyZbiorczej;
				    break;
				case E_ExtendedOwnFieldType.FakturaVatZakupu:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaFakturyVatZakupu;
				    break;
				case E_ExtendedOwnFieldType.FakturaVatZakupuDlaRolnika:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaFakturyVatZakupuDlaRolnika;
				    break;
				case E_ExtendedOwnFieldType.FakturaVatZakupuZbiorcza:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaFakturyVatZakupuZbiorczej;
				    break;
				case E_ExtendedOwnFieldType.PrzesuniecieMiedzymagazynowe:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaPrzesunieciaMiedzymagazynowego;
				    break;
				case E_ExtendedOwnFieldType.PrzychodWewnetrzny:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaPrzychoduWewnetrznego;
				    break;
				case E_ExtendedOwnFieldType.PrzyjecieZewnetrzne:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaPrzyjeciaZewnetrznego;
				    break;
				case E_ExtendedOwnFieldType.PrzyjecieZewnetrzneAutomatyczne:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaPrzyjeciaZewnetrznegoAutomatycznego;
				    break;
				case E_ExtendedOwnFieldType.PrzyjecieZewnetrzneZVat:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaPrzyjeciaZewnetrznegoZVat;
				    break;
				case E_ExtendedOwnFieldType.KorektaFakturyVatSprzedazy:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaKorektyFakturyVatSprzedazy;
				    break;
				case E_ExtendedOwnFieldType.KorektaFakturyVatSprzedazyDoNieistniejacego:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaKorektyFakturyVatSprzedazyDoNieistniejacego;
				    break;
				case E_ExtendedOwnFieldType.KorektaFakturyVatZakupu:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaKorektyFakturyVatZakupu;
				    break;
				case E_ExtendedOwnFieldType.KorektaFakturyVatZakupuDoNieistniejacego:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaKorektyFakturyVatZakupuDoNieistniejacego;
				    break;
				case E_ExtendedOwnFieldType.PrzyjecieWstepne:
                    vrlPositionOwnFieldType = E_ExtendedOwnFieldType.PozycjaPrzyjeciaWstepnego;
				    break;
                default:
                    // Any type not listed returns default(E_ExtendedOwnFieldType), which
                    // GetPositionsOwnFields treats as unsupported.
                    vrlPositionOwnFieldType = default(E_ExtendedOwnFieldType);
                    break;
			}
            return vrlPositionOwnFieldType;
		}

        /// <summary>
        /// Drukuj receives vrpShowUI; the document is neither saved nor recalculated first.
        /// </summary>
        public void PrintDocument(I_Document vrpDocument, bool vrpShowUI = true)
        {
            Cl_SferaDocument vrlSferaDocument = (vrpDocument as Cl_SferaDocument);
            if (vrlSferaDocument != null)
            {
                vrlSferaDocument.InsertDocument.Drukuj(vrpShowUI);
            }
            else
            {
                throw new InvalidOperationException("Dokument musi być typu Cl_SferaDocument");
            }
        }

        /// <summary>
        /// Przelicz runs on the Sfera document only; the positions and own fields held by the
        /// wrapper are not reread afterwards.
        /// </summary>
        public void RecalculateDocument(I_Document vrpDocument)
        {
			Cl_SferaDocument vrlSferaDocument = (vrpDocument as Cl_SferaDocument);
            if (vrlSferaDocument != null)
            {
                vrlSferaDocument.InsertDocument.Przelicz();
            }
            else
            {
                throw new InvalidOperationException("Dokument musi być typu Cl_SferaDocument");
            }
		}
	}
}

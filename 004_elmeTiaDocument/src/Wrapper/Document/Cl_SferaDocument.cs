/*
 * Wraps a Sfera document object and exposes its fields through the I_Document interface,
 * converting the loosely typed values the object returns into .NET types and writing assigned
 * values straight back to it. A static table maps the wrapper's document statuses to Subiekt
 * status codes, and Status reads and writes through that table. Positions and OwnFields start
 * empty, and their setters are internal. Dispose releases the positions first, then hands the
 * wrapped object to Cl_Sphere.FreeResources and clears the reference, so no property that reads
 * InsertDocument can be used after disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.SystemInterfaces.Document;
using elmeTia.SystemInterfaces.Collection;
using elmeTia.SystemInterfaces.ObjectField;
using elmeTia.Utilities.Sphere;
using InsERT;

namespace elmeTia.Document.Wrapper.Document
{
    /// <summary>
    /// Dokument oparty na obiekcie dokumentu Sfery InsERT
    /// </summary>
    internal class Cl_SferaDocument : I_Document, IDisposable
    {
        /// <summary>Statusy dokumentu</summary>
        private static readonly Dictionary<E_DocumentStatus, SubiektDokumentStatusEnum> vrsStatusConnector;
    
        /// <summary>Pola niestandardowe obiektu</summary>
        private I_ObjectField vrcObjectField;

        //--------------------------------------------------------------------//

        /// <summary>
        /// Konstruktor statyczny
        /// </summary>
        static Cl_SferaDocument()
        {
            // Each Subiekt status may appear only once as a value, because the Status getter finds
            // its entry with Single on the value.
            vrsStatusConnector = new Dictionary<E_DocumentStatus, SubiektDokumentStatusEnum>()
            {
                {E_DocumentStatus.Ordered, SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany },
                {E_DocumentStatus.Delayed, SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony },
                {E_DocumentStatus.Done, SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZrealizowany },
                {E_DocumentStatus.Reserved, SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZarezerwowany },
                {E_DocumentStatus.NoneReserve, SubiektDokumentStatusEnum.gtaSubiektDokumentStatusBezRezerwacji },
                {E_DocumentStatus.WithDraw, SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany }
            };
        }

        //--------------------------------------------------------------------//

        /// <summary>
        /// Domyślny konstruktor
        /// </summary>
        /// <param name="vrpInsertDocument">Dokument InsERTU</param>
        public Cl_SferaDocument(SuDokument vrpInsertDocument)
        {
            //System przypisuje sobie dokument InsERTU
            InsertDocument = vrpInsertDocument;

            //utworzenie listy pozycji
            Positions   = new List<I_DocumentPosition>();

            //utworzenie kolekcji pól niestandardowych
            OwnFields   = new Cl_BaseCollection<elmeTia.SystemInterfaces.OwnField.I_OwnField>();
        }

        #region Główne

        /// <summary>Obiekt dokument insERT'a</summary>
        internal SuDokument InsertDocument { get; private set; }

        /// <summary>Data wystawienia</summary>
        public DateTime IssueDate
        {
            get { return Convert.ToDateTime(InsertDocument.DataWystawienia); }
            set { InsertDocument.DataWystawienia = value; }
        }

        /// <summary>Identyfikator kategorii dokumentu</summary>
        public int CategoryId
        {
            get { return Convert.ToInt32(InsertDocument.KategoriaId); }
            set
            {
                // Zero or a negative id stores DBNull, which leaves the document without a
                // category instead of storing an invalid id.
                if (value > 0)  InsertDocument.KategoriaId = value;
                else            InsertDocument.KategoriaId = DBNull.Value;
            }
        }

        /// <summary>Wystawił</summary>
        public string PersonIssuedName
        {
            // Convert.ToString turns a null value into an empty string instead of throwing.
            get { return Convert.ToString(InsertDocument.Wystawil); }
            set { InsertDocument.Wystawil = value; }
        }

        /// <summary>Uwagi w stopie dokumentu</summary>
        public string Remarks
        {
            get { return Convert.ToString(InsertDocument.Uwagi); }
            set { InsertDocument.Uwagi = value; }
        }

        /// <summary>Pozycje dokumentu</summary>
        public IEnumerable<I_DocumentPosition> Positions { get; internal set; }

        /// <summary>Identyfikator kontrahenta dokumentu</summary>
        public int CustomerId
        {
            get { return Convert.ToInt32(InsertDocument.KontrahentId); }
            set { InsertDocument.KontrahentId = value; }
        }

        /// <summary>Identyfikator odbiorcy dokumentu</summary>
        public int RecipientId
        {
            get { return Convert.ToInt32(InsertDocument.OdbiorcaId); }
            set { InsertDocument.OdbiorcaId = value; }
        }

        /// <summary>Typ dokumentu</summary>
        public E_DocumentType DocumentType { get; internal set; }

        /// <summary>
        /// Zwalnia zasoby
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after a full dispose keeps the finalizer from calling
            // Dispose(false) later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zwalnia zasoby
        /// </summary>
        /// <param name="vrpDisposing">Czy zwalniane</param>
        protected void Dispose(bool vrpDisposing)
        {
            //z destruktora nie są ruszane pozycje ani obiekt Sfery, zwalniają je ich własne finalizatory
            if (!vrpDisposing) return;

            //zwalaniane są pozycje
            foreach (I_DocumentPosition vrlDocumentPosition in Positions)
                vrlDocumentPosition.Dispose();

            //zwalniany jest obiekt wewnętrzny
            if (InsertDocument != null)
            {
                // The null check, together with clearing the reference afterwards, keeps a second
                // Dispose call from freeing the Sfera object again.
                Cl_Sphere.FreeResources(InsertDocument);
                InsertDocument = null;
            }
        }

        /// <summary>
        /// Destruktor
        /// </summary>
        ~Cl_SferaDocument()
        {
            Dispose(false);
        }

        #endregion //Główne

        #region Metody

        /// <summary>
        /// Identyfikator dokumentu
        /// </summary>
        public int Id
        {
            get
            {
                // The conversion runs inside try so that a missing or unconvertible identifier
                // reads as zero instead of raising an exception.
                try
                {
                    return Convert.ToInt32(InsertDocument.Identyfikator);
                }
                //w razie wystąpienia wyjątku zwracamy zero
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>Status dokumentu</summary>
        public E_DocumentStatus Status
        {
            get
            {
                // Finds the status by comparing integer codes. For example, if the Sfera object
                // reports the code of gtaSubiektDokumentStatusOdlozony, the getter returns
                // Delayed. A code with no entry in the table makes Single throw
                // InvalidOperationException.
                return vrsStatusConnector
                    .Single(vrlSphereStatus => (int)vrlSphereStatus.Value == Convert.ToInt32(InsertDocument.StatusDokumentu)).Key;
            }
            // The dictionary indexer throws KeyNotFoundException for any E_DocumentStatus value
            // that has no entry in vrsStatusConnector.
            set { InsertDocument.StatusDokumentu = (int)vrsStatusConnector[value]; }
        }

        /// <summary>Tablica dokumentów źródłowych</summary>
        public int[] SourceDocuments
        {
            // Returns the source document ids exactly as the Sfera object provides them, with no
            // conversion.
            get { return InsertDocument.DokumentyZrodlowe; }
        }

        /// <summary>
        /// Termin realizacji
        /// </summary>
        public DateTime DueDate
        {
            get { return Convert.ToDateTime(InsertDocument.TerminRealizacji); }
            set { InsertDocument.TerminRealizacji = value; }
        }

        /// <summary>Kolekcja pól niestandardowych</summary>
        public Cl_BaseCollection<elmeTia.SystemInterfaces.OwnField.I_OwnField> OwnFields { get; internal set; }

        /// <summary>Identyfikator magazynu</summary>
        public int WarehouseId
        {
            get { return Convert.ToInt32(InsertDocument.MagazynNadawczyId); }
        }

        /// <summary>Numer dokumentu</summary>
        public string FullNumber
        {
            // Unlike the other getters, this calls ToString directly, so it needs the Sfera object
            // to hold a non-null value.
            get { return InsertDocument.NumerPelny.ToString(); }
        }

        /// <summary>Numer dokumentu oryginalny</summary>
        public string OriginalNumber
        {
            get { return Convert.ToString(InsertDocument.NumerOryginalny); }
            set { InsertDocument.NumerOryginalny = value; }
        }

        /// <summary>Symbol waluty</summary>
        public string CurrencySymbol
        {
            get { return Convert.ToString(InsertDocument.WalutaSymbol); }
            set { InsertDocument.WalutaSymbol = value; }
        }

        /// <summary>
        /// Pole obiektu dokumentu
        /// </summary>
        public I_ObjectField DocumentField
        {
            // Builds the field accessor over the wrapped Sfera object on first access, then
            // returns that same cached instance every time after.
            get
            {
                if (ReferenceEquals(vrcObjectField, null))
                    vrcObjectField = new Cl_ObjectFields<SuDokument>(InsertDocument);

                return vrcObjectField;
            }
        }

        /// <summary>
        /// Magazyn nadawczy
        /// </summary>
        public int SourceWarehouseId
        {
            // Only an InternalIssue document has sending and receiving warehouses here; reading or
            // writing this for any other type throws ArgumentException.
            get
            {
                if (DocumentType == E_DocumentType.InternalIssue)
                    return Convert.ToInt32(InsertDocument.MagazynNadawczyId);
                else
                    throw new ArgumentException("Pole jest niedostępne dla tego typu dokumentu.");
            }
            set
            {
                if (DocumentType == E_DocumentType.InternalIssue)
                    InsertDocument.MagazynNadawczyId = value;
                else
                    throw new ArgumentException("Pole jest niedostępne dla tego typu dokumentu.");
            }
        }

        /// <summary>
        /// Magazyn odbiorczy
        /// </summary>
        public int DestinationWarehouseId
        {
            // Follows the same InternalIssue rule as SourceWarehouseId, but reads and writes the
            // receiving warehouse field.
            get
            {
                if (DocumentType == E_DocumentType.InternalIssue)
                    return Convert.ToInt32(InsertDocument.MagazynOdbiorczyId);
                else
                    throw new ArgumentException("Pole jest niedostępne dla tego typu dokumentu.");
            }
            set
            {
                if (DocumentType == E_DocumentType.InternalIssue)
                    InsertDocument.MagazynOdbiorczyId = value;
                else
                    throw new ArgumentException("Pole jest niedostępne dla tego typu dokumentu.");
            }
        }

        /// <summary>
        /// Auto przeliczanie
        /// </summary>
        public bool AutoRecalculation
        {
            // Passes the value straight to the Sfera object's AutoPrzeliczanie flag, with no
            // conversion.
            get { return InsertDocument.AutoPrzeliczanie; }
            set { InsertDocument.AutoPrzeliczanie = value; }
        }

        #endregion //Metody
    }
}

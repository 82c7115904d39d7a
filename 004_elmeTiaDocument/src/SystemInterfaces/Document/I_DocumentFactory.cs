/*
 * Covers a document's whole lifecycle: creation by kind, loading, showing, adding and removing
 * positions, basing one document on another, saving, simulated saving, deleting, printing and
 * recalculating. Most Create methods take an optional warehouse id that defaults to 0. The
 * transfer order instead needs both a source and a destination warehouse, and the definable
 * document needs a definition id and a warehouse id.
 */
namespace elmeTia.SystemInterfaces.Document
{
    /// <summary>
    /// Fabryka dokumentów ERP.
    /// </summary>
    public interface I_DocumentFactory
    {
        I_Document CreateSalesOrder(int vrpWarehouseId = 0);

        I_Document CreatePucharseOrder(int vrpWarehouseId = 0);

        I_Document CreateWarehouseShipment(int vrpWarehouseId = 0);

        I_Document CreateSalesInvoice(int vrpWarehouseId = 0);

        I_Document CreateBillOfSale(int vrpWarehouseId = 0);

        I_Document CreateNamedBillOfSale(int vrpWarehouseId = 0);

        I_Document CreateWarehouseReceipt(int vrpWarehouseId = 0);

        I_Document CreateReceiveNote(int vrpWarehouseId = 0);

        I_Document CreateTransferOrder(int vrpSourceWarehouseId, int vrpDestinationWarehouseId);

        I_Document CreateDefinableDocument(int vrpDefinableDocumentId, int vrpWarehouseId);

        /// <summary>
        /// Loads either by id or from an untyped object.
        /// </summary>
        I_Document LoadDocument(int vrpDocumentId);

        I_Document LoadDocument(object vrpDocument);

        /// <summary>
        /// vrpShowOnly defaults to true when omitted, in both overloads.
        /// </summary>
        void ShowDocument(int vrpDocumentId, bool vrpShowOnly = true);

        void ShowDocument(I_Document vrpDocument, bool vrpShowOnly = true);

        /// <summary>
        /// The position is chosen by system product id, and the returned position is IDisposable.
        /// </summary>
        I_DocumentPosition AddPositionToDocument(I_Document vrpDocument, int vrpSystemProductId);

        void RemovePositionFromDocument(I_Document vrpDocument, I_DocumentPosition vrpPosition);

        /// <summary>
        /// The base document is given by id, while the child is already an I_Document.
        /// </summary>
        void BasedOnAnotherDocument(I_Document vrpChildDocument, int vrpBaseDocumentId);

        void SaveDocument(I_Document vrpDocument);

        void SimulationSaveDocument(I_Document vrpDocument);

        void DeleteDocument(I_Document vrpDocument);

        /// <summary>
        /// vrpShowUI defaults to true when omitted.
        /// </summary>
        void PrintDocument(I_Document vrpDocument, bool vrpShowUI = true);

        void RecalculateDocument(I_Document vrpDocument);
    }
}

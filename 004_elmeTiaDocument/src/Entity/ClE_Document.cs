/*
 * Carries one document row: ids, numbers, decimal amounts, the currency and notes, Issued and
 * Received as strings, and Date as a DateTime. The four object references sit beside the plain ids
 * they relate to.
 */
using System;
using elmeTia.Customer.Entity;

namespace elmeTia.Document.Entity
{
    /// <summary>
    /// Dokument z listy sp_doc_DocumentList; Payer, Recipient, Client i Warehouse wypełnia ClM_Document.
    /// </summary>
    public class ClE_Document
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public int Subtype { get; set; }
        public int WarehouseId { get; set; }
        public int Number { get; set; }
        public string FullNumber { get; set; }
        public int RelatedDocumentId { get; set; }
        public string RelatedDocumentFullNumber { get; set; }
        public int PayerId { get; set; }
        public int RecipientId { get; set; }
        public string Issued { get; set; }
        public string Received { get; set; }
        public decimal WarehouseValue { get; set; }
        public decimal NetValue { get; set; }
        public decimal VATValue { get; set; }
        public decimal GrossValue { get; set; }
        public string Currency { get; set; }
        public string Notes { get; set; }
        public string Title { get; set; }
        public int Status { get; set; }
        public int AddressHistoryId { get; set; }
        public string City { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// These stay null until set, and nothing in this class keeps them in step with PayerId,
        /// RecipientId, AddressHistoryId or WarehouseId.
        /// </summary>
        public ClE_Customer Payer { get; set; }
        public ClE_Customer Recipient { get; set; }
        public ClE_AddresHistory Client { get; set; }
        public elmeTia.Warehouse.Entity.ClE_Warehouse Warehouse { get; set; }
    }
}

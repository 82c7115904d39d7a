/*
 * Exposes one document for reading and editing: dates, category, issuer, remarks, parties,
 * currency, warehouses and own fields. Id, Positions, DocumentType, SourceDocuments, WarehouseId,
 * FullNumber, OwnFields and DocumentField are get-only, so callers cannot replace them through
 * this interface. Documents are passed to I_DocumentFactory methods to be saved, printed or
 * recalculated.
 */
using System;
using System.Collections.Generic;
using elmeTia.SystemInterfaces.Collection;
using elmeTia.SystemInterfaces.ObjectField;
using elmeTia.SystemInterfaces.OwnField;

namespace elmeTia.SystemInterfaces.Document
{
    /// <summary>
    /// Dokument ERP.
    /// </summary>
    public interface I_Document
    {
        int Id { get; }

        DateTime IssueDate { get; set; }

        int CategoryId { get; set; }

        string PersonIssuedName { get; set; }

        string Remarks { get; set; }

        /// <summary>
        /// Positions are I_DocumentPosition, which is IDisposable.
        /// </summary>
        IEnumerable<I_DocumentPosition> Positions { get; }

        int CustomerId { get; set; }

        int RecipientId { get; set; }

        E_DocumentType DocumentType { get; }

        E_DocumentStatus Status { get; set; }

        int[] SourceDocuments { get; }

        DateTime DueDate { get; set; }

        /// <summary>
        /// OwnFields is a Cl_BaseCollection, a List, and each I_OwnField's Value can be set.
        /// </summary>
        Cl_BaseCollection<I_OwnField> OwnFields { get; }

        int WarehouseId { get; }

        string FullNumber { get; }

        string OriginalNumber { get; set; }

        string CurrencySymbol { get; set; }

        I_ObjectField DocumentField { get; }

        int SourceWarehouseId { get; set; }

        int DestinationWarehouseId { get; set; }

        bool AutoRecalculation { get; set; }
    }
}

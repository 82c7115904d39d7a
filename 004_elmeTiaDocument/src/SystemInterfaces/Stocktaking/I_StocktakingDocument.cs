/*
 * Exposes a stocktaking document. Dates, issuer and remarks are settable, while id, warehouse,
 * number, status, type and positions are get-only. Status is Stocktaking or Finish, and Type has
 * only Partial.
 */
using System;
using System.Collections.Generic;
using elmeTia.SystemInterfaces.ObjectField;

namespace elmeTia.SystemInterfaces.Stocktaking
{
    /// <summary>
    /// Dokument inwentaryzacji.
    /// </summary>
    public interface I_StocktakingDocument
    {
        I_ObjectField StocktakingField { get; }

        int Id { get; }

        DateTime IssueDate { get; set; }

        string PersonIssuedName { get; set; }

        DateTime WarehouseDate { get; set; }

        string Remarks { get; set; }

        int WarehouseId { get; }

        string FullNumber { get; }

        E_StocktakingDocumentStatus Status { get; }

        E_StocktakingDocumentType Type { get; }

        IEnumerable<I_StocktakingDocumentPosition> Positions { get; }
    }
}

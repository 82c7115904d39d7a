/*
 * One stocktaking line. Product, unit, number and QuantityByComputer are get-only, while
 * QuantityOnWarehouse and Price are settable. It is IDisposable.
 */
using System;
using elmeTia.SystemInterfaces.ObjectField;

namespace elmeTia.SystemInterfaces.Stocktaking
{
    /// <summary>
    /// Pozycja inwentaryzacji.
    /// </summary>
    public interface I_StocktakingDocumentPosition : IDisposable
    {
        I_ObjectField StocktakingPositionField { get; }

        int Id { get; }

        int SystemProductId { get; }

        string UoM { get; }

        int No { get; }

        decimal QuantityByComputer { get; }

        decimal QuantityOnWarehouse { get; set; }

        decimal Price { get; set; }
    }
}

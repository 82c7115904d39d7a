/*
 * Exposes an offer's positions and its object fields, both get-only.
 */
using System.Collections.Generic;
using elmeTia.SystemInterfaces.Document;
using elmeTia.SystemInterfaces.ObjectField;

namespace elmeTia.SystemInterfaces.SalesChance
{
    /// <summary>
    /// Oferta szansy sprzedaży.
    /// </summary>
    public interface I_Offer
    {
        IEnumerable<I_DocumentPosition> Positions { get; }

        I_ObjectField OfferField { get; }
    }
}

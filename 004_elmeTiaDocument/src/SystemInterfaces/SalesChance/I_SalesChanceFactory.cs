/*
 * Creates, loads (by id or from an object) and saves sales chances. It also adds positions by
 * system product id and removes them. Positions use the same disposable I_DocumentPosition type as
 * documents.
 */
using elmeTia.SystemInterfaces.Document;

namespace elmeTia.SystemInterfaces.SalesChance
{
    /// <summary>
    /// Fabryka szans sprzedaży.
    /// </summary>
    public interface I_SalesChanceFactory
    {
        I_SalesChance CreateSalesChance();

        I_SalesChance LoadSalesChance(int vrpSalesChanceId);

        I_SalesChance LoadSalesChance(object vrpSalesChance);

        void SaveSalesChance(I_SalesChance vrpSalesChance);

        I_DocumentPosition AddPositionToSalesChance(I_SalesChance vrpSalesChance, int vrpSystemProductId);

        void RemovePositionFromSalesChance(I_SalesChance vrpSalesChance, I_DocumentPosition vrpPosition);
    }
}

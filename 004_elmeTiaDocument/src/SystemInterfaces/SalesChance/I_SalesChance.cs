/*
 * Exposes a sales chance: get-only Id, Offer and field object, plus settable ScenarioId and
 * StageId.
 */
using elmeTia.SystemInterfaces.ObjectField;

namespace elmeTia.SystemInterfaces.SalesChance
{
    /// <summary>
    /// Szansa sprzedaży.
    /// </summary>
    public interface I_SalesChance
    {
        int Id { get; }

        I_Offer Offer { get; }

        int ScenarioId { get; set; }

        int StageId { get; set; }

        I_ObjectField SalesChanceField { get; }
    }
}

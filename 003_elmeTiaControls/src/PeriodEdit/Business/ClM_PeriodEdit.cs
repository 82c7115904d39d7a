/*
 * Supplies the period kinds offered by the plain period editor as a new list on every call. Name
 * and Description hold the same Polish label. The Ids go from 1 to 9 and then 11, with no 10.
 * CalculatePeriod takes a period type as an int and compares it with E_PeriodType values cast to
 * int, so these Ids must stay in step with that enum.
 */
using elmeTia.Controls.PeriodEdit.Entity;
using System.Collections.Generic;

namespace elmeTia.Controls.PeriodEdit.Business
{
    static class ClM_PeriodEdit
    {
        #region Metody statyczne

        internal static List<ClE_PeriodType> GetPeriodTypesList()
        {
            List<ClE_PeriodType> vrlResult = new List<ClE_PeriodType>();

            vrlResult.Add(new ClE_PeriodType(1, "Bieżący dzień", "Bieżący dzień"));
            vrlResult.Add(new ClE_PeriodType(2, "Bieżący tydzień", "Bieżący tydzień"));
            vrlResult.Add(new ClE_PeriodType(3, "Bieżący miesiąc", "Bieżący miesiąc"));
            vrlResult.Add(new ClE_PeriodType(4, "Bieżący kwartał", "Bieżący kwartał"));
            vrlResult.Add(new ClE_PeriodType(5, "Bieżący rok", "Bieżący rok"));
            vrlResult.Add(new ClE_PeriodType(6, "Ostatnie 7 dni", "Ostatnie 7 dni"));
            vrlResult.Add(new ClE_PeriodType(7, "Ostatnie 30 dni", "Ostatnie 30 dni"));
            vrlResult.Add(new ClE_PeriodType(8, "Dowolny miesiąc", "Dowolny miesiąc"));
            vrlResult.Add(new ClE_PeriodType(9, "Dowolny okres", "Dowolny okres"));
            vrlResult.Add(new ClE_PeriodType(11, "Bez ograniczeń", "Bez ograniczeń"));

            return vrlResult;
        }

        #endregion
    }
}

/*
 * Builds the fixed list of the twelve calendar months, pairing each month number 1–12 with its
 * Polish name. A new list is created on every call, so a caller may change its copy without
 * affecting anyone else. The month selector uses it as its data source, and the presenters use it
 * to turn a month number into its name for the period description.
 */
using elmeTia.Controls.PeriodEdit.Entity;
using System.Collections.Generic;

namespace elmeTia.Controls.PeriodEdit.Business
{
    static class ClM_MonthSelect
    {
        #region Metody statyczne

        internal static List<ClE_Month> GetMonthsList()
        { 
            List<ClE_Month> vrlResult = new List<ClE_Month>();

            vrlResult.Add(new ClE_Month(1, "Styczeń"));
            vrlResult.Add(new ClE_Month(2, "Luty"));
            vrlResult.Add(new ClE_Month(3, "Marzec"));
            vrlResult.Add(new ClE_Month(4, "Kwiecień"));
            vrlResult.Add(new ClE_Month(5, "Maj"));
            vrlResult.Add(new ClE_Month(6, "Czerwiec"));
            vrlResult.Add(new ClE_Month(7, "Lipiec"));
            vrlResult.Add(new ClE_Month(8, "Sierpień"));
            vrlResult.Add(new ClE_Month(9, "Wrzesień"));
            vrlResult.Add(new ClE_Month(10, "Październik"));
            vrlResult.Add(new ClE_Month(11, "Listopad"));
            vrlResult.Add(new ClE_Month(12, "Grudzień"));

            return vrlResult;
        }

        #endregion
    }
}

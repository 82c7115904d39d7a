using System;
using System.Collections.Generic;
using elmeTia.Controls.PeriodEdit.Entity;

namespace elmeTia.Controls.PeriodEdit.Interface
{
    /// <summary>
    /// Widok kontrolki wyboru okresu przedmiotu rozrachunku: jak I_PeriodEdit, a do tego lista lat
    /// obrotowych.
    /// </summary>
    interface I_PeriodEditAccounting
    {
        List<ClE_PeriodType> PeriodTypeDataSource { set; }

        List<ClE_Accounting> DataSourceAccounting { get; set; }

        string PeriodDescription { set; }

        int PeriodType { get; }

        DateTime PeriodFrom { get; }

        DateTime PeriodTo { get; }

        int Month { get; }

        int Year { get; }

        void SetEditorValues(DateTime vrpPeriodFrom, DateTime vrpPeriodTo);

        void SetEditorValues(DateTime vrpPeriodFrom, DateTime vrpPeriodTo, int vrpMonth, int vrpYear);
    }
}

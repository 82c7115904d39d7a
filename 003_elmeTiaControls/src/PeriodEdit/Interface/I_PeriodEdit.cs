using System;
using System.Collections.Generic;
using elmeTia.Controls.PeriodEdit.Entity;

namespace elmeTia.Controls.PeriodEdit.Interface
{
    /// <summary>
    /// Widok ogólnej kontrolki wyboru okresu: prezenter zapisuje w nim wyliczony zakres i opis.
    /// </summary>
    interface I_PeriodEdit
    {
        List<ClE_PeriodType> PeriodTypeDataSource { set; }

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

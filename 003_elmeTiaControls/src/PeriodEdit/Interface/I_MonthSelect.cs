using System.Collections.Generic;
using elmeTia.Controls.PeriodEdit.Entity;

namespace elmeTia.Controls.PeriodEdit.Interface
{
    /// <summary>
    /// Widok wyboru miesiąca: prezenter podaje listę miesięcy.
    /// </summary>
    interface I_MonthSelect
    {
        List<ClE_Month> MonthDataSource { set; }
    }
}

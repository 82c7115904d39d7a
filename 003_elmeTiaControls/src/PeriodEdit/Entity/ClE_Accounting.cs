/*
 * Holds one financial year's start and end dates as read from a database row.
 */
using System;

namespace elmeTia.Controls.PeriodEdit.Entity
{
    public class ClE_Accounting
    {
        #region Pola i właściwości

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        #endregion
    }
}

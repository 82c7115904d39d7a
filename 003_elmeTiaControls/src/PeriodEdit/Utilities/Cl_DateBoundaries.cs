/*
 * Sentinel bounds that ClP_PeriodEdit compares against to treat a range's start or end as
 * unlimited.
 */
using System;

namespace elmeTia.Controls.PeriodEdit.Utilities
{
    class Cl_DateBoundaries
    {
        #region Pola statyczne

        public static DateTime MinDate = new DateTime(1753, 1, 1);

        public static DateTime MaxDate = new DateTime(9999, 12, 30);

        #endregion
    }
}

/*
 * Date helpers for the period presenters: a Monday-first weekday number, and the bounds of the
 * calendar quarter that holds a given date. Quarters are the fixed blocks starting in months 1, 4,
 * 7 and 10. The start is that quarter's first day and the end is the next quarter's first day,
 * with the time of day dropped.
 */
using System;

namespace elmeTia.Controls.PeriodEdit.Utilities
{
    static class Cl_DateCalculator
    {
        #region Metody statyczne

        /// <summary>
        /// DayOfWeek numbers Sunday as 0, so Sunday is remapped to 7, giving Monday 1 through
        /// Sunday 7.
        /// </summary>
        internal static Int32 CalculateDayOfWeek(DayOfWeek vrpDayOfWeek)
        {
            Int32 vrlResult = 0;

            if(vrpDayOfWeek == DayOfWeek.Sunday)
            {
                vrlResult = 7;
            }
            else
            {
                vrlResult = (Int32)vrpDayOfWeek;
            }

            return vrlResult;
        }

        internal static DateTime CalculateQuarterFrom(DateTime vrpDate)
        {
            DateTime vrlResult;

            if (vrpDate.Month <= 3)
            {
                vrlResult = new DateTime(vrpDate.Year, 1, 1);
            }
            else if (vrpDate.Month > 3 && vrpDate.Month <= 6)
            {
                vrlResult = new DateTime(vrpDate.Year, 4, 1);
            }
            else if (vrpDate.Month > 6 && vrpDate.Month <= 9)
            {
                vrlResult = new DateTime(vrpDate.Year, 7, 1);
            }
            else
            {
                vrlResult = new DateTime(vrpDate.Year, 10, 1);
            }

            return vrlResult;
        }

        /// <summary>
        /// Month 11 of year Y falls into the last branch, so the result is January 1 of Y + 1.
        /// Callers that want an inclusive end subtract a millisecond.
        /// </summary>
        internal static DateTime CalculateQuarterTo(DateTime vrpDate)
        {
            DateTime vrlResult;

            if (vrpDate.Month <= 3)
            {
                vrlResult = new DateTime(vrpDate.Year, 4, 1);
            }
            else if (vrpDate.Month > 3 && vrpDate.Month <= 6)
            {
                vrlResult = new DateTime(vrpDate.Year, 7, 1);
            }
            else if (vrpDate.Month > 6 && vrpDate.Month <= 9)
            {
                vrlResult = new DateTime(vrpDate.Year, 10, 1);
            }
            else
            {
                vrlResult = new DateTime(vrpDate.Year, 1, 1).AddYears(1);
            }

            return vrlResult;
        }

        #endregion
    }
}

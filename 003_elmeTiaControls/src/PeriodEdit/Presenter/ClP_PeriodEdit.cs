/*
 * Presenter for the plain period editor. It fills the view's period-type list and, given a chosen
 * type, computes a start and end DateTime and pushes them into the view through SetEditorValues.
 * Ranges here are inclusive: each end is set one millisecond before the next day or period starts.
 * Preset periods are worked out from DateTime.Today. The any-month and any-period choices open a
 * modal dialog seeded with the view's current values, and write back only if the user confirms a
 * change.
 */
using elmeTia.Controls.PeriodEdit.Business;
using elmeTia.Controls.PeriodEdit.Interface;
using elmeTia.Controls.PeriodEdit.Utilities;
using elmeTia.Controls.PeriodEdit.View;
using System;
using System.Linq;
using System.Windows.Forms;

namespace elmeTia.Controls.PeriodEdit.Presenter
{
    class ClP_PeriodEdit
    {
        #region Zmienne

        private I_PeriodEdit vrcView = null;

        #endregion

        #region Konstruktor

        public ClP_PeriodEdit(I_PeriodEdit vrpView)
        {
            vrcView = vrpView;
        }

        #endregion

        #region Metody publiczne

        public void FillView()
        {
            vrcView.PeriodTypeDataSource = ClM_PeriodEdit.GetPeriodTypesList();
        }

        /// <summary>
        /// Returns false only when a dialog is cancelled or confirmed without a change, so the
        /// caller can tell that nothing was applied. An Id that matches no case leaves the view
        /// untouched and still returns true.
        /// </summary>
        public Boolean CalculatePeriod(Int32 vrpPeriodType)
        {
            Boolean vrlOk = true;

            switch(vrpPeriodType)
            {
                case (int)E_PeriodType.CurrentDay:
                    DateTime vrlDateFrom1 = DateTime.Today.Date;
                    // Midnight plus one day minus 1 ms gives today at 23:59:59.999, the inclusive
                    // end used by every preset here.
                    DateTime vrlDateTo1 = DateTime.Today.Date.AddDays(1).AddMilliseconds(-1);

                    vrcView.SetEditorValues(vrlDateFrom1, vrlDateTo1);
                    break;
                case (int)E_PeriodType.CurrentWeek:
                    // CalculateDayOfWeek numbers Monday 1 to Sunday 7, so the week runs Monday to
                    // Sunday. On a Wednesday (3), the start is today minus 2 days, the Monday. The
                    // end is today plus 7 − 3 + 1 = 5 days, the next Monday's midnight, less 1 ms:
                    // Sunday at 23:59:59.999.
                    DateTime vrlDateFrom2 = DateTime.Today.Date.AddDays(-1*(Cl_DateCalculator.CalculateDayOfWeek(DateTime.Today.DayOfWeek) - 1));
                    DateTime vrlDateTo2 = DateTime.Today.Date.AddDays(7 - Cl_DateCalculator.CalculateDayOfWeek(DateTime.Today.DayOfWeek) + 1).AddMilliseconds(-1);

                    vrcView.SetEditorValues(vrlDateFrom2, vrlDateTo2);
                    break;
                case (int)E_PeriodType.CurrentMonth:
                    DateTime vrlDateFrom3 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    // In December, Month + 1 would be 13, which the DateTime constructor rejects.
                    // So December ends at January 1 of the next year, minus 1 ms.
                    DateTime vrlDateTo3= DateTime.Today.Month == 12 ? new DateTime(DateTime.Today.Year+1, 1, 1).AddMilliseconds(-1) : new DateTime(DateTime.Today.Year, DateTime.Today.Month + 1, 1).AddMilliseconds(-1);

                    vrcView.SetEditorValues(vrlDateFrom3, vrlDateTo3);
                    break;
                case (int)E_PeriodType.CurrentQuarter:
                    DateTime vrlDateFrom4 = Cl_DateCalculator.CalculateQuarterFrom(DateTime.Today);
                    // CalculateQuarterTo returns the first day of the next quarter, so subtracting
                    // 1 ms gives the quarter's last instant.
                    DateTime vrlDateTo4 = Cl_DateCalculator.CalculateQuarterTo(DateTime.Today).AddMilliseconds(-1);

                    vrcView.SetEditorValues(vrlDateFrom4, vrlDateTo4);
                    break;
                case (int)E_PeriodType.CurrentYear:
                    DateTime vrlDateFrom5 = new DateTime(DateTime.Today.Year, 1, 1);
                    DateTime vrlDateTo5 = new DateTime(DateTime.Today.Year + 1, 1, 1).AddMilliseconds(-1);

                    vrcView.SetEditorValues(vrlDateFrom5, vrlDateTo5);
                    break;
                case (int)E_PeriodType.Last7Days:
                    // Going back 6 days, not 7, gives seven days counting today. Last30Days
                    // likewise goes back 29.
                    DateTime vrlDateFrom6 = DateTime.Today.Date.AddDays(-6);
                    DateTime vrlDateTo6 = DateTime.Today.Date.AddDays(1).AddMilliseconds(-1);

                    vrcView.SetEditorValues(vrlDateFrom6, vrlDateTo6);
                    break;
                case (int)E_PeriodType.Last30Days:
                    DateTime vrlDateFrom7 = DateTime.Today.Date.AddDays(-29);
                    DateTime vrlDateTo7 = DateTime.Today.Date.AddDays(1).AddMilliseconds(-1);

                    vrcView.SetEditorValues(vrlDateFrom7, vrlDateTo7);
                    break;
                case (int)E_PeriodType.AnyMonth:
                    Frm_MonthSelect vrlMonthForm = new Frm_MonthSelect();
                    vrlMonthForm.Month = vrcView.Month;
                    vrlMonthForm.Year = vrcView.Year;
                    
                    // The new month is applied only on OK. It is also skipped when the same month
                    // and year are confirmed while the editor already shows the any-month type;
                    // that case returns false, like a cancel.
                    if(vrlMonthForm.ShowDialog() == DialogResult.OK && !(vrlMonthForm.Month == vrcView.Month && vrlMonthForm.Year == vrcView.Year && vrcView.PeriodType == (int)E_PeriodType.AnyMonth))
                    {
                        DateTime vrlDateFrom8 = new DateTime(vrlMonthForm.Year, vrlMonthForm.Month, 1);
                        DateTime vrlDateTo8 = new DateTime(vrlMonthForm.Year, vrlMonthForm.Month, 1);
                        // AddMonths(1) from the 1st gives the next month's 1st whatever the
                        // month's length, so minus 1 ms is the last instant of the chosen month.
                        vrlDateTo8 = vrlDateTo8.AddMonths(1).AddMilliseconds(-1);

                        vrcView.SetEditorValues(vrlDateFrom8, vrlDateTo8, vrlMonthForm.Month, vrlMonthForm.Year);

                        CreateDescription(vrlMonthForm.MonthName, vrlMonthForm.Year);
                    }
                    else
                    {
                        vrlOk = false;
                    }
                    vrlMonthForm.Dispose();
                    break;
                case (int)E_PeriodType.AnyPeriod:
                    Frm_PeriodSelect vrlPeriodForm = new Frm_PeriodSelect();
                    vrlPeriodForm.PeriodFrom = vrcView.PeriodFrom;
                    if(vrcView.PeriodFrom != vrcView.PeriodTo)
                    {
                        vrlPeriodForm.PeriodTo = (vrcView.PeriodTo == Cl_DateBoundaries.MaxDate ? Cl_DateBoundaries.MaxDate : vrcView.PeriodTo);
                    }
                    else
                    {
                        vrlPeriodForm.PeriodTo = vrcView.PeriodTo;
                    }
                    
                    
                    // Applied on OK when either date changed, or when the editor was on another
                    // period type. Re-choosing the same range from a different type therefore
                    // still takes effect.
                    if(vrlPeriodForm.ShowDialog() == DialogResult.OK && ((vrlPeriodForm.PeriodFrom != vrcView.PeriodFrom) || (vrlPeriodForm.PeriodTo != vrcView.PeriodTo) || (vrcView.PeriodType != (int)E_PeriodType.AnyPeriod)))
                    {
                        // The description uses the dialog's dates before the end is stretched to
                        // 23:59:59.999, so it shows whole days.
                        CreateDescription(vrlPeriodForm.PeriodFrom, vrlPeriodForm.PeriodTo);

                        DateTime vrlDateFrom9 = vrlPeriodForm.PeriodFrom;
                        // MaxDate is kept as it is, so an open end still equals the sentinel that
                        // CreateDescription and NoLimit compare against. Any other end becomes
                        // that day's last millisecond.
                        DateTime vrlDateTo9 = (vrlPeriodForm.PeriodTo == Cl_DateBoundaries.MaxDate ? Cl_DateBoundaries.MaxDate : vrlPeriodForm.PeriodTo.AddDays(1).AddMilliseconds(-1));
                        
                        vrcView.SetEditorValues(vrlDateFrom9, vrlDateTo9);
                    }
                    else
                    {
                        vrlOk = false;
                    }
                    vrlPeriodForm.Dispose();
                    break;
                case (int)E_PeriodType.NoLimit:
                    // No description is set in this branch. Given these two bounds,
                    // CreateDescription would produce the no-limit text.
                    vrcView.SetEditorValues(Cl_DateBoundaries.MinDate, Cl_DateBoundaries.MaxDate);
                    break;
            }

            return vrlOk;
        }

        /// <summary>
        /// A bound equal to its Cl_DateBoundaries sentinel counts as open. Both open gives the
        /// no-limit text, and one open gives a from or to phrase. Otherwise both dates appear in
        /// the current culture's short date format.
        /// </summary>
        public void CreateDescription(DateTime vrpDateFrom, DateTime vrpDateTo)
        {
            if (vrpDateFrom == Cl_DateBoundaries.MinDate && vrpDateTo == Cl_DateBoundaries.MaxDate)
            {
                vrcView.PeriodDescription = "Bez ograniczeń";
            }
            else if (vrpDateFrom == Cl_DateBoundaries.MinDate)
            {
                vrcView.PeriodDescription = "Do " + vrpDateTo.ToShortDateString();
            }
            else if (vrpDateTo == Cl_DateBoundaries.MaxDate)
            {
                vrcView.PeriodDescription = "Od " + vrpDateFrom.ToShortDateString();
            }
            else 
            {
                vrcView.PeriodDescription = "Od " + vrpDateFrom.ToShortDateString() + " do " + vrpDateTo.ToShortDateString();
            }
        }

        public void CreateDescription(String vrpMonth, Int32 vrpYear)
        {
            vrcView.PeriodDescription = vrpMonth + " " + vrpYear.ToString();
        }

        public void CreateDescription(Int32 vrpMonth, Int32 vrpYear)
        {
            // First throws InvalidOperationException when the month is outside 1–12, because
            // GetMonthsList has no matching entry.
            vrcView.PeriodDescription = ClM_MonthSelect.GetMonthsList().First(x => x.Id == vrpMonth).Name + " " + vrpYear.ToString();
        }

        #endregion
    }
}

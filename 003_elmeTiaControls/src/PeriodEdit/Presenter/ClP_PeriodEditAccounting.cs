/*
 * Presenter for the accounting period editor. It follows the plain editor's flow, filling the
 * period-type list and turning a chosen type into dates set on the view, and adds a
 * current-financial-year choice read from the database. Ranges here are half-open: every end is
 * the midnight that follows the last included day. Dialogs are applied on any OK, even when
 * nothing changed, and no sentinel bounds are used, so descriptions always name both dates.
 */
using elmeTia.Controls.PeriodEdit.Business;
using elmeTia.Controls.PeriodEdit.Interface;
using elmeTia.Controls.PeriodEdit.Utilities;
using elmeTia.Controls.PeriodEdit.View;
using System;
using System.Linq;
using System.Windows.Forms;
using elmeTia.Utilities;

namespace elmeTia.Controls.PeriodEdit.Presenter
{
    class ClP_PeriodEditAccounting
    {
        #region Zmienne

        private I_PeriodEditAccounting vrcView = null;

        #endregion

        #region Konstruktor

        public ClP_PeriodEditAccounting(I_PeriodEditAccounting vrpView)
        {
            vrcView = vrpView;
        }

        #endregion

        #region Metody publiczne

        public void FillView()
        {
            vrcView.PeriodTypeDataSource = ClM_PeriodEditAccounting.GetPeriodTypesList();
        }

        /// <summary>
        /// Returns false only when a dialog is cancelled. An unknown Id changes nothing and returns
        /// true.
        /// </summary>
        public bool CalculatePeriod(int vrpPeriodType)
        {
            Boolean vrlOk = true;

            switch (vrpPeriodType)
            {
                case (int)E_PeriodType.CurrentDay:
                    DateTime vrlDateFrom1 = DateTime.Today.Date;
                    // Today's range runs from today's midnight to tomorrow's midnight, the
                    // exclusive end that every preset here uses.
                    DateTime vrlDateTo1 = DateTime.Today.Date.AddDays(1);

                    vrcView.SetEditorValues(vrlDateFrom1, vrlDateTo1);
                    break;
                case (int)E_PeriodType.CurrentWeek:
                    DateTime vrlDateFrom2 = DateTime.Today.Date.AddDays( -1 * (Cl_DateCalculator.CalculateDayOfWeek(DateTime.Today.DayOfWeek) - 1));
                    // On a Sunday (7), the start is today minus 6 days, the Monday. The end is
                    // today plus 7 − 7 + 1 = 1 day, the next Monday's midnight.
                    DateTime vrlDateTo2 = DateTime.Today.Date.AddDays(7 - Cl_DateCalculator.CalculateDayOfWeek(DateTime.Today.DayOfWeek) + 1);

                    vrcView.SetEditorValues(vrlDateFrom2, vrlDateTo2);
                    break;
                case (int)E_PeriodType.CurrentMonth:
                    DateTime vrlDateFrom3 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    DateTime vrlDateTo3= DateTime.Today.Month == 12 ? new DateTime(DateTime.Today.Year+1, 1, 1) : new DateTime(DateTime.Today.Year, DateTime.Today.Month + 1, 1);

                    vrcView.SetEditorValues(vrlDateFrom3, vrlDateTo3);
                    break;
                case (int)E_PeriodType.CurrentQuarter:
                    DateTime vrlDateFrom4 = Cl_DateCalculator.CalculateQuarterFrom(DateTime.Today);
                    // CalculateQuarterTo already returns the next quarter's first day, which
                    // serves as the exclusive end as it stands.
                    DateTime vrlDateTo4 = Cl_DateCalculator.CalculateQuarterTo(DateTime.Today);

                    vrcView.SetEditorValues(vrlDateFrom4, vrlDateTo4);
                    break;
                case (int)E_PeriodType.CurrentYear:
                    DateTime vrlDateFrom5 = new DateTime(DateTime.Today.Year, 1, 1);
                    DateTime vrlDateTo5 = new DateTime(DateTime.Today.Year+1, 1, 1);

                    vrcView.SetEditorValues(vrlDateFrom5, vrlDateTo5);
                    break;
                case (int)E_PeriodType.Last7Days:
                    DateTime vrlDateFrom6 = DateTime.Today.Date.AddDays(-6);
                    DateTime vrlDateTo6 = DateTime.Today.Date.AddDays(1);

                    vrcView.SetEditorValues(vrlDateFrom6, vrlDateTo6);
                    break;
                case (int)E_PeriodType.Last30Days:
                    DateTime vrlDateFrom7 = DateTime.Today.Date.AddDays(-29);
                    DateTime vrlDateTo7 = DateTime.Today.Date.AddDays(1);

                    vrcView.SetEditorValues(vrlDateFrom7, vrlDateTo7);
                    break;
                case (int)E_PeriodType.AnyMonth:
                    Frm_MonthSelect vrlMonthForm = new Frm_MonthSelect();
                    vrlMonthForm.Month = vrcView.Month;
                    vrlMonthForm.Year = vrcView.Year;
                    // Unlike the plain editor, confirming the same month again still reapplies it
                    // and returns true.
                    if(vrlMonthForm.ShowDialog() == DialogResult.OK)
                    {
                        DateTime vrlDateFrom8 = new DateTime(vrlMonthForm.Year, vrlMonthForm.Month, 1);
		                DateTime vrlDateTo8 = new DateTime(vrlMonthForm.Year, vrlMonthForm.Month, 1);
                        vrlDateTo8 = vrlDateTo8.AddMonths(1);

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
                    // The view holds an exclusive end, so one day is taken off to show the dialog
                    // the last included day; that day is added back on OK. A view ending at the
                    // midnight after day D opens the dialog at D and, if kept, returns to D plus
                    // one.
                    vrlPeriodForm.PeriodTo = vrcView.PeriodTo.AddDays(-1);
                    
                    if(vrlPeriodForm.ShowDialog() == DialogResult.OK)
                    {
                        // Described from the dialog's inclusive dates, so the text names the last
                        // day chosen rather than the exclusive end.
                        CreateDescription(vrlPeriodForm.PeriodFrom, vrlPeriodForm.PeriodTo);

                        DateTime vrlDateFrom9 = vrlPeriodForm.PeriodFrom;
                        DateTime vrlDateTo9 = vrlPeriodForm.PeriodTo.AddDays(1);

                        vrcView.SetEditorValues(vrlDateFrom9, vrlDateTo9);
                    }
                    else
                    { 
                        vrlOk = false;
                    }
                    vrlPeriodForm.Dispose();
                    break;
                case (int)E_PeriodType.CurrentFinancialYear:
                    // Must run first: it refills DataSourceAccounting from the database, and the
                    // lines below read that list's first entry.
                    this.LoadAccountingData();

                    // Only the first row returned is used. Rebuilding from Year, Month and Day
                    // drops any time of day. The stored DateTo is the year's last day, so one day
                    // is added for the exclusive end the view holds.
                    DateTime vrlDateFrom10 = new DateTime(vrcView.DataSourceAccounting[0].DateFrom.Year, vrcView.DataSourceAccounting[0].DateFrom.Month, vrcView.DataSourceAccounting[0].DateFrom.Day);
                    DateTime vrlDateTo10 = new DateTime(vrcView.DataSourceAccounting[0].DateTo.Year, vrcView.DataSourceAccounting[0].DateTo.Month, vrcView.DataSourceAccounting[0].DateTo.Day).AddDays(1);

                    vrcView.SetEditorValues(vrlDateFrom10, vrlDateTo10);

                    break;
            }
            
            return vrlOk;
        }

        /// <summary>
        /// Always names both dates, because this editor has no open bounds.
        /// </summary>
        public void CreateDescription(DateTime vrpDateFrom, DateTime vrpDateTo)
        { 
            vrcView.PeriodDescription = "Od " + vrpDateFrom.ToShortDateString() + " do " + vrpDateTo.ToShortDateString();
        }

        public void CreateDescription(string vrpMonth, int vrpYear)
        {
            vrcView.PeriodDescription = vrpMonth + " " + vrpYear.ToString();
        }

        public void CreateDescription(int vrpMonth, int vrpYear)
        {
            // Throws InvalidOperationException when the month is outside 1–12, as no list entry
            // matches.
            vrcView.PeriodDescription = ClM_MonthSelect.GetMonthsList().First(x => x.Id == vrpMonth).Name + " " + vrpYear.ToString();
        }

        #endregion

        #region Metody wewnętrzne

        /// <summary>
        /// Chooses the GetFinancialYear overload by Cl_Connection.ConnectionType. With a connection
        /// string, a connection is opened and closed per call. Otherwise the shared
        /// Cl_Connection.Connection is used as it stands and must already be open.
        /// </summary>
        private void LoadAccountingData()
        {
            if (Cl_Connection.ConnectionType == E_ConnectionType.ConnectionString)
            {
                vrcView.DataSourceAccounting = ClM_PeriodEditAccounting.GetFinancialYear(Cl_Connection.ConnectionString);
            }
            else
            {
                vrcView.DataSourceAccounting = ClM_PeriodEditAccounting.GetFinancialYear(Cl_Connection.Connection);
            }
        }

        #endregion
    }
}

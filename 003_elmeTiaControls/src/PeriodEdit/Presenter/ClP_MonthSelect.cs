/*
 * Presenter for the month selection view. It keeps the view it was built with, and FillView hands
 * that view a freshly built list of the twelve months as its data source.
 */
using elmeTia.Controls.PeriodEdit.Business;
using elmeTia.Controls.PeriodEdit.Interface;
using elmeTia.Controls.PeriodEdit.View;

namespace elmeTia.Controls.PeriodEdit.Presenter
{
    class ClP_MonthSelect
    {
        #region Zmienne

        private I_MonthSelect vrcView = null;

        #endregion

        #region Konstruktor

        public ClP_MonthSelect(I_MonthSelect vrpView)
        {
            vrcView = vrpView;
        }

        #endregion

        #region Metody publiczne

        public void FillView()
        {
            vrcView.MonthDataSource = ClM_MonthSelect.GetMonthsList();
        }

        #endregion
    }
}

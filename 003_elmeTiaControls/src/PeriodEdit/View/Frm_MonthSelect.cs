/*
 * Lets the user pick a month and a year, reading and writing both through the Month and Year
 * properties. The constructor creates a ClP_MonthSelect presenter with this form as its
 * I_MonthSelect view and calls FillView, which may supply the month list through MonthDataSource.
 * That list is kept in vrcMonths so that MonthName can later turn the selected Id back into a
 * name. The OK button closes the form only when a month is selected, so Month and MonthName are
 * meaningful only after the form returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.PeriodEdit.Entity;
using elmeTia.Controls.PeriodEdit.Interface;
using elmeTia.Controls.PeriodEdit.Presenter;

namespace elmeTia.Controls.PeriodEdit.View
{
    /// <summary>
    /// Okno wyboru miesiąca i roku. Month i Year ustawione przed pokazaniem są wartościami
    /// początkowymi; po OK zwracają wybór.
    /// </summary>
    partial class Frm_MonthSelect : XtraForm, I_MonthSelect
    {
        /// <summary>
        /// The same list that is bound to the lookup, so MonthName can find names by Id.
        /// </summary>
        private List<ClE_Month> vrcMonths;

        public Frm_MonthSelect()
        {
            InitializeComponent();
            // InitializeComponent has to run first so that frlueMonth exists before FillView is
            // called. The presenter object is not kept after this call.
            new ClP_MonthSelect(this).FillView();
        }

        List<ClE_Month> I_MonthSelect.MonthDataSource
        {
            set
            {
                vrcMonths = value;
                frlueMonth.Properties.DataSource = value;
            }
        }

        public int Month
        {
            // Convert.ToInt32 turns a null EditValue into 0, so Month is 0 when nothing is
            // selected.
            get { return Convert.ToInt32(frlueMonth.EditValue); }
            set { frlueMonth.EditValue = value; }
        }

        public int Year
        {
            get { return (int)frnumYear.Value; }
            // Clamps the value into the spin editor's range instead of handing it an out-of-range
            // value. For example, if Minimum were 2000, setting 1995 would store 2000.
            set { frnumYear.Value = Math.Min(Math.Max(value, (int)frnumYear.Minimum), (int)frnumYear.Maximum); }
        }

        /// <summary>
        /// Nazwa wybranego miesiąca, np. "Marzec".
        /// </summary>
        public string MonthName
        {
            // First throws when no month in vrcMonths has the current Id, for example when Month
            // is 0 because nothing is selected.
            get { return vrcMonths.First(x => x.Id == Month).Name; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no month chosen the form stays open and DialogResult stays unset.
            if (frlueMonth.EditValue == null)
            {
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}

/*
 * Shows two optional date editors for the start and end of a period and turns their contents into
 * concrete dates. An empty editor reads back as the matching boundary date. In reverse, a boundary
 * date or anything beyond it clears the editor, so a value that was set comes back out the same
 * way. Only the date part is kept, so a time of day is dropped on the way in and on the way out.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.PeriodEdit.Utilities;

namespace elmeTia.Controls.PeriodEdit.View
{
    /// <summary>
    /// Okno wyboru okresu od - do (ostatni dzień włącznie). Puste pole oznacza okres otwarty z tej
    /// strony: zwracane jest wtedy Cl_DateBoundaries.MinDate albo Cl_DateBoundaries.MaxDate.
    /// </summary>
    partial class Frm_PeriodSelect : XtraForm
    {
        public Frm_PeriodSelect()
        {
            InitializeComponent();
        }

        public DateTime PeriodFrom
        {
            get { return frdtFrom.EditValue == null ? Cl_DateBoundaries.MinDate : frdtFrom.DateTime.Date; }
            // A value at or before MinDate clears the editor, so the getter returns MinDate again.
            set { frdtFrom.EditValue = value.Date <= Cl_DateBoundaries.MinDate ? null : (object)value.Date; }
        }

        public DateTime PeriodTo
        {
            get { return frdtTo.EditValue == null ? Cl_DateBoundaries.MaxDate : frdtTo.DateTime.Date; }
            // A value at or after MaxDate clears the editor. The getter maps that empty field back
            // to MaxDate.
            set { frdtTo.EditValue = value.Date >= Cl_DateBoundaries.MaxDate ? null : (object)value.Date; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // No check compares the two dates, so a start after the end is returned as entered.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}

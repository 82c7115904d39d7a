using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Controls.BaseInstinctLookUp.Interface;
using elmeTia.Controls.BaseInstinctLookUp.Presenter;
using elmeTia.Utilities;

namespace elmeTia.Controls.BaseInstinctLookUp.View
{
    /// <summary>
    /// Search-as-you-type lookup: typed text opens a popup grid with the rows the presenter finds
    /// for it; picking a row sets EditValue to the row's id, and the editor shows the row's display
    /// text. The Ellipsis button opens the presenter's list form. An empty value is no value.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class Cl_BaseInstinctLookUp<T> : PopupContainerEdit, I_BaseInstinctLookUp<T> where T : class
    {
        protected ClP_BaseInstinctLookUp<T> vrcPresenter;
        private readonly GridControl vrcGrid;
        private readonly GridView vrcGridView;
        private T vrcValueObject;

        protected abstract ClP_BaseInstinctLookUp<T> GetPresenter();

        protected Cl_BaseInstinctLookUp()
        {
            // Runs before the derived constructor body: GetPresenter must not rely on its fields.
            vrcPresenter = GetPresenter();
            vrcPresenter.AddColumns();

            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));

            vrcGridView = new GridView();
            vrcGridView.OptionsView.ShowGroupPanel = false;
            vrcGridView.OptionsView.ShowIndicator = false;
            vrcGridView.OptionsBehavior.Editable = false;
            vrcGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            foreach (GridColumn vrlColumn in vrcPresenter.Columns)
                vrcGridView.Columns.Add(vrlColumn);

            vrcGrid = new GridControl();
            vrcGrid.MainView = vrcGridView;
            vrcGrid.Dock = DockStyle.Fill;
            vrcGrid.MouseClick += Grid_MouseClick;

            Properties.PopupControl = new PopupContainerControl();
            Properties.PopupControl.Controls.Add(vrcGrid);
        }

        public void SetCommon(I_Common vrpCommon)
        {
            vrcPresenter.Common = vrpCommon;
        }

        #region I_BaseInstinctLookUp

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<T> PopupDataSource
        {
            set { vrcGrid.DataSource = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public T ValueObject
        {
            set { vrcValueObject = value; }
        }

        #endregion

        /// <summary>Text shown for the current value: the display property of its row.</summary>
        private string ValueText
        {
            get { return vrcValueObject == null ? string.Empty : vrcPresenter.GetDisplayText(vrcValueObject); }
        }

        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            // Text reaches EditValue only from the designer ("") or from typing left without a
            // pick: an empty text is no value, other text is a search, not a value.
            if (e.NewValue is string)
            {
                if (((string)e.NewValue).Length == 0)
                    e.NewValue = null;
                else
                    e.Cancel = true;
            }

            base.OnEditValueChanging(e);

            if (!e.Cancel)
            {
                if (e.NewValue == null || e.NewValue is DBNull)
                    vrcValueObject = null;
                else if (vrcValueObject == null || vrcPresenter.GetId(vrcValueObject) != Convert.ToInt32(e.NewValue))
                    vrcPresenter.LoadValueObject(Convert.ToInt32(e.NewValue));
            }
        }

        protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
        {
            if (e.Value != null && !(e.Value is DBNull))
                e.DisplayText = ValueText;

            base.RaiseCustomDisplayText(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Text other than the value's own is typed by the user: search for it.
            if (Text.Length == 0)
                CancelPopup();
            else if (Text != ValueText)
                ShowPopup();
        }

        public override void ShowPopup()
        {
            vrcPresenter.LoadPopupList(Text == ValueText ? string.Empty : Text);

            if (!IsPopupOpen)
            {
                Properties.PopupControl.Size = new Size(Math.Max(Width, 300), 200);
                base.ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While the popup is open the keys stay in the editor: Up/Down move in the list, Enter
            // picks, Escape closes.
            if (IsPopupOpen)
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    int vrlHandle = vrcGridView.FocusedRowHandle + (e.KeyCode == Keys.Down ? 1 : -1);
                    if (vrcGridView.IsValidRowHandle(vrlHandle))
                        vrcGridView.FocusedRowHandle = vrlHandle;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    T vrlRow = vrcGridView.GetFocusedRow() as T;
                    if (vrlRow != null)
                        PickRow(vrlRow);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    CancelPopup();
                    e.Handled = true;
                }
            }

            if (!e.Handled)
                base.OnKeyDown(e);
        }

        protected override void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnPressButton(buttonInfo);

            if (buttonInfo.Button.Kind == ButtonPredefines.Ellipsis)
            {
                // Cancel on the list form keeps the current value.
                int? vrlId = vrcPresenter.OpenFormList();
                if (vrlId != null)
                    EditValue = vrlId.Value;
            }
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            var vrlHitInfo = vrcGridView.CalcHitInfo(e.Location);
            if (vrlHitInfo.InRow && vrlHitInfo.RowHandle >= 0)
                PickRow((T)vrcGridView.GetRow(vrlHitInfo.RowHandle));
        }

        private void PickRow(T vrpRow)
        {
            vrcValueObject = vrpRow;
            EditValue = vrcPresenter.GetId(vrpRow);
            ClosePopup();
            // Shows the row's text also when the same id is picked again over typed text.
            Refresh();
            Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Properties.PopupControl.Dispose();
            base.Dispose(disposing);
        }
    }
}

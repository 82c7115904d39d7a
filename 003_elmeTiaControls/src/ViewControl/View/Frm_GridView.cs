/*
 * Hosts the preview grid in frmGridPanel and mirrors its options in ten check boxes. The window
 * builds a ClP_View presenter from its constructor arguments. That presenter's InitView passes the
 * preview grid in through the GridControl setter. LoadGridProperties reads the preview view's
 * options back into the check boxes, and ShowColumnCustomizationForm opens the column chooser for
 * the same view. Both return without effect while there is no grid or its main view is not a
 * GridView.
 */
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.ViewControl.Entity;
using elmeTia.Controls.ViewControl.Presenter;

namespace elmeTia.Controls.ViewControl.View
{
    /// <summary>
    /// Okno "Widok" dla widoku GridView: podgląd siatki w panelu, opcje podglądu w polach wyboru
    /// i wybór kolumn podglądu.
    /// </summary>
    internal class Frm_GridView : Frm_View
    {
        /// <summary>
        /// Kept so that CreatePresenter can pass them to ClP_View.
        /// </summary>
        private readonly ClE_View vrcView;
        private readonly byte[] vrcDefaultData;
        private readonly elmeTia.Utilities.I_Common vrcCommon;
        /// <summary>
        /// The docked preview grid; it is null until the presenter assigns one.
        /// </summary>
        private Control vrcGridControl;

        public Frm_GridView(ClE_View vrpView, ISupportXtraSerializer vrpBaseView, byte[] vrpDefaultData, bool vrpCanEditRange, byte[] vrpDataToLoad, elmeTia.Utilities.I_Common vrpCommon)
            : base(vrpView, vrpBaseView, vrpDefaultData, vrpCanEditRange, vrpDataToLoad)
        {
            vrcView = vrpView;
            vrcDefaultData = vrpDefaultData;
            vrcCommon = vrpCommon;
        }

        protected override ClP_BaseForm CreatePresenter()
        {
            return new ClP_View(this, vrcView, vrcDefaultData, vrcCommon);
        }

        /// <summary>
        /// Siatka podglądu; wstawiana do panelu okna.
        /// </summary>
        public override Control GridControl
        {
            get { return vrcGridControl; }
            set
            {
                // The old grid is removed before the swap, so the panel never holds two grids; it
                // is not disposed here.
                if (vrcGridControl != null)
                {
                    frmGridPanel.Controls.Remove(vrcGridControl);
                }
                vrcGridControl = value;
                // Assigning null only clears the panel.
                if (value != null)
                {
                    // Docked to fill, so the preview takes the whole panel.
                    value.Dock = DockStyle.Fill;
                    frmGridPanel.Controls.Add(value);
                }
            }
        }

        private GridView PreviewView
        {
            get
            {
                // The as-casts yield null for any other control or main view type, which is the
                // case the callers below check for.
                DevExpress.XtraGrid.GridControl vrlGrid = vrcGridControl as DevExpress.XtraGrid.GridControl;
                return vrlGrid == null ? null : vrlGrid.MainView as GridView;
            }
        }

        /// <summary>
        /// The boxes use the same pairings as ClP_View's setters, e.g. frbitAutoExpandAllRows reads
        /// AutoExpandAllGroups and frbitCheckColumnsAutoWidth reads ColumnAutoWidth.
        /// </summary>
        protected override void LoadGridProperties()
        {
            GridView vrlView = PreviewView;
            if (vrlView == null)
            {
                return;
            }
            frbitShowGroupPanel.Checked = vrlView.OptionsView.ShowGroupPanel;
            frbitShowGroupedColumns.Checked = vrlView.OptionsView.ShowGroupedColumns;
            frbitAutoExpandAllRows.Checked = vrlView.OptionsBehavior.AutoExpandAllGroups;
            frbitShowAutoFilterRow.Checked = vrlView.OptionsView.ShowAutoFilterRow;
            frbitShowColumnMenu.Checked = vrlView.OptionsMenu.EnableColumnMenu;
            frbitAllowSort.Checked = vrlView.OptionsCustomization.AllowSort;
            frbitAllowColumnMoving.Checked = vrlView.OptionsCustomization.AllowColumnMoving;
            frbitShowFooter.Checked = vrlView.OptionsView.ShowFooter;
            frbitCheckFooterMenu.Checked = vrlView.OptionsMenu.EnableFooterMenu;
            frbitCheckColumnsAutoWidth.Checked = vrlView.OptionsView.ColumnAutoWidth;
        }

        protected override void ShowColumnCustomizationForm()
        {
            GridView vrlView = PreviewView;
            if (vrlView != null)
            {
                // Column changes made in this form change the preview's layout, which
                // RewriteValuesFromControlsToEntity later saves.
                vrlView.ShowCustomization();
            }
        }
    }
}

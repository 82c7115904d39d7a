/*
 * Builds a separate preview grid from the caller's grid view and lets the "View" window change its
 * options one at a time. On save, it writes the preview's layout into the entity as bytes.
 * InitView must run first, because every other member reads vrcPreviewView, which InitView
 * creates. Layouts move as byte arrays through SaveLayout and LoadLayout, which wrap the view's
 * stream serialization in a MemoryStream.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.ViewControl.Entity;
using elmeTia.Controls.ViewControl.Inteface;
using elmeTia.Utilities;

namespace elmeTia.Controls.ViewControl.Presenter
{
    /// <summary>
    /// Prezenter okna "Widok". Buduje siatkę podglądu z widoku wywołującego, przenosi na nią
    /// opcje z okna, a przy zapisie zapisuje jej układ w encji (ClE_View.Data).
    /// </summary>
    class ClP_View : ClP_EntityBaseFormGeneric<ClE_View>
    {
        /// <summary>
        /// The window as I_View; InitView hands it the finished preview grid through its
        /// GridControl property.
        /// </summary>
        private readonly I_View vrcViewForm;
        /// <summary>
        /// Layout bytes for RestoreDefault; when null, RestoreDefault does nothing.
        /// </summary>
        private readonly byte[] vrcDefaultData;
        private readonly I_Common vrcCommon;
        /// <summary>
        /// Both preview fields stay null until InitView runs.
        /// </summary>
        private GridControl vrcPreviewGrid;
        private GridView vrcPreviewView;

        public ClP_View(I_View vrpView, ClE_View vrpEntity, byte[] vrpDefaultData, I_Common vrpCommon)
            : base(vrpView, vrpEntity)
        {
            vrcViewForm = vrpView;
            vrcDefaultData = vrpDefaultData;
            vrcCommon = vrpCommon;
        }

        protected override I_Common GetCommon()
        {
            return vrcCommon;
        }

        /// <summary>
        /// Tworzy siatkę podglądu: kolumny, układ i dane widoku bazowego, a na to zapisany układ
        /// wariantu (jeśli jest).
        /// </summary>
        public void InitView(ISupportXtraSerializer vrpBaseView, byte[] vrpDataToLoad)
        {
            // The preview is a new view and grid, so option changes made in the window affect only
            // the preview, not the caller's view.
            vrcPreviewView = new GridView();
            vrcPreviewGrid = new GridControl();
            vrcPreviewGrid.MainView = vrcPreviewView;

            // Only a GridView base is copied; any other serializer, or null, leaves the preview
            // without columns or rows, shaped only by vrpDataToLoad.
            GridView vrlBaseView = vrpBaseView as GridView;
            if (vrlBaseView != null)
            {
                foreach (GridColumn vrlColumn in vrlBaseView.Columns)
                {
                    // Columns are recreated with the base's Name, FieldName and Caption so that
                    // the layout copied next has matching columns to apply to.
                    vrcPreviewView.Columns.Add(new GridColumn { Name = vrlColumn.Name, FieldName = vrlColumn.FieldName, Caption = vrlColumn.Caption });
                }
                // Copies the base layout by a round trip: the base view is serialized to bytes,
                // then those bytes are restored into the preview.
                LoadLayout(vrcPreviewView, SaveLayout(vrlBaseView));

                // A base view with no grid control gives the preview no rows.
                if (vrlBaseView.GridControl != null)
                {
                    // The preview gets the rows, but not the caller's currency.
                    object vrlSource = vrlBaseView.GridControl.DataSource;
                    // Any other source, such as a list or table, is bound as it is.
                    vrcPreviewGrid.DataSource = vrlSource is BindingSource ? ((BindingSource)vrlSource).List : vrlSource;
                }
            }

            // The saved variant is restored after the base layout, so where both set something,
            // the variant wins.
            if (vrpDataToLoad != null)
            {
                LoadLayout(vrcPreviewView, vrpDataToLoad);
            }

            // In Frm_GridView this setter docks the grid into the window's panel.
            vrcViewForm.GridControl = vrcPreviewGrid;
        }

        public void RestoreDefault()
        {
            // Restores on top of the current layout, so anything the default bytes don't cover
            // keeps its current value.
            if (vrcDefaultData != null)
            {
                LoadLayout(vrcPreviewView, vrcDefaultData);
            }
        }

        /// <summary>
        /// Each setter below writes one preview option and needs InitView first; some names differ
        /// from the option they set, e.g. this one sets EnableFooterMenu.
        /// </summary>
        public void CheckFooterMenu(bool vrpValue)
        {
            vrcPreviewView.OptionsMenu.EnableFooterMenu = vrpValue;
        }

        public void ShowFooter(bool vrpValue)
        {
            vrcPreviewView.OptionsView.ShowFooter = vrpValue;
        }

        public void ShowGroupedColumns(bool vrpValue)
        {
            vrcPreviewView.OptionsView.ShowGroupedColumns = vrpValue;
        }

        public void ShowGroupPanel(bool vrpValue)
        {
            vrcPreviewView.OptionsView.ShowGroupPanel = vrpValue;
        }

        public void ShowColumnMenu(bool vrpValue)
        {
            vrcPreviewView.OptionsMenu.EnableColumnMenu = vrpValue;
        }

        public void AllowSort(bool vrpValue)
        {
            vrcPreviewView.OptionsCustomization.AllowSort = vrpValue;
        }

        public void AutoExpandAllRows(bool vrpValue)
        {
            // Sets AutoExpandAllGroups, not a row option.
            vrcPreviewView.OptionsBehavior.AutoExpandAllGroups = vrpValue;
        }

        public void ShowAutoFilterRow(bool vrpValue)
        {
            vrcPreviewView.OptionsView.ShowAutoFilterRow = vrpValue;
        }

        public void AllowColumnMoving(bool vrpValue)
        {
            vrcPreviewView.OptionsCustomization.AllowColumnMoving = vrpValue;
        }

        /// <summary>
        /// Sets ColumnAutoWidth.
        /// </summary>
        public void CheckColumnsAutoWidth(bool vrpValue)
        {
            vrcPreviewView.OptionsView.ColumnAutoWidth = vrpValue;
        }

        public override void RewriteValuesFromControlsToEntity()
        {
            // The base class copies the other fields first; then the preview's current layout,
            // including options set by the setters above, becomes Entity.Data.
            base.RewriteValuesFromControlsToEntity();
            Entity.Data = SaveLayout(vrcPreviewView);
        }

        /// <summary>
        /// ToArray returns the whole stream content whatever its position, so no rewind is needed
        /// after saving.
        /// </summary>
        internal static byte[] SaveLayout(BaseView vrpView)
        {
            using (MemoryStream vrlStream = new MemoryStream())
            {
                vrpView.SaveLayoutToStream(vrlStream);
                return vrlStream.ToArray();
            }
        }

        /// <summary>
        /// A null vrpData makes the MemoryStream constructor throw, which is why callers in this
        /// file check for null first.
        /// </summary>
        internal static void LoadLayout(BaseView vrpView, byte[] vrpData)
        {
            using (MemoryStream vrlStream = new MemoryStream(vrpData))
            {
                vrpView.RestoreLayoutFromStream(vrlStream);
            }
        }
    }
}

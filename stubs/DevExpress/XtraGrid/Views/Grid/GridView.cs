// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The grid view copies its option groups onto the grid control only while it is the grid's
    /// MainView. Options set without the Set helper are only stored and change nothing on screen,
    /// unlike in DevExpress. These include ShowGroupPanel, ShowAutoFilterRow, ShowFooter,
    /// AutoExpandAllGroups, the menu options, EnableAppearanceFocusedCell and FocusRectStyle.
    /// </summary>
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>The table view: hit-testing, scrolling and the options of the shown grid.</summary>
    public class GridView : ColumnView
    {
        public GridView()
        {
            OptionsView = new GridOptionsView { vrcView = this };
            OptionsSelection = new GridOptionsSelection { vrcView = this };
            OptionsBehavior = new GridOptionsBehavior { vrcView = this };
            OptionsCustomization = new GridOptionsCustomization { vrcView = this };
            OptionsMenu = new GridOptionsMenu { vrcView = this };
            OptionsHint = new GridOptionsHint { vrcView = this };
        }

        public GridView(GridControl ownerGrid) : this()
        {
            GridControl = ownerGrid;
        }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsMenu OptionsMenu { get; private set; }

        public GridOptionsHint OptionsHint { get; private set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        /// <summary>Client area of the view in grid-control coordinates.</summary>
        public Rectangle ViewRect
        {
            get { return GridControl != null ? GridControl.ClientRectangle : Rectangle.Empty; }
        }

        /// <summary>Horizontal scroll position in pixels.</summary>
        public int LeftCoord
        {
            get { return GridControl != null ? GridControl.HorizontalScrollingOffset : 0; }
            set
            {
                if (GridControl != null)
                    GridControl.HorizontalScrollingOffset = System.Math.Max(0, value);
            }
        }

        /// <summary>What lies under a point given in grid-control client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo vrlInfo = new GridHitInfo(pt);
            if (GridControl == null)
                return vrlInfo;
            DataGridView.HitTestInfo vrlTest = GridControl.HitTest(pt.X, pt.Y);
            switch (vrlTest.Type)
            {
                case DataGridViewHitTestType.Cell:
                    vrlInfo.Set(GridHitTest.RowCell, vrlTest.RowIndex, GridControl.ColumnAt(vrlTest.ColumnIndex));
                    break;
                case DataGridViewHitTestType.RowHeader:
                    vrlInfo.Set(GridHitTest.RowIndicator, vrlTest.RowIndex, null);
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    vrlInfo.Set(GridHitTest.Column, GridControl.InvalidRowHandle, GridControl.ColumnAt(vrlTest.ColumnIndex));
                    break;
                default:
                    if (GridControl.ClientRectangle.Contains(pt))
                        vrlInfo.Set(GridHitTest.EmptyRow, GridControl.InvalidRowHandle, null);
                    break;
            }
            return vrlInfo;
        }

        internal override bool CanSort(GridColumn vrpColumn)
        {
            return OptionsCustomization.AllowSort && base.CanSort(vrpColumn);
        }

        internal override void ApplyOptions()
        {
            GridControl vrlGrid = GridControl;
            if (vrlGrid == null || vrlGrid.MainView != this)
                return;
            vrlGrid.MultiSelect = OptionsSelection.MultiSelect;
            vrlGrid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            vrlGrid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            vrlGrid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            vrlGrid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            vrlGrid.RowHeadersVisible = OptionsView.ShowIndicator;
            vrlGrid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            vrlGrid.ShowCellToolTips = OptionsHint.ShowCellHints;
        }

        internal override void OnGridControlChanged()
        {
            base.OnGridControlChanged();
            ApplyOptions();
        }

        /// <summary>Column chooser: a small tool window where a check shows or hides a column.</summary>
        public void ShowCustomization()
        {
            CheckedListBox vrlList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridColumn vrlColumn in Columns)
                vrlList.Items.Add(vrlColumn.GetCaption(), vrlColumn.Visible);
            vrlList.ItemCheck += (s, e) => Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
            Form vrlForm = new Form { Text = "Wybór kolumn", FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent, Size = new Size(200, 260) };
            vrlForm.Controls.Add(vrlList);
            vrlForm.Show(GridControl != null ? GridControl.FindForm() : null);
        }
    }

    public class GridOptionsView : ViewBaseOptions
    {
        private bool vrcColumnAutoWidth = true;
        private bool vrcShowIndicator = true;
        private bool vrcShowColumnHeaders = true;

        public bool ColumnAutoWidth { get { return vrcColumnAutoWidth; } set { Set(ref vrcColumnAutoWidth, value); } }

        public bool ShowIndicator { get { return vrcShowIndicator; } set { Set(ref vrcShowIndicator, value); } }

        public bool ShowColumnHeaders { get { return vrcShowColumnHeaders; } set { Set(ref vrcShowColumnHeaders, value); } }

        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowGroupedColumns { get; set; }

        public bool ShowAutoFilterRow { get; set; }

        public bool ShowFooter { get; set; }
    }

    public class GridOptionsSelection : ViewBaseOptions
    {
        private bool vrcMultiSelect;

        public bool MultiSelect { get { return vrcMultiSelect; } set { Set(ref vrcMultiSelect, value); } }

        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsBehavior : ViewBaseOptions
    {
        private bool vrcEditable = true;
        private bool vrcReadOnly;

        public bool Editable { get { return vrcEditable; } set { Set(ref vrcEditable, value); } }

        public bool ReadOnly { get { return vrcReadOnly; } set { Set(ref vrcReadOnly, value); } }

        public bool AutoExpandAllGroups { get; set; }
    }

    public class GridOptionsCustomization : ViewBaseOptions
    {
        private bool vrcAllowColumnMoving = true;
        private bool vrcAllowColumnResizing = true;

        public bool AllowSort { get; set; } = true;

        public bool AllowColumnMoving { get { return vrcAllowColumnMoving; } set { Set(ref vrcAllowColumnMoving, value); } }

        public bool AllowColumnResizing { get { return vrcAllowColumnResizing; } set { Set(ref vrcAllowColumnResizing, value); } }
    }

    public class GridOptionsMenu : ViewBaseOptions
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;
    }

    public class GridOptionsHint : ViewBaseOptions
    {
        private bool vrcShowCellHints = true;

        public bool ShowCellHints { get { return vrcShowCellHints; } set { Set(ref vrcShowCellHints, value); } }
    }
}

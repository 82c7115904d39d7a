// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>
    /// Grid control on a DataGridView in virtual mode: the main view holds the bound list, the
    /// row order (row handle = shown row index) and the columns; the DataGridView only shows
    /// them, and its mouse and key events reach the view as well.
    /// </summary>
    public class GridControl : DataGridView
    {
        public const int InvalidRowHandle = int.MinValue;

        private readonly ViewCollection vrcViews = new ViewCollection();
        private BaseView vrcMainView;
        private object vrcDataSource;
        private string vrcDataMember = "";
        private bool vrcSyncing;
        private int vrcFocusedHandle = InvalidRowHandle;

        /// <summary>
        /// Unlike the DevExpress GridControl, which is not a DataGridView, this grid is a
        /// DataGridView in virtual mode, so the inherited DataGridView members stay reachable.
        /// DataSource and DataMember are hidden with new, so setting them through a GridControl
        /// reference never reaches the DataGridView's own binding.
        /// </summary>
        public GridControl()
        {
            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
        }

        /// <summary>The bound list (BindingSource, IList, IListSource...).</summary>
        public new object DataSource
        {
            get { return vrcDataSource; }
            set { vrcDataSource = value; ColumnViewOf(MainView)?.OnDataSourceChanged(); }
        }

        public new string DataMember
        {
            get { return vrcDataMember; }
            set { vrcDataMember = value ?? ""; ColumnViewOf(MainView)?.OnDataSourceChanged(); }
        }

        /// <summary>The view shown; a GridView is made when none is set.</summary>
        public BaseView MainView
        {
            get
            {
                if (vrcMainView == null)
                    MainView = new GridView();
                return vrcMainView;
            }
            set
            {
                if (ReferenceEquals(vrcMainView, value))
                    return;
                vrcMainView = value;
                if (value != null)
                {
                    if (!vrcViews.Contains(value))
                        vrcViews.Add(value);
                    value.Attach(this);
                    ColumnViewOf(value)?.OnDataSourceChanged();
                }
            }
        }

        internal bool HasMainView
        {
            get { return vrcMainView != null; }
        }

        /// <summary>
        /// Unlike DevExpress, which can return a focused detail view, this always gives MainView,
        /// and reading it creates a GridView if none is set.
        /// </summary>
        public BaseView FocusedView
        {
            get { return MainView; }
        }

        public ViewCollection ViewCollection
        {
            get { return vrcViews; }
        }

        /// <summary>Reads the bound list again and shows it.</summary>
        public void RefreshDataSource()
        {
            ColumnViewOf(MainView)?.OnDataSourceChanged();
        }

        private static ColumnView ColumnViewOf(BaseView vrpView)
        {
            return vrpView as ColumnView;
        }

        private ColumnView View
        {
            get { return vrcMainView as ColumnView; }
        }

        /// <summary>Makes the shown columns match the view's visible columns, then the rows.</summary>
        internal void SyncColumns()
        {
            ColumnView vrlView = View;
            if (vrlView == null)
                return;
            vrcSyncing = true;
            try
            {
                RowCount = 0;
                Columns.Clear();
                foreach (GridColumn vrlColumn in vrlView.GetVisibleColumns())
                {
                    PropertyDescriptor vrlProperty = vrlView.FindProperty(vrlColumn.FieldName);
                    Type vrlType = vrlProperty != null ? vrlProperty.PropertyType : typeof(object);
                    DataGridViewColumn vrlShown;
                    if (vrlType == typeof(bool) || vrlType == typeof(bool?))
                        vrlShown = new DataGridViewCheckBoxColumn();
                    else if (typeof(Image).IsAssignableFrom(vrlType))
                        vrlShown = new DataGridViewImageColumn();
                    else
                        vrlShown = new DataGridViewTextBoxColumn();
                    vrlShown.Name = string.IsNullOrEmpty(vrlColumn.Name) ? vrlColumn.FieldName : vrlColumn.Name;
                    vrlShown.HeaderText = vrlColumn.GetCaption();
                    vrlShown.ValueType = vrlType;
                    vrlShown.Width = vrlColumn.Width;
                    vrlShown.SortMode = DataGridViewColumnSortMode.Programmatic;
                    vrlShown.ReadOnly = !vrlColumn.OptionsColumn.AllowEdit || vrlColumn.OptionsColumn.ReadOnly
                        || vrlProperty == null || vrlProperty.IsReadOnly;
                    vrlShown.Tag = vrlColumn;
                    Columns.Add(vrlShown);
                    vrlShown.HeaderCell.SortGlyphDirection = vrlColumn.SortOrder;
                }
            }
            finally
            {
                vrcSyncing = false;
            }
            SyncRows();
        }

        /// <summary>Shows the view's rows again (count and values).</summary>
        internal void SyncRows()
        {
            ColumnView vrlView = View;
            if (vrlView == null)
                return;
            vrcSyncing = true;
            try
            {
                RowCount = 0;
                if (Columns.Count > 0)
                    RowCount = vrlView.DataRowCount;
            }
            finally
            {
                vrcSyncing = false;
            }
            Invalidate();
            CheckFocusedRow();
        }

        internal GridColumn ColumnAt(int vrpColumnIndex)
        {
            return vrpColumnIndex >= 0 && vrpColumnIndex < Columns.Count ? Columns[vrpColumnIndex].Tag as GridColumn : null;
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (View != null)
                e.Value = View.GetRowCellValue(e.RowIndex, ColumnAt(e.ColumnIndex));
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            if (View != null)
                View.SetRowCellValue(e.RowIndex, ColumnAt(e.ColumnIndex), e.Value);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            GridColumn vrlColumn = ColumnAt(e.ColumnIndex);
            if (View != null && vrlColumn != null && e.Button == MouseButtons.Left)
                View.OnHeaderClick(vrlColumn);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            GridColumn vrlColumn = e.Column.Tag as GridColumn;
            if (!vrcSyncing && vrlColumn != null)
                vrlColumn.SetWidthFromGrid(e.Column.Width);
        }

        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            if (vrcSyncing)
                return;
            foreach (DataGridViewColumn vrlShown in Columns)
            {
                GridColumn vrlColumn = vrlShown.Tag as GridColumn;
                if (vrlColumn != null)
                    vrlColumn.SetVisibleIndexFromGrid(vrlShown.DisplayIndex);
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!vrcSyncing && View != null)
                View.RaiseSelectionChanged();
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            CheckFocusedRow();
        }

        private void CheckFocusedRow()
        {
            if (vrcSyncing || View == null)
                return;
            // The focused row handle is simply the DataGridView's current row index, or
            // InvalidRowHandle when no cell is current. There are no group rows with negative
            // handles, as there are in DevExpress.
            int vrlHandle = CurrentCell != null ? CurrentCell.RowIndex : InvalidRowHandle;
            if (vrlHandle != vrcFocusedHandle)
            {
                int vrlPrevious = vrcFocusedHandle;
                vrcFocusedHandle = vrlHandle;
                View.RaiseFocusedRowChanged(vrlPrevious, vrlHandle);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            vrcMainView?.RaiseMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            vrcMainView?.RaiseMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            vrcMainView?.RaiseMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            vrcMainView?.RaiseMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            vrcMainView?.RaiseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            vrcMainView?.RaiseDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            vrcMainView?.RaiseKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BaseView vrlView in vrcViews)
                    vrlView.Dispose();
                vrcViews.Clear();
            }
            base.Dispose(disposing);
        }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView vrlView in views)
            {
                if (!Contains(vrlView))
                    Add(vrlView);
            }
        }
    }
}

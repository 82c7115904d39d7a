// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// One column of a view, bound to the property FieldName of the rows. Visible columns are
    /// shown in VisibleIndex order; VisibleIndex -1 hides the column.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class GridColumn : Component
    {
        private string vrcFieldName = "";
        private string vrcCaption;
        private int vrcVisibleIndex = -1;
        private int vrcWidth = 75;
        /// <summary>
        /// DevExpress types GridColumn.SortOrder as ColumnSortOrder. This stub uses the WinForms
        /// SortOrder enum instead, so callers get and pass System.Windows.Forms.SortOrder values.
        /// </summary>
        private SortOrder vrcSortOrder = SortOrder.None;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
        }

        public ColumnView View { get; internal set; }

        public string Name { get; set; }

        public ColumnSortMode SortMode { get; set; }

        public OptionsColumn OptionsColumn { get; private set; }

        public string FieldName
        {
            get { return vrcFieldName; }
            set { vrcFieldName = value ?? ""; Changed(); }
        }

        public string Caption
        {
            get { return vrcCaption ?? ""; }
            set { vrcCaption = value; Changed(); }
        }

        public int Width
        {
            get { return vrcWidth; }
            set { vrcWidth = value; Changed(); }
        }

        public int VisibleIndex
        {
            get { return vrcVisibleIndex; }
            set { vrcVisibleIndex = value < 0 ? -1 : value; Changed(); }
        }

        /// <summary>Showing a hidden column puts it after the visible ones.</summary>
        public bool Visible
        {
            get { return vrcVisibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                if (!value)
                    VisibleIndex = -1;
                else
                    VisibleIndex = View == null ? 0 : View.Columns.Where(c => c.Visible).Select(c => c.VisibleIndex + 1).DefaultIfEmpty(0).Max();
            }
        }

        /// <summary>Sort direction of the rows by this column (one sorted column at a time).</summary>
        public SortOrder SortOrder
        {
            get { return vrcSortOrder; }
            set
            {
                vrcSortOrder = value;
                if (View != null)
                    View.OnSortChanged(this);
            }
        }

        internal string GetCaption()
        {
            return string.IsNullOrEmpty(vrcCaption) ? vrcFieldName : vrcCaption;
        }

        internal void Changed()
        {
            if (View != null)
                View.OnColumnsChanged();
        }

        internal void SetWidthFromGrid(int vrpWidth)
        {
            vrcWidth = vrpWidth;
        }

        internal void SetVisibleIndexFromGrid(int vrpIndex)
        {
            vrcVisibleIndex = vrpIndex;
        }

        internal void SetSortOrderFromView(SortOrder vrpOrder)
        {
            vrcSortOrder = vrpOrder;
        }
    }

    public class OptionsColumn
    {
        private readonly GridColumn vrcColumn;
        private bool vrcAllowEdit = true;
        private bool vrcReadOnly;

        internal OptionsColumn(GridColumn vrpColumn)
        {
            vrcColumn = vrpColumn;
        }

        public bool AllowEdit
        {
            get { return vrcAllowEdit; }
            set { vrcAllowEdit = value; vrcColumn.Changed(); }
        }

        public bool ReadOnly
        {
            get { return vrcReadOnly; }
            set { vrcReadOnly = value; vrcColumn.Changed(); }
        }

        /// <summary>
        /// DevExpress types OptionsColumn.AllowSort as DefaultBoolean. Here it is a plain bool that
        /// starts as true.
        /// </summary>
        public bool AllowSort { get; set; } = true;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView vrcView;

        internal GridColumnCollection(ColumnView vrpView)
        {
            vrcView = vrpView;
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public void AddRange(GridColumn[] columns)
        {
            vrcView.BeginUpdate();
            foreach (GridColumn vrlColumn in columns)
                Add(vrlColumn);
            vrcView.EndUpdate();
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public GridColumn ColumnByName(string columnName)
        {
            return this.FirstOrDefault(c => c.Name == columnName);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = vrcView;
            base.InsertItem(index, item);
            vrcView.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            vrcView.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn vrlColumn in this)
                vrlColumn.View = null;
            base.ClearItems();
            vrcView.OnColumnsChanged();
        }
    }
}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Base of the option groups of a view; a change is applied to the shown grid.</summary>
    public abstract class ViewBaseOptions
    {
        /// <summary>
        /// Mimics the DevExpress column view on top of the grid control's rows. The bound list is
        /// read through ListBindingHelper. One sorted column reorders an index list that maps row
        /// handles to list positions. Options are pushed to the grid when one of them changes or
        /// when an update ends. Unlike DevExpress, there is no grouping, filtering or sorting by
        /// several columns here. Layouts are written in this stub's own XML.
        /// </summary>
        internal ColumnView vrcView;

        protected void Set<T>(ref T vrpField, T vrpValue)
        {
            vrpField = vrpValue;
            if (vrcView != null)
                vrcView.ApplyOptions();
        }
    }

    /// <summary>
    /// A view over the bound list: row handles are the shown row indexes (0..DataRowCount-1,
    /// after sorting), negative handles are no data row. Holds the columns, the sort, the
    /// selection and the layout (columns and options) that can be saved and restored.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        private readonly GridColumnCollection vrcColumns;
        private IList vrcList;
        private PropertyDescriptorCollection vrcProperties;
        private IBindingList vrcNotifying;
        /// <summary>
        /// Maps each row handle to a list index. For example, three items sorted descending give
        /// [2, 1, 0], so handle 0 shows list item 2.
        /// </summary>
        private List<int> vrcOrder = new List<int>();
        private int vrcFocusedRowHandle = GridControl.InvalidRowHandle;

        public event CustomColumnSortEventHandler CustomColumnSort;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        protected ColumnView()
        {
            vrcColumns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns
        {
            get { return vrcColumns; }
        }

        #region Data

        internal override void OnGridControlChanged()
        {
            OnDataSourceChanged();
        }

        /// <summary>Reads the grid's data source again: list, properties, rows and columns.</summary>
        internal void OnDataSourceChanged()
        {
            if (vrcNotifying != null)
                vrcNotifying.ListChanged -= List_ListChanged;
            vrcList = null;
            vrcProperties = null;
            vrcNotifying = null;
            object vrlSource = GridControl != null ? GridControl.DataSource : null;
            if (vrlSource != null)
            {
                object vrlList = ListBindingHelper.GetList(vrlSource, GridControl.DataMember);
                vrcList = vrlList as IList ?? (vrlList as IEnumerable)?.Cast<object>().ToList();
                vrcProperties = ListBindingHelper.GetListItemProperties(vrlList);
                vrcNotifying = vrcList as IBindingList;
                if (vrcNotifying != null)
                    vrcNotifying.ListChanged += List_ListChanged;
            }
            BeginUpdate();
            if (vrcColumns.Count == 0 && vrcProperties != null)
                PopulateColumns();
            EndUpdate();
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (GridControl != null)
                    GridControl.Invalidate();
                return;
            }
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
            {
                vrcProperties = ListBindingHelper.GetListItemProperties(vrcList);
                BeginUpdate();
                EndUpdate();
                return;
            }
            ReloadRows();
        }

        /// <summary>One shown column per property of the rows, in property order.</summary>
        public void PopulateColumns()
        {
            if (vrcProperties == null)
                return;
            BeginUpdate();
            vrcColumns.Clear();
            int vrlIndex = 0;
            foreach (PropertyDescriptor vrlProperty in vrcProperties)
            {
                vrcColumns.Add(new GridColumn
                {
                    Name = "col" + vrlProperty.Name,
                    FieldName = vrlProperty.Name,
                    Caption = vrlProperty.DisplayName,
                    VisibleIndex = vrlIndex++
                });
            }
            EndUpdate();
        }

        internal PropertyDescriptor FindProperty(string vrpFieldName)
        {
            return vrcProperties != null && !string.IsNullOrEmpty(vrpFieldName) ? vrcProperties.Find(vrpFieldName, true) : null;
        }

        internal IEnumerable<GridColumn> GetVisibleColumns()
        {
            return vrcColumns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        }

        internal override void OnEndUpdate()
        {
            ApplyOptions();
            ReloadRows();
            if (GridControl != null)
                GridControl.SyncColumns();
        }

        internal void OnColumnsChanged()
        {
            if (!IsUpdating && GridControl != null)
                GridControl.SyncColumns();
        }

        internal virtual void ApplyOptions()
        {
        }

        /// <summary>Rebuilds the row order from the list (sorted) and shows it.</summary>
        private void ReloadRows()
        {
            vrcOrder = Enumerable.Range(0, vrcList != null ? vrcList.Count : 0).ToList();
            ApplySort();
            if (!IsUpdating && GridControl != null)
                GridControl.SyncRows();
        }

        /// <summary>Reads the rows of the list again.</summary>
        #endregion

        #region Rows

        public int DataRowCount
        {
            get { return vrcOrder.Count; }
        }

        /// <summary>
        /// There are no group rows or new-item rows here, so this always equals DataRowCount. In
        /// DevExpress, RowCount also counts group rows.
        /// </summary>
        public int RowCount
        {
            get { return vrcOrder.Count; }
        }

        /// <summary>
        /// Any negative handle is rejected here. DevExpress uses negative handles for group rows.
        /// </summary>
        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < vrcOrder.Count;
        }

        /// <summary>The bound object of the row, null for no data row.</summary>
        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? vrcList[vrcOrder[rowHandle]] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            int vrlHandle = vrcOrder.IndexOf(dataSourceIndex);
            return vrlHandle >= 0 ? vrlHandle : GridControl.InvalidRowHandle;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object vrlRow = GetRow(rowHandle);
            PropertyDescriptor vrlProperty = column != null ? FindProperty(column.FieldName) : null;
            return vrlRow != null && vrlProperty != null ? vrlProperty.GetValue(vrlRow) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GetRowCellValue(rowHandle, vrcColumns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object vrlRow = GetRow(rowHandle);
            PropertyDescriptor vrlProperty = column != null ? FindProperty(column.FieldName) : null;
            if (vrlRow != null && vrlProperty != null && !vrlProperty.IsReadOnly)
                vrlProperty.SetValue(vrlRow, value);
        }

        /// <summary>Shown row index of the current row.</summary>
        public int FocusedRowHandle
        {
            get
            {
                if (GridControl == null)
                    return vrcFocusedRowHandle;
                if (GridControl.CurrentCell != null)
                    return GridControl.CurrentCell.RowIndex;
                return DataRowCount > 0 && GridControl.Columns.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            }
            set
            {
                vrcFocusedRowHandle = value;
                if (GridControl != null && IsValidRowHandle(value) && GridControl.Columns.Count > 0
                    && value < GridControl.RowCount)
                {
                    DataGridViewColumn vrlFirst = GridControl.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
                    if (vrlFirst != null)
                        GridControl.CurrentCell = GridControl.Rows[value].Cells[vrlFirst.Index];
                }
            }
        }

        /// <summary>First shown row (vertical scroll position).</summary>
        public int TopRowIndex
        {
            get { return GridControl != null && GridControl.FirstDisplayedScrollingRowIndex >= 0 ? GridControl.FirstDisplayedScrollingRowIndex : 0; }
            set
            {
                if (GridControl != null && GridControl.RowCount > 0)
                    GridControl.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(value, GridControl.RowCount - 1));
            }
        }

        #endregion

        #region Selection

        /// <summary>Handles of the selected rows, ascending; in single selection the focused row.</summary>
        public int[] GetSelectedRows()
        {
            if (GridControl == null)
                return IsValidRowHandle(vrcFocusedRowHandle) ? new[] { vrcFocusedRowHandle } : new int[0];
            if (!GridControl.MultiSelect)
                return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            return GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.RowCount)
                GridControl.Rows[rowHandle].Selected = true;
        }

        public void SelectAll()
        {
            if (GridControl != null)
                GridControl.SelectAll();
        }

        public void ClearSelection()
        {
            if (GridControl != null)
                GridControl.ClearSelection();
        }

        internal void RaiseSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, new DevExpress.Data.SelectionChangedEventArgs());
        }

        internal void RaiseFocusedRowChanged(int vrpPrevious, int vrpFocused)
        {
            if (FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(vrpPrevious, vrpFocused));
        }

        #endregion

        #region Sorting

        internal virtual bool CanSort(GridColumn vrpColumn)
        {
            return vrpColumn.OptionsColumn.AllowSort;
        }

        /// <summary>
        /// A click only switches between ascending and descending. The sort never returns to None,
        /// and no click adds a second sorted column as DevExpress allows.
        /// </summary>
        internal void OnHeaderClick(GridColumn vrpColumn)
        {
            if (CanSort(vrpColumn))
                vrpColumn.SortOrder = vrpColumn.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
        }

        /// <summary>One sorted column: the others lose their sort; the focused row stays focused.</summary>
        internal void OnSortChanged(GridColumn vrpColumn)
        {
            if (vrpColumn.SortOrder != SortOrder.None)
            {
                foreach (GridColumn vrlColumn in vrcColumns.Where(c => c != vrpColumn))
                    vrlColumn.SetSortOrderFromView(SortOrder.None);
            }
            if (IsUpdating)
                return;
            object vrlFocused = GetFocusedRow();
            ReloadRows();
            if (GridControl != null)
                GridControl.SyncColumns();
            if (vrlFocused != null && vrcList != null)
                FocusedRowHandle = GetRowHandle(vrcList.IndexOf(vrlFocused));
        }

        private void ApplySort()
        {
            GridColumn vrlColumn = vrcColumns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            PropertyDescriptor vrlProperty = vrlColumn != null ? FindProperty(vrlColumn.FieldName) : null;
            if (vrlProperty == null)
                return;
            Comparer<int> vrlComparer = Comparer<int>.Create((a, b) => CompareRows(vrlColumn, vrlProperty, a, b));
            vrcOrder = vrcOrder.OrderBy(i => i, vrlComparer).ToList();
        }

        private int CompareRows(GridColumn vrpColumn, PropertyDescriptor vrpProperty, int vrpIndex1, int vrpIndex2)
        {
            object vrlValue1 = vrpProperty.GetValue(vrcList[vrpIndex1]);
            object vrlValue2 = vrpProperty.GetValue(vrcList[vrpIndex2]);
            int vrlResult = 0;
            bool vrlHandled = false;
            if (vrpColumn.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs vrlArgs = new CustomColumnSortEventArgs(vrpColumn, vrlValue1, vrlValue2, vrpIndex1, vrpIndex2, vrpColumn.SortOrder);
                CustomColumnSort(this, vrlArgs);
                vrlHandled = vrlArgs.Handled;
                vrlResult = vrlArgs.Result;
            }
            if (!vrlHandled)
                vrlResult = CompareValues(vrlValue1, vrlValue2, vrpColumn.SortMode == ColumnSortMode.DisplayText);
            return vrpColumn.SortOrder == SortOrder.Descending ? -vrlResult : vrlResult;
        }

        private static int CompareValues(object vrpValue1, object vrpValue2, bool vrpAsText)
        {
            bool vrlNull1 = vrpValue1 == null || vrpValue1 is DBNull;
            bool vrlNull2 = vrpValue2 == null || vrpValue2 is DBNull;
            if (vrlNull1 || vrlNull2)
                return vrlNull1 == vrlNull2 ? 0 : (vrlNull1 ? -1 : 1);
            if (!vrpAsText && vrpValue1 is IComparable && vrpValue1.GetType() == vrpValue2.GetType())
                return ((IComparable)vrpValue1).CompareTo(vrpValue2);
            return string.Compare(vrpValue1.ToString(), vrpValue2.ToString(), StringComparison.CurrentCulture);
        }

        #endregion

        #region Layout

        /// <summary>Writes the columns (name, field, order, width, sort) and the options as XML.</summary>
        public override void SaveLayoutToStream(Stream stream)
        {
            XElement vrlColumns = new XElement("Columns", vrcColumns.Select(c => new XElement("Column",
                new XAttribute("Name", c.Name ?? ""),
                new XAttribute("FieldName", c.FieldName),
                new XAttribute("VisibleIndex", c.VisibleIndex),
                new XAttribute("Width", c.Width),
                new XAttribute("SortOrder", c.SortOrder))));
            XElement vrlOptions = new XElement("Options");
            foreach (PropertyInfo vrlGroup in OptionGroups())
            {
                object vrlValue = vrlGroup.GetValue(this);
                XElement vrlElement = new XElement(vrlGroup.Name);
                foreach (PropertyInfo vrlOption in SimpleProperties(vrlGroup.PropertyType))
                {
                    vrlElement.Add(new XAttribute(vrlOption.Name,
                        TypeDescriptor.GetConverter(vrlOption.PropertyType).ConvertToInvariantString(vrlOption.GetValue(vrlValue))));
                }
                vrlOptions.Add(vrlElement);
            }
            new XDocument(new XElement("GridLayout", vrlColumns, vrlOptions)).Save(stream);
        }

        /// <summary>Applies a layout written by SaveLayoutToStream; missing columns are added.</summary>
        public override void RestoreLayoutFromStream(Stream stream)
        {
            XElement vrlRoot = XDocument.Load(stream).Root;
            BeginUpdate();
            try
            {
                foreach (XElement vrlElement in vrlRoot.Elements("Columns").Elements("Column"))
                {
                    string vrlName = (string)vrlElement.Attribute("Name");
                    string vrlField = (string)vrlElement.Attribute("FieldName");
                    GridColumn vrlColumn = (string.IsNullOrEmpty(vrlName) ? null : vrcColumns.ColumnByName(vrlName))
                        ?? vrcColumns.ColumnByFieldName(vrlField);
                    if (vrlColumn == null)
                    {
                        vrlColumn = new GridColumn { Name = vrlName, FieldName = vrlField };
                        vrcColumns.Add(vrlColumn);
                    }
                    vrlColumn.VisibleIndex = (int)vrlElement.Attribute("VisibleIndex");
                    vrlColumn.Width = (int)vrlElement.Attribute("Width");
                    vrlColumn.SetSortOrderFromView((SortOrder)Enum.Parse(typeof(SortOrder), (string)vrlElement.Attribute("SortOrder")));
                }
                foreach (XElement vrlElement in vrlRoot.Elements("Options").Elements())
                {
                    PropertyInfo vrlGroup = OptionGroups().FirstOrDefault(p => p.Name == vrlElement.Name.LocalName);
                    if (vrlGroup == null)
                        continue;
                    object vrlValue = vrlGroup.GetValue(this);
                    foreach (PropertyInfo vrlOption in SimpleProperties(vrlGroup.PropertyType))
                    {
                        XAttribute vrlAttribute = vrlElement.Attribute(vrlOption.Name);
                        if (vrlAttribute != null)
                            vrlOption.SetValue(vrlValue, TypeDescriptor.GetConverter(vrlOption.PropertyType).ConvertFromInvariantString(vrlAttribute.Value));
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private IEnumerable<PropertyInfo> OptionGroups()
        {
            return GetType().GetProperties().Where(p => typeof(ViewBaseOptions).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0);
        }

        private static IEnumerable<PropertyInfo> SimpleProperties(Type vrpType)
        {
            return vrpType.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && (p.PropertyType.IsPrimitive || p.PropertyType.IsEnum || p.PropertyType == typeof(string)));
        }

        #endregion
    }
}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEditBase : PopupBaseEdit
    {
        private IBindingList vrcWatchedList;
        private BindingSource vrcWatchedSource;

        public LookUpEditBase()
        {
            Properties.DataSourceChanged += (s, e) => WatchDataSource();
        }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemLookUpEditBase); } }

        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        /// <summary>
        /// Typed text is refused here, whereas DevExpress's LookUpEdit lets the user type into the
        /// box to search and pick among the rows.
        /// </summary>
        internal override bool AllowTyping { get { return false; } }

        /// <summary>Refreshes the text when the bound list changes.</summary>
        private void WatchDataSource()
        {
            if (vrcWatchedSource != null)
            {
                vrcWatchedSource.ListChanged -= DataSource_ListChanged;
            }
            if (vrcWatchedList != null)
            {
                vrcWatchedList.ListChanged -= DataSource_ListChanged;
            }
            vrcWatchedSource = Properties.DataSource as BindingSource;
            vrcWatchedList = vrcWatchedSource == null ? Properties.DataSource as IBindingList : null;
            if (vrcWatchedSource != null)
            {
                vrcWatchedSource.ListChanged += DataSource_ListChanged;
            }
            if (vrcWatchedList != null)
            {
                vrcWatchedList.ListChanged += DataSource_ListChanged;
            }
            UpdateDisplay();
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e) { UpdateDisplay(); }

        /// <summary>The rows of DataSource (through the BindingSource or ListBindingHelper).</summary>
        internal IList GetRows()
        {
            object vrlSource = Properties.DataSource;
            if (vrlSource == null)
            {
                return new object[0];
            }
            if (vrlSource is BindingSource vrlBindingSource)
            {
                return vrlBindingSource.List;
            }
            object vrlList = ListBindingHelper.GetList(vrlSource);
            if (vrlList is IList vrlIList)
            {
                return vrlIList;
            }
            if (vrlList is IEnumerable vrlEnumerable)
            {
                return vrlEnumerable.Cast<object>().ToList();
            }
            return new[] { vrlList };
        }

        /// <summary>The named property of a row; an empty name gives the row itself.</summary>
        internal static object GetMemberValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
            {
                return row;
            }
            PropertyDescriptor vrlProperty = TypeDescriptor.GetProperties(row).Find(member, true);
            return vrlProperty == null ? null : vrlProperty.GetValue(row);
        }

        /// <summary>The row whose ValueMember equals the value, or null.</summary>
        internal object FindRow(object value)
        {
            if (IsNull(value))
            {
                return null;
            }
            foreach (object vrlRow in GetRows())
            {
                if (Equals(GetMemberValue(vrlRow, Properties.ValueMember), value))
                {
                    return vrlRow;
                }
            }
            return null;
        }

        internal override string GetDisplayText()
        {
            if (IsNull(EditValue))
            {
                return Properties.NullText ?? string.Empty;
            }
            object vrlRow = FindRow(EditValue);
            return vrlRow == null ? string.Empty : Convert.ToString(GetMemberValue(vrlRow, Properties.DisplayMember));
        }

        /// <summary>Picks a row: EditValue takes its ValueMember value, then the popup closes (Normal).</summary>
        internal void PickRow(object row)
        {
            EditValue = GetMemberValue(row, Properties.ValueMember);
            ClosePopup(PopupCloseMode.Normal);
        }
    }

    /// <summary>
    /// Shows the DisplayMember of the row whose ValueMember equals EditValue (NullText for null)
    /// and offers the rows in a popup list with the Columns (or the DisplayMember).
    /// </summary>
    public class LookUpEdit : LookUpEditBase
    {
        public LookUpEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public override string EditorTypeName { get { return "LookUpEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemLookUpEdit); } }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        internal override Control GetPopupContent()
        {
            List<LookUpColumnInfo> vrlColumns = Properties.Columns.Where(c => c.Visible).ToList();
            // With no visible columns this stub shows only the DisplayMember, whereas DevExpress
            // fills an empty Columns collection with a column for each field of the data source.
            if (vrlColumns.Count == 0)
            {
                vrlColumns.Add(new LookUpColumnInfo(Properties.DisplayMember, string.Empty));
            }
            ListView vrlList = new ListView
            {
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false,
                HeaderStyle = vrlColumns.Any(c => !string.IsNullOrEmpty(c.Caption)) ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None,
            };
            // Every column gets an equal share of the editor width, at least 40 pixels, so
            // LookUpColumnInfo.Width and Alignment are ignored here, unlike DevExpress, which
            // sizes and aligns the popup columns by them.
            int vrlColumnWidth = Math.Max(40, (Width - 4) / vrlColumns.Count);
            foreach (LookUpColumnInfo vrlColumn in vrlColumns)
            {
                vrlList.Columns.Add(vrlColumn.Caption ?? string.Empty, vrlColumnWidth);
            }
            object vrlCurrent = FindRow(EditValue);
            foreach (object vrlRow in GetRows())
            {
                ListViewItem vrlItem = new ListViewItem(vrlColumns.Select(c => FormatCell(GetMemberValue(vrlRow, c.FieldName), c)).ToArray())
                {
                    Tag = vrlRow,
                };
                vrlList.Items.Add(vrlItem);
                if (vrlCurrent != null && ReferenceEquals(vrlRow, vrlCurrent))
                {
                    vrlItem.Selected = true;
                    vrlItem.Focused = true;
                }
            }
            int vrlRowHeight = Font.Height + 6;
            vrlList.Size = new Size(Math.Max(Width, vrlColumnWidth * vrlColumns.Count + 4),
                Math.Min(Math.Max(vrlList.Items.Count, 1), 7) * vrlRowHeight + (vrlList.HeaderStyle == ColumnHeaderStyle.None ? 4 : vrlRowHeight + 4));
            vrlList.MouseClick += (s, e) =>
            {
                ListViewItem vrlHit = vrlList.GetItemAt(e.X, e.Y);
                if (vrlHit != null)
                {
                    PickRow(vrlHit.Tag);
                }
            };
            vrlList.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && vrlList.SelectedItems.Count > 0)
                {
                    e.Handled = true;
                    PickRow(vrlList.SelectedItems[0].Tag);
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    CancelPopup();
                }
            };
            return vrlList;
        }

        private static string FormatCell(object value, LookUpColumnInfo column)
        {
            // FormatType is ignored here: FormatString is applied whenever the value is
            // IFormattable, whereas DevExpress uses FormatType to decide how the FormatString is
            // applied.
            if (!string.IsNullOrEmpty(column.FormatString) && value is IFormattable vrlFormattable)
            {
                return vrlFormattable.ToString(column.FormatString, null);
            }
            return Convert.ToString(value);
        }
    }
}

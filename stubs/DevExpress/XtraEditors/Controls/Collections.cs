// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections.ObjectModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Column shown in the LookUpEdit popup list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }

        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }

        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment) : this(fieldName, caption)
        {
            Width = width;
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public new int Add(LookUpColumnInfo column)
        {
            base.Add(column);
            return Count - 1;
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo vrlColumn in columns)
            {
                base.Add(vrlColumn);
            }
        }
    }

    /// <summary>Items of a ComboBoxEdit.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event EventHandler CollectionChanged;

        public void AddRange(object[] items)
        {
            foreach (object vrlItem in items)
            {
                base.InsertItem(Count, vrlItem);
            }
            OnChanged();
        }

        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); OnChanged(); }

        protected override void SetItem(int index, object item) { base.SetItem(index, item); OnChanged(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }

        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }
}

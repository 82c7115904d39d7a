// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor (its Properties). The editor listens to Changed and updates its display.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool vrcReadOnly;

        /// <summary>Registry key of the editor these settings belong to.</summary>
        public virtual string EditorTypeName { get { return string.Empty; } }

        public string Name { get; set; }

        /// <summary>A read-only editor takes no typing and opens no popup.</summary>
        public bool ReadOnly
        {
            get { return vrcReadOnly; }
            set
            {
                if (vrcReadOnly != value)
                {
                    vrcReadOnly = value;
                    OnPropertiesChanged();
                }
            }
        }

        /// <summary>Raised when a setting that the editor shows has changed.</summary>
        internal event EventHandler PropertiesChanged;

        protected internal void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual void BeginInit() { }

        public virtual void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int vrcMaxLength;
        private string vrcNullText = string.Empty;

        public override string EditorTypeName { get { return "TextEdit"; } }

        /// <summary>0 means no limit.</summary>
        public int MaxLength
        {
            get { return vrcMaxLength; }
            set { vrcMaxLength = value; OnPropertiesChanged(); }
        }

        /// <summary>Text shown while EditValue is null.</summary>
        public virtual string NullText
        {
            get { return vrcNullText; }
            set { vrcNullText = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "MemoEdit"; } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles vrcTextEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public Controls.EditorButtonCollection Buttons { get; } = new Controls.EditorButtonCollection();

        public Controls.TextEditStyles TextEditStyle
        {
            get { return vrcTextEditStyle; }
            set { vrcTextEditStyle = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>Settings of editors that open a popup.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object vrcDataSource;
        private string vrcDisplayMember = string.Empty;
        private string vrcValueMember = string.Empty;

        /// <summary>A BindingSource or any list; rows are read through ListBindingHelper.</summary>
        public object DataSource
        {
            get { return vrcDataSource; }
            set { vrcDataSource = value; OnDataSourceChanged(); }
        }

        /// <summary>Name of the row property shown as text.</summary>
        public virtual string DisplayMember
        {
            get { return vrcDisplayMember; }
            set { vrcDisplayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>Name of the row property stored in EditValue.</summary>
        public virtual string ValueMember
        {
            get { return vrcValueMember; }
            set { vrcValueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>Raised when the DataSource object is replaced.</summary>
        internal event EventHandler DataSourceChanged;

        private void OnDataSourceChanged()
        {
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
            OnPropertiesChanged();
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        private LookUpColumnInfoCollection vrcColumns;

        public RepositoryItemLookUpEdit() { }

        public override string EditorTypeName { get { return "LookUpEdit"; } }

        /// <summary>Popup columns; created on first use through CreateColumns.</summary>
        public LookUpColumnInfoCollection Columns
        {
            get { return vrcColumns ?? (vrcColumns = CreateColumns()); }
        }

        protected virtual LookUpColumnInfoCollection CreateColumns()
        {
            return new LookUpColumnInfoCollection();
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        /// <summary>The panel shown as the popup content.</summary>
        public PopupContainerControl PopupControl { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string vrcCaption = string.Empty;

        public override string EditorTypeName { get { return "CheckEdit"; } }

        /// <summary>Label text shown beside the check box.</summary>
        public string Caption
        {
            get { return vrcCaption; }
            set { vrcCaption = value; OnPropertiesChanged(); }
        }
    }
}

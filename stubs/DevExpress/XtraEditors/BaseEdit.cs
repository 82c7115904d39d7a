// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Base of all editors. Holds EditValue (changed through a cancellable pipeline) and the settings
    /// object Properties, which is created through the editor registry by EditorTypeName.
    /// </summary>
    public class BaseEdit : BaseControl
    {
        private readonly RepositoryItem vrcProperties;
        private object vrcEditValue;
        private bool vrcLoaded;

        public BaseEdit()
        {
            vrcProperties = CreateProperties();
            vrcProperties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>Registry key; a registered properties type for it replaces the default one.</summary>
        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return vrcProperties; } }

        /// <summary>The settings type used when nothing (suitable) is registered under EditorTypeName.</summary>
        internal virtual Type DefaultPropertiesType { get { return typeof(RepositoryItem); } }

        private RepositoryItem CreateProperties()
        {
            EditorClassInfo vrlInfo = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (vrlInfo != null && vrlInfo.PropertiesType != null && DefaultPropertiesType.IsAssignableFrom(vrlInfo.PropertiesType))
            {
                return vrlInfo.CreateRepositoryItem();
            }
            return (RepositoryItem)Activator.CreateInstance(DefaultPropertiesType);
        }

        /// <summary>
        /// Equal values stop; OnEditValueChanging may cancel (old value stays) or rewrite NewValue,
        /// which is then stored raw; then the display is refreshed and OnEditValueChanged runs.
        /// </summary>
        [Bindable(true), DefaultValue(null)]
        public virtual object EditValue
        {
            get { return vrcEditValue; }
            set
            {
                if (Equals(vrcEditValue, value))
                {
                    return;
                }
                ChangingEventArgs vrlArgs = new ChangingEventArgs(vrcEditValue, value);
                OnEditValueChanging(vrlArgs);
                if (vrlArgs.Cancel)
                {
                    UpdateDisplay();
                    return;
                }
                vrcEditValue = vrlArgs.NewValue;
                UpdateDisplay();
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
        }

        protected virtual void OnEditValueChanged()
        {
        }

        /// <summary>Runs once, when the control is first created.</summary>
        protected virtual void OnLoaded()
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!vrcLoaded)
            {
                vrcLoaded = true;
                OnLoaded();
                // An OnLoaded that ends with ResumeLayout(false) would leave the editor's buttons unplaced.
                PerformLayout();
            }
        }

        /// <summary>Lets a derived editor replace the text shown for a value.</summary>
        protected virtual void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
        {
        }

        /// <summary>Shows the current EditValue.</summary>
        internal virtual void UpdateDisplay()
        {
        }

        /// <summary>Applies changed settings and refreshes the display.</summary>
        internal virtual void OnPropertiesChanged()
        {
            UpdateDisplay();
        }

        /// <summary>True when the value is null or DBNull.</summary>
        internal static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        public override void Refresh()
        {
            UpdateDisplay();
            base.Refresh();
        }
    }
}

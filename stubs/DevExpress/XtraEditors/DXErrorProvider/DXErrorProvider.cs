// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }

    /// <summary>
    /// Error icons beside controls, backed by WinForms ErrorProviders (one per error type), and a
    /// record of which control carries which error type.
    /// </summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ErrorType> vrcErrors = new Dictionary<Control, ErrorType>();
        private readonly Dictionary<ErrorType, ErrorProvider> vrcProviders = new Dictionary<ErrorType, ErrorProvider>();
        private readonly Dictionary<Control, ErrorIconAlignment> vrcAlignments = new Dictionary<Control, ErrorIconAlignment>();
        private ContainerControl vrcContainerControl;

        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : this() { container?.Add(this); }

        public ContainerControl ContainerControl
        {
            get { return vrcContainerControl; }
            set
            {
                vrcContainerControl = value;
                foreach (ErrorProvider vrlProvider in vrcProviders.Values)
                {
                    vrlProvider.ContainerControl = value;
                }
            }
        }

        /// <summary>Sets a Default-type error; null or empty text clears the control's error.</summary>
        public void SetError(Control control, string errorText)
        {
            SetError(control, errorText, ErrorType.Default);
        }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            ErrorType vrlOld;
            if (vrcErrors.TryGetValue(control, out vrlOld))
            {
                GetProvider(vrlOld).SetError(control, string.Empty);
                vrcErrors.Remove(control);
            }
            if (!string.IsNullOrEmpty(errorText) && errorType != ErrorType.None)
            {
                ErrorProvider vrlProvider = GetProvider(errorType);
                ErrorIconAlignment vrlAlignment;
                if (vrcAlignments.TryGetValue(control, out vrlAlignment))
                {
                    vrlProvider.SetIconAlignment(control, vrlAlignment);
                }
                vrlProvider.SetError(control, errorText);
                vrcErrors[control] = errorType;
            }
        }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment)
        {
            vrcAlignments[control] = alignment;
            ErrorType vrlType;
            if (vrcErrors.TryGetValue(control, out vrlType))
            {
                GetProvider(vrlType).SetIconAlignment(control, alignment);
            }
        }

        /// <summary>The controls now carrying an error of exactly this type.</summary>
        public IList<Control> GetControlsWithError(ErrorType errorType)
        {
            return vrcErrors.Where(p => p.Value == errorType).Select(p => p.Key).ToList();
        }

        public void ClearErrors()
        {
            foreach (Control vrlControl in vrcErrors.Keys.ToList())
            {
                SetError(vrlControl, null);
            }
        }

        private ErrorProvider GetProvider(ErrorType errorType)
        {
            ErrorProvider vrlProvider;
            if (!vrcProviders.TryGetValue(errorType, out vrlProvider))
            {
                vrlProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, ContainerControl = vrcContainerControl };
                // Only Warning and Information get their own icons here, so Default and Critical
                // errors show the same WinForms error icon, whereas DevExpress draws a distinct
                // icon for each error type.
                if (errorType == ErrorType.Warning)
                {
                    vrlProvider.Icon = new Icon(SystemIcons.Warning, 16, 16);
                }
                else if (errorType == ErrorType.Information)
                {
                    vrlProvider.Icon = new Icon(SystemIcons.Information, 16, 16);
                }
                vrcProviders[errorType] = vrlProvider;
            }
            return vrlProvider;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ErrorProvider vrlProvider in vrcProviders.Values)
                {
                    vrlProvider.Dispose();
                }
                vrcProviders.Clear();
            }
            base.Dispose(disposing);
        }
    }
}

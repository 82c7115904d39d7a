using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace elmeTia.Controls.BaseForms.Utilities.ErrorProvider
{
    public enum E_ErrorType
    {
        Critical,
        Warning
    }

    /// <summary>
    /// DXErrorProvider wywoływany z E_ErrorType (Cl_ControlError).
    /// </summary>
    public static class Cl_ErrorTypeExtensions
    {
        private static ErrorType ToErrorType(this E_ErrorType vrpErrorType)
        {
            return vrpErrorType == E_ErrorType.Critical ? ErrorType.Critical : ErrorType.Warning;
        }

        public static IList<Control> GetControlsWithError(this DXErrorProvider vrpProvider, E_ErrorType vrpErrorType)
        {
            return vrpProvider.GetControlsWithError(vrpErrorType.ToErrorType());
        }

        public static void SetError(this DXErrorProvider vrpProvider, Control vrpControl, string vrpErrorText, E_ErrorType vrpErrorType)
        {
            vrpProvider.SetError(vrpControl, vrpErrorText, vrpErrorType.ToErrorType());
        }
    }
}

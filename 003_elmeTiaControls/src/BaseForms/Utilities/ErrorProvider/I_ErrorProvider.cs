using System;
using System.Collections.Generic;

namespace elmeTia.Controls.BaseForms.Utilities.ErrorProvider
{
    /// <summary>
    /// Reguły walidacji kontrolek (Cl_ErrorProvider).
    /// </summary>
    public interface I_ErrorProvider<T>
    {
        IEnumerable<T> GetAllControlsWithWarnings();

        IEnumerable<T> GetAllControlsWithErrors();

        I_ErrorProvider<T> AddValidation(T vrpControl, E_Validation vrpValidation, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical);

        I_ErrorProvider<T> AddValidation(T vrpControl, Func<bool> vrpFunc, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical);

        I_ErrorProvider<T> AddValidation(T vrpControl, Func<bool> vrpFunc, Func<string> vrpValidationFunction, E_ErrorType vrpErrorType = E_ErrorType.Critical);

        I_ErrorProvider<T> AddValidation(IEnumerable<T> vrpControls, E_Validation vrpValidation, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical);

        I_ErrorProvider<T> AddValidation(IEnumerable<T> vrpControls, Func<bool> vrpFunc, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical);

        I_ErrorProvider<T> AddValidation(IEnumerable<T> vrpControls, Func<bool> vrpFunc, Func<string> vrpValidationFunction, E_ErrorType vrpErrorType = E_ErrorType.Critical);

        /// <summary>
        /// True, gdy jest błąd.
        /// </summary>
        bool CheckErrors();

        void ClearErrors();

        void ClearError(T vrpControl);

        I_ErrorProvider<T> AddionalErrorProvider(I_ErrorProvider<T> vrpErrorProvider);
    }
}

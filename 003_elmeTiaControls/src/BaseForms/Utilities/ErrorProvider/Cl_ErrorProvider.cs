/*
 * Collects validation rules and evaluates them on demand. Each rule holds a control, a condition
 * that returns true when the control is in error, a fixed or computed message, and a severity.
 * CheckErrors clears the previous result and lets every rule set an icon through a
 * DXErrorProvider. Controls that cannot carry an icon (forms, user controls, buttons) go into
 * separate error and warning lists, so the two getters report both kinds together. Nested
 * providers added through AddionalErrorProvider are checked afterwards and folded into the result.
 * Every AddValidation overload returns this so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace elmeTia.Controls.BaseForms.Utilities.ErrorProvider
{
    public class Cl_ErrorProvider : I_ErrorProvider<Control>
    {
        /// <summary>
        /// Reflects only the last CheckErrors; Union drops a control that appears in both sources.
        /// </summary>
        public IEnumerable<Control> GetAllControlsWithWarnings()
        {
            return vrcErrorProvider.GetControlsWithError(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning).Union(vrcControlsCoudntProvideWarning);
        }
        public IEnumerable<Control> GetAllControlsWithErrors()
        {
            return vrcErrorProvider.GetControlsWithError(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical).Union(vrcControlsCoudntProvideError);
        }

        public I_ErrorProvider<Control> AddValidation(Control vrpControl, E_Validation vrpValidation, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical)
        {
            // Even TextEmpty, which reads only Text, requires a BaseEdit here.
            if (!(vrpControl is DevExpress.XtraEditors.BaseEdit))
            {
                throw new ArgumentException("Kontrolka podczas dodawania walidacji z enumeratiorem E_Validation musi być typu BaseEdit");
            }

            switch (vrpValidation)
            {
                case E_Validation.EditValueNull: AddValidation(vrpControl, () => (vrpControl as DevExpress.XtraEditors.BaseEdit).EditValue == null, vrpValidationText, vrpErrorType); break;
                case E_Validation.EditValueNullOrZero: AddValidation(vrpControl, () => (vrpControl as DevExpress.XtraEditors.BaseEdit).EditValue == null || Convert.ToDouble((vrpControl as DevExpress.XtraEditors.BaseEdit).EditValue) == 0 ? true : false, vrpValidationText, vrpErrorType); break;
                case E_Validation.EditValueLessThanZero: AddValidation(vrpControl, () => (vrpControl as DevExpress.XtraEditors.BaseEdit).EditValue == null || Convert.ToDouble((vrpControl as DevExpress.XtraEditors.BaseEdit).EditValue) < 0 ? true : false, vrpValidationText, vrpErrorType); break;
                case E_Validation.EditValueLessOrEqualsZero: AddValidation(vrpControl, () => (vrpControl as DevExpress.XtraEditors.BaseEdit).EditValue == null || Convert.ToDouble((vrpControl as DevExpress.XtraEditors.BaseEdit).EditValue) <= 0 ? true : false, vrpValidationText, vrpErrorType); break;
                // Whitespace-only text counts as empty because it is trimmed first. An
                // E_Validation value not handled by the switch adds no rule but still returns
                // this.
                case E_Validation.TextEmpty: AddValidation(vrpControl, () => string.IsNullOrEmpty(vrpControl.Text.Trim()), vrpValidationText, vrpErrorType); break;
            }
            return this;
        }
        /// <summary>
        /// The condition is stored, not run; it is evaluated on each CheckErrors.
        /// </summary>
        public I_ErrorProvider<Control> AddValidation(Control vrpControl, Func<bool> vrpFunc, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical)
        {
            vrcConnections.Add(new Cl_ControlError<Control> { Control = vrpControl, ErrorMessage = vrpValidationText, ErrorType = vrpErrorType, MethodToCheck = vrpFunc });
            return this;
        }

        /// <summary>
        /// The message function is called only once the condition has failed, so the text can
        /// describe the current value.
        /// </summary>
        public I_ErrorProvider<Control> AddValidation(Control vrpControl, Func<bool> vrpFunc, Func<string> vrpValidationFunction, E_ErrorType vrpErrorType = E_ErrorType.Critical)
        {
            vrcConnections.Add(new Cl_ControlError<Control> { Control = vrpControl, DynamicErrorMessage = vrpValidationFunction, ErrorType = vrpErrorType, MethodToCheck = vrpFunc });
            return this;
        }

        /// <summary>
        /// Metoda ustala czy nalezy wyświetlić wiadomość z błedem.
        /// zwraca true jesli wystąpił jakiś bląd innego rodzaju
        /// </summary>
        /// <returns>zwraca true jesli wystąpił jakiś bląd innego rodzaju</returns>
        public bool CheckErrors()
        {
            // Clearing first stops icons and fallback lists from a previous run from being
            // reported again.
            ClearErrors();

            bool myConfMsgBoxOpen = true;     //mtoda CheckAndSetError Sprawdza to polę aby zbdecydować czy wyświetlić wiadomość z błedem.
            bool anyErrorOccure = false;      //polę sprawdza czy wystąpiły jakies inne błedy buduje i przekazuje je dalej aby umożliwić reakcje w "wyższych poziomach"

            foreach (Cl_ControlError<Control> item in vrcConnections)
            {
                // Example: two failing rules with the same severity on one iconable control. The
                // first sets its message; the second finds the control already listed and returns
                // false, but anyErrorOccure is already true.
                if (item.CheckAndSetError(myConfMsgBoxOpen, vrcErrorProvider))
                {
                    anyErrorOccure = true;
                
                    // Such a control is listed here instead of receiving an icon; only the first
                    // one shows a message box.
                    if (!item.CanProvideError())
                    {
                        // Severity decides which fallback list the control joins, and therefore
                        // which getter reports it.
                        if (item.ErrorType == E_ErrorType.Critical)
                        {
                            vrcControlsCoudntProvideError.Add(item.Control);
                        }
                        else
                        {
                            vrcControlsCoudntProvideWarning.Add(item.Control);
                        }


                        myConfMsgBoxOpen = false; //wystąpił znkany błąd - nie wyswietałamy komunikatus
                                                  //gdyby dodać komunikat już mamy go w parent'cie
                    }
                }
            }

            // wykonanie CheckErrors na kontrolkach dodatkowych
            foreach (I_ErrorProvider<Control> item in vrcAddionalErrorProviders)
            {
                // CheckErrors runs before the test, so every nested provider refreshes its own
                // icons even after an error has been found here.
                bool addionalErrors = item.CheckErrors();
                if (!anyErrorOccure && addionalErrors)
                {
                    anyErrorOccure = true;
                }
            }

            return anyErrorOccure;
        }

        /// <summary>
        /// Metoda czyszi wszyskie błędy
        /// </summary>
        public void ClearErrors()
        {
            // Only this provider's state is cleared; nested providers clear themselves when their
            // own CheckErrors runs.
            vrcErrorProvider.ClearErrors();
            vrcControlsCoudntProvideError.Clear();
            vrcControlsCoudntProvideWarning.Clear();
        }

        public void ClearError(Control vrpControl)
        {
            // Passing null removes the icon for this control alone; removing a control that is not
            // in a list does nothing.
            vrcErrorProvider.SetError(vrpControl, null);
            vrcControlsCoudntProvideError.Remove(vrpControl);
            vrcControlsCoudntProvideWarning.Remove(vrpControl);
        }

        public I_ErrorProvider<Control> AddionalErrorProvider(I_ErrorProvider<Control> vrpErrorProvider)
        {
            vrcAddionalErrorProviders.Add(vrpErrorProvider);
            return this;
        }

        /// <summary>
        /// Each control gets its own rule sharing vrpFunc, so a condition that ignores the control
        /// marks every listed control at once.
        /// </summary>
        public I_ErrorProvider<Control> AddValidation(IEnumerable<Control> vrpControls, Func<bool> vrpFunc, Func<string> vrpValidationFunction, E_ErrorType vrpErrorType = E_ErrorType.Critical)
        {
            foreach (var vrlItemControls in vrpControls)
            {
                AddValidation(vrlItemControls, vrpFunc, vrpValidationFunction, vrpErrorType);
            }

            return this;
        }

        public I_ErrorProvider<Control> AddValidation(IEnumerable<Control> vrpControls, E_Validation vrpValidation, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical)
        {
            foreach (var vrlItemControls in vrpControls)
            {
                AddValidation(vrlItemControls, vrpValidation, vrpValidationText, vrpErrorType);
            }

            return this;
        }

        public I_ErrorProvider<Control> AddValidation(IEnumerable<Control> vrpControls, Func<bool> vrpFunc, string vrpValidationText, E_ErrorType vrpErrorType = E_ErrorType.Critical)
        {
            foreach (var vrlItemControls in vrpControls)
            {
                AddValidation(vrlItemControls, vrpFunc, vrpValidationText, vrpErrorType);
            }

            return this;
        }

        #region Fields



        /// <summary>
        /// Lista kontrolek powiązanych z typem błędu pochodzącego z readonly'a powiązanego kontrolera
        /// </summary>
        private readonly List<Cl_ControlError<Control>> vrcConnections = new List<Cl_ControlError<Control>>();
        private readonly DXErrorProvider vrcErrorProvider = new DXErrorProvider();

        // nie moga byc sprawdzone przez DXErrorProvider (zwayczaj dlatego ze to np. Form albo UserControl)
        private readonly List<Control> vrcControlsCoudntProvideError = new List<Control>();
        private readonly List<Control> vrcControlsCoudntProvideWarning = new List<Control>();

        /// <summary>
        /// Checked after this provider's own rules, in the order they were added.
        /// </summary>
        private readonly List<I_ErrorProvider<Control>> vrcAddionalErrorProviders = new List<I_ErrorProvider<Control>>();
        #endregion
    }
}

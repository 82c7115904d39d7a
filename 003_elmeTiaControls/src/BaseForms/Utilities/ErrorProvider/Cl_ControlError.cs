using System;
using System.Windows.Forms;
using elmeTia.Controls.Utilities;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Linq;

namespace elmeTia.Controls.BaseForms.Utilities.ErrorProvider
{
    /// <summary>
    /// One validation rule. MethodToCheck returns true when the control is in error. A null
    /// MethodToCheck never reports an error.
    /// </summary>
    public class Cl_ControlError<T>
    {
        public T Control { get; set; }
        public E_ErrorType ErrorType { get; set; }
        public Func<bool> MethodToCheck { get; set; }
        public string ErrorMessage { get; set; }
        public Func<string> DynamicErrorMessage { get; set; }

        public bool CheckAndSetError(bool vrpShowError, DXErrorProvider vrpErrorProvider)
        {
            if (MethodToCheck != null && MethodToCheck.Invoke()) // jesli nie ma walidacji i funkcji to nie ma błędu
            {
                // The message is only checked once a rule fails, so a rule without a message goes
                // unnoticed while its control is valid.
                if (ErrorMessage == null && DynamicErrorMessage == null)
                {
                    throw new ArgumentException("Nie wypełniono ani pola ErrorMessage ani DynamicErrorMessage");
                }

                // Forms, UserControls and Buttons cannot carry an icon and get a message box
                // instead. With vrpShowError false this shows nothing but still reports the error.
                if (!CanProvideError())
                {
                    if (vrpShowError)
                    {
                        if (DynamicErrorMessage != null) // jesli ustawiona jest dynamiczna funkcja:
                        {
                            // The dynamic text overwrites ErrorMessage, so the last evaluated text
                            // stays stored.
                            ErrorMessage = DynamicErrorMessage.Invoke();
                        }
                        // Example: "Name required" becomes "Name required.". An empty message
                        // makes Last throw.
                        string vrlErrorMessage = ErrorMessage.Last() == '.' ? ErrorMessage : ErrorMessage + '.';
                        Cl_Message.Messages.Error(vrlErrorMessage);
                    }
                    return true;
                }
                // sprawdź czy już dodany
                else if (!vrpErrorProvider.GetControlsWithError(ErrorType).Any(c => c == (Control as Control)))
                {
                    // Reached only when the control has no error of this type yet. A second
                    // failing rule on the same control returns false and keeps the first message.
                    if (DynamicErrorMessage != null) // jesli ustawiona jest dynamiczna funkcja:
                    {
                        ErrorMessage = DynamicErrorMessage.Invoke();
                    }


                    
                    vrpErrorProvider.SetError(Control as Control, ErrorMessage, ErrorType);
                    vrpErrorProvider.SetIconAlignment(Control as Control, ErrorIconAlignment.MiddleRight);
                    return true;
                }
            }

            return false;
        }
        public bool CanProvideError()
        {
            return !(Control is UserControl) &&
                   !(Control is Form) &&
                   !(Control is Button);
        }
    }  
}

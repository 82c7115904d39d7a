using System;

namespace elmeTia.Controls.BaseForms.Interface
{
    /// <summary>
    /// Widok formy bazowej, którym steruje ClP_BaseForm.
    /// </summary>
    public interface I_BaseForm : IDisposable
    {
        bool IsSizeable { get; }

        void BlockAllControls();

        void ChangeButtonsMode(E_ButtonsMode vrpMode);

        void ShowToolTip(string vrpText, string vrpTitle);

        E_DialogResult ShowDialogWindow();

        void CloseDialogWindow();
    }
}

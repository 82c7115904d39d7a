// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>TextEdit with a strip of buttons (Properties.Buttons) at its right side.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Control> vrcButtonControls = new List<Control>();

        public ButtonEdit()
        {
            OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemButtonEdit); } }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonPressed;

        internal override bool AllowTyping
        {
            get { return base.AllowTyping && Properties.TextEditStyle == TextEditStyles.Standard; }
        }

        /// <summary>Raises ButtonPressed; popup editors also open their popup for the Combo kind.</summary>
        protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(buttonInfo.Button));
        }

        /// <summary>Presses a button as a click on it does (nothing while read-only).</summary>
        public void PerformClick(EditorButton button)
        {
            if (button != null && !Properties.ReadOnly && Enabled && button.Enabled)
            {
                OnPressButton(new EditorButtonObjectInfoArgs(button));
            }
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (vrcTextBox != null)
            {
                RebuildButtons();
            }
        }

        private void RebuildButtons()
        {
            SuspendLayout();
            foreach (Control vrlControl in vrcButtonControls)
            {
                Controls.Remove(vrlControl);
                vrlControl.Dispose();
            }
            vrcButtonControls.Clear();
            for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton vrlButton = Properties.Buttons[i];
                if (!vrlButton.Visible)
                {
                    continue;
                }
                Button vrlControl = new Button
                {
                    Text = GetButtonText(vrlButton),
                    Image = vrlButton.Image,
                    TabStop = false,
                    FlatStyle = FlatStyle.System,
                    Enabled = vrlButton.Enabled,
                    Dock = vrlButton.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Padding = Padding.Empty,
                    Margin = Padding.Empty,
                };
                vrlControl.Width = vrlButton.Width > 0 ? vrlButton.Width
                    : Math.Max(20, TextRenderer.MeasureText(vrlControl.Text, Font).Width + 8);
                vrlControl.Click += (s, e) => PerformClick(vrlButton);
                vrcButtonControls.Add(vrlControl);
                Controls.Add(vrlControl);
            }
            vrcTextBox.BringToFront();
            ResumeLayout(true);
        }

        private static string GetButtonText(EditorButton button)
        {
            switch (button.Kind)
            {
                case ButtonPredefines.Combo:
                    return "\u25BC";
                case ButtonPredefines.Delete:
                    return "\u2715";
                default:
                    return string.IsNullOrEmpty(button.Caption) || button.Kind == ButtonPredefines.Ellipsis ? "..." : button.Caption;
            }
        }
    }

    /// <summary>ButtonEdit that opens a drop-down; the Combo button, F4 or Alt+Down open it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown vrcPopup;
        private PopupForm vrcPopupForm;
        private PopupCloseMode vrcCloseMode;

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemPopupBase); } }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public bool IsPopupOpen
        {
            get { return (vrcPopup != null && vrcPopup.Visible) || (vrcPopupForm != null && vrcPopupForm.Visible); }
        }

        /// <summary>
        /// True: the popup is a window that leaves the keyboard in the editor, so typing goes on
        /// while it is open (a drop-down takes the keyboard).
        /// </summary>
        internal virtual bool PopupKeepsKeyboard { get { return false; } }

        protected override void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnPressButton(buttonInfo);
            if (buttonInfo.Button.Kind == ButtonPredefines.Combo)
            {
                ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Alt)))
            {
                e.Handled = true;
                ShowPopup();
            }
        }

        internal override void OnTextMouseDown(MouseEventArgs e)
        {
            if (!AllowTyping && e.Button == MouseButtons.Left && !IsPopupOpen)
            {
                ShowPopup();
            }
        }

        /// <summary>The control shown in the popup (null: no popup).</summary>
        internal virtual Control GetPopupContent() { return null; }

        /// <summary>Opens the popup unless the editor is read-only or disabled.</summary>
        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled || IsPopupOpen)
            {
                return;
            }
            Control vrlContent = GetPopupContent();
            if (vrlContent == null)
            {
                return;
            }
            if (PopupKeepsKeyboard)
            {
                vrcCloseMode = PopupCloseMode.Cancel;
                ShowPopupForm(vrlContent);
                OnPopupShown();
                return;
            }
            vrcPopup?.Dispose();
            vrcPopup = new ToolStripDropDown { AutoClose = true, Padding = Padding.Empty };
            ToolStripControlHost vrlHost = new ToolStripControlHost(vrlContent)
            {
                AutoSize = false,
                Margin = Padding.Empty,
                Padding = Padding.Empty,
                Size = vrlContent.Size,
            };
            vrcPopup.Items.Add(vrlHost);
            vrcPopup.Closed += Popup_Closed;
            vrcCloseMode = PopupCloseMode.Cancel;
            vrcPopup.Show(this, new Point(0, Height));
            vrlContent.Focus();
            OnPopupShown();
        }

        private void ShowPopupForm(Control content)
        {
            vrcPopupForm?.Dispose();
            vrcPopupForm = new PopupForm
            {
                Location = PointToScreen(new Point(0, Height)),
                Size = content.Size,
            };
            vrcPopupForm.Controls.Add(content);
            content.Leave += PopupContent_Leave;
            vrcPopupForm.Show(FindForm());
            // The window system may still give the new window the focus: take it back.
            vrcTextBox.Focus();
            vrcTextBox.Select(vrcTextBox.TextLength, 0);
        }

        /// <summary>Focus that left both the editor and the popup closes the popup and commits the text.</summary>
        private void CloseIfFocusLeft()
        {
            BeginInvoke((MethodInvoker)delegate
            {
                if (IsPopupOpen && !ContainsFocus && !vrcPopupForm.ContainsFocus)
                {
                    CancelPopup();
                    CommitText();
                }
            });
        }

        private void PopupContent_Leave(object sender, EventArgs e) { CloseIfFocusLeft(); }

        internal override void OnTextLeave()
        {
            if (vrcPopupForm != null && vrcPopupForm.Visible)
            {
                CloseIfFocusLeft();
            }
            else
            {
                base.OnTextLeave();
            }
        }

        /// <summary>Closes the popup accepting the choice.</summary>
        public void ClosePopup() { ClosePopup(PopupCloseMode.Normal); }

        /// <summary>Closes the popup dropping the choice.</summary>
        public void CancelPopup() { ClosePopup(PopupCloseMode.Cancel); }

        internal void ClosePopup(PopupCloseMode mode)
        {
            if (vrcPopupForm != null && vrcPopupForm.Visible)
            {
                vrcCloseMode = mode;
                Control vrlContent = vrcPopupForm.Controls[0];
                vrlContent.Leave -= PopupContent_Leave;
                vrlContent.Parent = null;
                vrcPopupForm.Hide();
                OnPopupClosed(vrcCloseMode);
                ReleasePopupContent(vrlContent);
            }
            else if (IsPopupOpen)
            {
                vrcCloseMode = mode;
                vrcPopup.Close(mode == PopupCloseMode.Normal ? ToolStripDropDownCloseReason.ItemClicked : ToolStripDropDownCloseReason.Keyboard);
            }
        }

        private void Popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ToolStripDropDown vrlPopup = (ToolStripDropDown)sender;
            vrlPopup.Closed -= Popup_Closed;
            // The content belongs to the editor (or to the project code), not to the drop-down.
            Control vrlContent = ((ToolStripControlHost)vrlPopup.Items[0]).Control;
            vrlContent.Parent = null;
            vrlPopup.Items.Clear();
            OnPopupClosed(vrcCloseMode);
            ReleasePopupContent(vrlContent);
        }

        /// <summary>Disposes popup content made for one showing; kept content overrides this.</summary>
        internal virtual void ReleasePopupContent(Control content) { content.Dispose(); }

        /// <summary>Runs after the popup has opened.</summary>
        protected virtual void OnPopupShown() { }

        /// <summary>Runs after the popup has closed: Normal after a pick, Cancel for Esc or a click away.</summary>
        protected virtual void OnPopupClosed(PopupCloseMode closeMode) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                vrcPopup?.Dispose();
                vrcPopupForm?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Borderless window that is shown without taking the activation (or the keyboard).</summary>
        private class PopupForm : Form
        {
            public PopupForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
            }

            protected override bool ShowWithoutActivation { get { return true; } }
        }
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        public PopupContainerEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemPopupContainerEdit); } }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        /// <summary>Typed text goes to EditValue on Enter or leaving, as in the other popups.</summary>
        internal override bool CommitOnTyping { get { return false; } }

        /// <summary>Typing goes on in the editor while the popup is open.</summary>
        internal override bool PopupKeepsKeyboard { get { return AllowTyping; } }

        internal override Control GetPopupContent() { return Properties.PopupControl; }

        internal override void ReleasePopupContent(Control content) { }
    }

    public class BaseSpinEdit : ButtonEdit
    {
    }

    public class SpinEdit : BaseSpinEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }
    }

    public class TimeEdit : BaseSpinEdit
    {
        public override string EditorTypeName { get { return "TimeEdit"; } }
    }
}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Text editor on an inner TextBox; Text and EditValue follow each other.</summary>
    public class TextEdit : BaseEdit
    {
        internal readonly TextBox vrcTextBox;
        private bool vrcUpdating;

        public TextEdit()
        {
            vrcTextBox = CreateTextBox();
            vrcTextBox.BorderStyle = BorderStyle.FixedSingle;
            vrcTextBox.Dock = DockStyle.Fill;
            vrcTextBox.TextChanged += TextBox_TextChanged;
            vrcTextBox.KeyDown += (s, e) => OnKeyDown(e);
            vrcTextBox.KeyUp += (s, e) => OnKeyUp(e);
            vrcTextBox.KeyPress += (s, e) => OnKeyPress(e);
            vrcTextBox.Leave += (s, e) => OnTextLeave();
            vrcTextBox.MouseDown += (s, e) => OnTextMouseDown(e);
            Controls.Add(vrcTextBox);
            Size = new Size(100, 20);
            OnPropertiesChanged();
        }

        internal virtual TextBox CreateTextBox() { return new TextBox(); }

        public override string EditorTypeName { get { return "TextEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemTextEdit); } }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        [Browsable(true)]
        public override string Text
        {
            get { return vrcTextBox == null ? string.Empty : vrcTextBox.Text; }
            set { EditValue = value; }
        }

        /// <summary>True when typed text goes to EditValue at once; false: on Enter or leaving.</summary>
        internal virtual bool CommitOnTyping { get { return true; } }

        /// <summary>Whether the user may type (read-only editors and pick-only popups may not).</summary>
        internal virtual bool AllowTyping { get { return !Properties.ReadOnly; } }

        /// <summary>Text shown for the current EditValue.</summary>
        internal virtual string GetDisplayText()
        {
            return IsNull(EditValue) ? (Properties.NullText ?? string.Empty) : Convert.ToString(EditValue);
        }

        /// <summary>The display text after RaiseCustomDisplayText.</summary>
        private string GetShownText()
        {
            CustomDisplayTextEventArgs vrlArgs = new CustomDisplayTextEventArgs(EditValue, GetDisplayText());
            RaiseCustomDisplayText(vrlArgs);
            return vrlArgs.DisplayText ?? string.Empty;
        }

        /// <summary>Typed text turned into a value; false keeps the old value.</summary>
        internal virtual bool TryParseText(string text, out object value)
        {
            value = text;
            return true;
        }

        internal override void UpdateDisplay()
        {
            if (vrcTextBox == null)
            {
                return;
            }
            string vrlText = GetShownText();
            if (vrcTextBox.Text != vrlText)
            {
                vrcUpdating = true;
                try
                {
                    vrcTextBox.Text = vrlText;
                }
                finally
                {
                    vrcUpdating = false;
                }
            }
        }

        internal override void OnPropertiesChanged()
        {
            if (vrcTextBox != null)
            {
                vrcTextBox.ReadOnly = !AllowTyping;
                // DevExpress treats a MaxLength of 0 as no limit. Here 0 sets the inner TextBox to
                // 32767, its WinForms default, so typing is capped at that many characters.
                vrcTextBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            }
            base.OnPropertiesChanged();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (!vrcUpdating)
            {
                if (CommitOnTyping)
                {
                    CommitText();
                }
                OnTextChanged(EventArgs.Empty);
            }
            else
            {
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>Moves typed text into EditValue (or restores the display if it is refused).</summary>
        internal void CommitText()
        {
            if (vrcUpdating || !AllowTyping || vrcTextBox.Text == GetShownText())
            {
                return;
            }
            object vrlValue;
            if (TryParseText(vrcTextBox.Text, out vrlValue))
            {
                EditValue = vrlValue;
            }
            else
            {
                UpdateDisplay();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && !CommitOnTyping)
            {
                CommitText();
            }
        }

        internal virtual void OnTextMouseDown(MouseEventArgs e) { }

        /// <summary>Leaving the text commits it.</summary>
        internal virtual void OnTextLeave() { CommitText(); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            vrcTextBox.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            vrcTextBox.Enabled = Enabled;
        }

        internal override void ApplyToolTip(System.Windows.Forms.ToolTip toolTip, string text)
        {
            toolTip.SetToolTip(vrcTextBox, text);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            vrcTextBox.Multiline = true;
            vrcTextBox.ScrollBars = ScrollBars.Vertical;
            vrcTextBox.AcceptsReturn = true;
            Size = new Size(100, 96);
        }

        public override string EditorTypeName { get { return "MemoEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemMemoEdit); } }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }
}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Pick-list editor: EditValue is one of Properties.Items (SelectedIndex follows it).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit()
        {
            OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemComboBox); } }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return IsNull(EditValue) ? -1 : Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            get { return SelectedIndex >= 0 ? Properties.Items[SelectedIndex] : null; }
            set { EditValue = value; }
        }

        internal override Control GetPopupContent()
        {
            ListBox vrlList = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle };
            foreach (object vrlItem in Properties.Items)
            {
                vrlList.Items.Add(vrlItem);
            }
            vrlList.SelectedIndex = SelectedIndex;
            vrlList.Size = new Size(Width, Math.Min(Math.Max(Properties.Items.Count, 1), 7) * vrlList.ItemHeight + 4);
            vrlList.MouseClick += (s, e) =>
            {
                int vrlIndex = vrlList.IndexFromPoint(e.Location);
                if (vrlIndex >= 0)
                {
                    Pick(vrlList.Items[vrlIndex]);
                }
            };
            vrlList.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && vrlList.SelectedIndex >= 0)
                {
                    e.Handled = true;
                    Pick(vrlList.SelectedItem);
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    CancelPopup();
                }
            };
            return vrlList;
        }

        private void Pick(object item)
        {
            EditValue = item;
            ClosePopup(PopupCloseMode.Normal);
        }
    }

    /// <summary>Date editor: EditValue holds a DateTime or null; strings set in code are parsed.</summary>
    public class DateEdit : PopupBaseEdit
    {
        public DateEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public override string EditorTypeName { get { return "DateEdit"; } }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value is string vrlText)
                {
                    DateTime vrlDate;
                    value = DateTime.TryParse(vrlText, out vrlDate) ? (object)vrlDate : null;
                }
                base.EditValue = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime DateTime
        {
            get { return EditValue is DateTime vrlDate ? vrlDate : DateTime.MinValue; }
            set { EditValue = value; }
        }

        internal override bool CommitOnTyping { get { return false; } }

        internal override string GetDisplayText()
        {
            return EditValue is DateTime vrlDate ? vrlDate.ToString("d") : base.GetDisplayText();
        }

        internal override bool TryParseText(string text, out object value)
        {
            DateTime vrlDate;
            value = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }
            if (DateTime.TryParse(text, out vrlDate))
            {
                value = vrlDate;
                return true;
            }
            return false;
        }

        internal override Control GetPopupContent()
        {
            MonthCalendar vrlCalendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime vrlDate)
            {
                vrlCalendar.SetDate(vrlDate);
            }
            vrlCalendar.DateSelected += (s, e) =>
            {
                DateTime vrlTime = DateTime;
                EditValue = e.Start.Date + (EditValue is DateTime ? vrlTime.TimeOfDay : TimeSpan.Zero);
                ClosePopup(PopupCloseMode.Normal);
            };
            vrlCalendar.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    CancelPopup();
                }
            };
            return vrlCalendar;
        }
    }

    /// <summary>Number editor: EditValue holds a boxed decimal (numbers and strings are converted).</summary>
    public class CalcEdit : PopupBaseEdit
    {
        /// <summary>
        /// Unlike DevExpress, whose CalcEdit has a drop-down button that opens a calculator, this
        /// class adds no button and supplies no calculator popup, so a number can only be typed or
        /// set in code.
        /// </summary>
        public override string EditorTypeName { get { return "CalcEdit"; } }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = ToDecimal(value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Value
        {
            get { return IsNull(EditValue) ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        internal override bool CommitOnTyping { get { return false; } }

        private static object ToDecimal(object value)
        {
            if (IsNull(value) || value is decimal)
            {
                return value;
            }
            if (value is string vrlText)
            {
                decimal vrlNumber;
                return decimal.TryParse(vrlText, NumberStyles.Number, CultureInfo.CurrentCulture, out vrlNumber) ? (object)vrlNumber : null;
            }
            return value is IConvertible ? (object)Convert.ToDecimal(value) : value;
        }

        internal override bool TryParseText(string text, out object value)
        {
            decimal vrlNumber;
            value = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                value = 0m;
                return true;
            }
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out vrlNumber))
            {
                value = vrlNumber;
                return true;
            }
            return false;
        }
    }

    /// <summary>Colour editor: EditValue holds a Color; the Combo button opens a ColorDialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public override string EditorTypeName { get { return "ColorEdit"; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Color
        {
            get { return EditValue is Color vrlColor ? vrlColor : Color.Empty; }
            set { EditValue = value; }
        }

        internal override bool AllowTyping { get { return false; } }

        internal override string GetDisplayText()
        {
            return EditValue is Color vrlColor ? vrlColor.Name : base.GetDisplayText();
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled)
            {
                return;
            }
            // A modal WinForms ColorDialog stands in for the drop-down colour palette popup that
            // DevExpress's ColorEdit shows.
            using (ColorDialog vrlDialog = new ColorDialog { Color = Color })
            {
                OnPopupShown();
                bool vrlPicked = vrlDialog.ShowDialog(FindForm()) == DialogResult.OK;
                if (vrlPicked)
                {
                    Color = vrlDialog.Color;
                }
                OnPopupClosed(vrlPicked ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
            }
        }
    }

    /// <summary>Check box editor: EditValue holds a bool; CheckedChanged follows every change.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox vrcCheckBox;
        private bool vrcUpdating;

        public CheckEdit()
        {
            vrcCheckBox = new CheckBox { Dock = DockStyle.Fill, AutoSize = false };
            vrcCheckBox.CheckedChanged += CheckBox_CheckedChanged;
            vrcCheckBox.KeyDown += (s, e) => OnKeyDown(e);
            vrcCheckBox.KeyUp += (s, e) => OnKeyUp(e);
            Controls.Add(vrcCheckBox);
            Size = new Size(75, 19);
            base.EditValue = false;
            OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }

        internal override Type DefaultPropertiesType { get { return typeof(RepositoryItemCheckEdit); } }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged;

        [DefaultValue(false)]
        public bool Checked
        {
            get { return EditValue is bool vrlChecked && vrlChecked; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            OnCheckedChanged(EventArgs.Empty);
        }

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            CheckedChanged?.Invoke(this, e);
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!vrcUpdating)
            {
                EditValue = vrcCheckBox.Checked;
                UpdateDisplay();
            }
        }

        internal override void UpdateDisplay()
        {
            if (vrcCheckBox != null && vrcCheckBox.Checked != Checked)
            {
                vrcUpdating = true;
                try
                {
                    vrcCheckBox.Checked = Checked;
                }
                finally
                {
                    vrcUpdating = false;
                }
            }
        }

        internal override void OnPropertiesChanged()
        {
            if (vrcCheckBox != null)
            {
                vrcCheckBox.Text = Properties.Caption;
                vrcCheckBox.AutoCheck = !Properties.ReadOnly;
            }
            base.OnPropertiesChanged();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            vrcCheckBox.Focus();
        }

        internal override void ApplyToolTip(System.Windows.Forms.ToolTip toolTip, string text)
        {
            toolTip.SetToolTip(vrcCheckBox, text);
        }
    }

    /// <summary>Holds an EditValue; no items are configured by the callers.</summary>
    public class RadioGroup : BaseEdit
    {
        /// <summary>
        /// DevExpress's RadioGroup draws one radio button per entry of its Items; this stub defines
        /// no items and adds no radio buttons, so it shows no choices.
        /// </summary>
        public override string EditorTypeName { get { return "RadioGroup"; } }
    }
}

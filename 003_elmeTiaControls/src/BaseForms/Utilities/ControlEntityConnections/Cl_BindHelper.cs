/*
 * Converts values between entity properties and DevExpress or custom controls, choosing a
 * conversion by the control's runtime type. SetValueToControl and GetValueFromControl mirror each
 * other, so a value keeps its stored form both ways: a combo box uses a one-based number, a color
 * an ARGB integer, panel data an XML fragment, and a list its entities. In both methods the first
 * matching branch wins, so branch order decides which conversion a derived control gets.
 * Cl_ControlEntityConnector creates this helper for each transfer.
 */
using System;
using System.Linq;
using System.Text;
using elmeTia.Controls.DictionaryEnumLookUpEdit.View;
using elmeTia.Controls.FormManager.Interface;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Linq;
using System.Drawing;
using elmeTia.Controls.BaseForms.View;

namespace elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections
{
	public class Cl_BindHelper
    {
        /// <summary>
        /// ComboBoxEdit gets the value minus one, so 3 selects index 2 and null or 0 gives -1, no
        /// selection. Any control matched by no branch must be a BaseEdit, because the last branch
        /// casts with as and would get null otherwise.
        /// </summary>
        public virtual void SetValueToControl(Control vrpControl, object vrpValue)
        {
            #region Sprawdzanie typu kontrolki i przypisanie wartości

            // Panel data is stored as a string of sibling XML elements, which is wrapped in one
            // root so XElement.Parse accepts it; malformed text throws. A null value leaves the
            // panel as it is.
            if (vrpControl is I_PanelControlData)
            {
                if (vrpValue != null)
                {
                    StringBuilder pvcText = new StringBuilder();

                    pvcText.Append("<baseroot>");
                    pvcText.Append(vrpValue.ToString());
                    pvcText.Append("</baseroot>");

                    XElement pvcBase = XElement.Parse(pvcText.ToString());
                    (vrpControl as I_PanelControlData).RestoreControlData(pvcBase);
                }
            }
            else if (vrpControl is Cl_DictionaryEnumLookUpEdit)
            {
                int pvcValue;
                // Convert.ToString turns null into an empty string, which fails to parse, so null
                // and non-numeric values clear the editor; "7" becomes 7.
                if (int.TryParse(Convert.ToString(vrpValue), out pvcValue))
                {
                    (vrpControl as Cl_DictionaryEnumLookUpEdit).EditValue = pvcValue;
                }
                else
                {
                    (vrpControl as Cl_DictionaryEnumLookUpEdit).EditValue = null;
                }
            }
            else if (vrpControl.GetType() == typeof(TextEdit) || vrpControl.GetType() == typeof(MemoEdit) || vrpControl.GetType() == typeof(LabelControl))
            {
                // The type comparison is exact, so editors derived from TextEdit, such as
                // ComboBoxEdit or DateEdit, go on to their own branches instead of getting plain
                // text. Null clears the text.
                vrpControl.Text = Convert.ToString(vrpValue);
            }
            else if (vrpControl is ColorEdit)
            {
                (vrpControl as ColorEdit).Color = Color.FromArgb(Convert.ToInt32(vrpValue));
            }
            else if (vrpControl is ComboBoxEdit)
            {
                (vrpControl as ComboBoxEdit).SelectedIndex = Convert.ToInt32(vrpValue) - 1;
            }
            else if (vrpControl is DateEdit)
            {
                // Convert.ToDateTime(null) gives DateTime.MinValue, so null or the minimal date
                // clears the editor. 1 January 2100 leaves the editor's current date untouched,
                // and any other date is set without its time part.
                if (Convert.ToDateTime(vrpValue).Date == DateTime.MinValue.Date)
                {
                    (vrpControl as DateEdit).EditValue = null;
                }
                else if (Convert.ToDateTime(vrpValue).Date != new DateTime(2100, 1, 1)) // sprawdzenie czy to data typu nieskończoność
                {
                    (vrpControl as DateEdit).DateTime = Convert.ToDateTime(vrpValue).Date;
                }
            }
            else if (vrpControl is CheckEdit)
            {
                // A null value leaves the check box unchanged.
                if (vrpValue != null)
                {
                    int pvcCheckedValue;
                    // Integers count as flags, 0 unchecked and any other number checked, so "1"
                    // and 5 give true; anything else, such as "True", goes through
                    // Convert.ToBoolean, which throws on text it cannot read.
                    if (int.TryParse(vrpValue.ToString(), out pvcCheckedValue))
                    {
                        (vrpControl as CheckEdit).Checked = Convert.ToBoolean(pvcCheckedValue);
                    }
                    else
                    {
                        (vrpControl as CheckEdit).Checked = Convert.ToBoolean(vrpValue);
                    }
                }
            }
            else if (vrpControl is CalcEdit)
            {
                (vrpControl as CalcEdit).Value = Convert.ToDecimal(vrpValue);
            }
            else if (vrpControl is UC_BaseList)
            {
                (vrpControl as UC_BaseList).MainBindingSource.DataSource = vrpValue;
            }
            else if (vrpControl is RadioGroup)
            {
                (vrpControl as RadioGroup).EditValue = Convert.ToInt32(vrpValue);
            }
            else if (vrpControl is LookUpEdit)
            {
                int pvcValue;
                if (int.TryParse(Convert.ToString(vrpValue), out pvcValue))
                {
                    // Zero means no selection and clears the editor. Values that are not integers,
                    // null among them, are assigned as they are.
                    if (pvcValue == 0)
                    {
                        (vrpControl as LookUpEdit).EditValue = null;
                    }
                    else
                    {
                        (vrpControl as LookUpEdit).EditValue = pvcValue;
                    }
                }
                else
                {
                    (vrpControl as LookUpEdit).EditValue = vrpValue;
                }
            }
            else
            {
                (vrpControl as BaseEdit).EditValue = vrpValue;
            }
            #endregion
        }

        /// <summary>
        /// Reverse of SetValueToControl: for example, ComboBoxEdit index 2 returns 3 and ColorEdit
        /// returns its ARGB integer. Any unmatched control must be a BaseEdit.
        /// </summary>
        public virtual object GetValueFromControl(Control vrpControl)
        {
            object pvcResult;

            #region Sprawdzanie typu kontrolki i ustawienie odpowiednio przekonwertowanej wartości

            if (vrpControl is I_PanelControlData)
            {
                StringBuilder pvcValue = new StringBuilder();

                // Each top-level node is appended as XML text with no separator or root, matching
                // the wrapping that SetValueToControl adds on the way in.
                foreach (XElement pvcNode in (vrpControl as I_PanelControlData).GetControlData())
                {
                    pvcValue.Append(pvcNode.ToString());
                }
                pvcResult = pvcValue.ToString();
            }
            else if (vrpControl is Cl_DictionaryEnumLookUpEdit)
            {
                pvcResult = (vrpControl as Cl_DictionaryEnumLookUpEdit).EditValue;
            }
            else if (vrpControl.GetType() == typeof(TextEdit) || vrpControl.GetType() == typeof(MemoEdit) || vrpControl.GetType() == typeof(LabelControl))
            {
                // Trailing whitespace is dropped, so "abc  " comes back as "abc"; leading spaces
                // stay.
                pvcResult = vrpControl.Text.TrimEnd();
            }
            else if (vrpControl is DevExpress.XtraEditors.ColorEdit)
            {
                pvcResult = (vrpControl as DevExpress.XtraEditors.ColorEdit).Color.ToArgb();
            }
            else if (vrpControl is DevExpress.XtraEditors.ComboBoxEdit)
            {
                // The zero-based index is stored one-based, so no selection (-1) becomes 0 and the
                // first item becomes 1.
                pvcResult = (vrpControl as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex + 1;
            }
            else if (vrpControl is DevExpress.XtraEditors.CheckEdit)
            {
                pvcResult = (vrpControl as DevExpress.XtraEditors.CheckEdit).Checked;
            }
            else if (vrpControl is DevExpress.XtraEditors.CalcEdit)
            {
                // Returns the raw EditValue, not the Value property that SetValueToControl writes.
                pvcResult = (vrpControl as DevExpress.XtraEditors.CalcEdit).EditValue;
            }
            else if (vrpControl is DevExpress.XtraEditors.DateEdit)
            {
                // Only the date part is returned; the time of day is cut off.
                pvcResult = (vrpControl as DevExpress.XtraEditors.DateEdit).DateTime.Date;
            }
            else if (vrpControl is RadioGroup)
            {
                pvcResult = (vrpControl as RadioGroup).EditValue;
            }
            else if (vrpControl is UC_BaseList)
            {
                // The list's entities come by reflection from a public method named GetAllEntities
                // on the control's runtime type, called with no arguments.
                MethodInfo pvcGetAllEntitiesMethod = vrpControl.GetType().GetMethod("GetAllEntities");
                pvcResult = pvcGetAllEntitiesMethod.Invoke(vrpControl, null);
            }
            else
            {
                pvcResult = (vrpControl as BaseEdit).EditValue;
            }
            #endregion

            return pvcResult;
        }
    }
}

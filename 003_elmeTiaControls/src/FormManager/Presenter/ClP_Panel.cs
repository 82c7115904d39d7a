/*
 * Saves and restores the filter controls of a module panel as XML. GetModuleFilters writes a
 * "Filters" element with one Filter per supported control of a group; RestoreModuleFromData parses
 * the module's Data string and hands any "Filters" child to RestoreFiltersData, which finds each
 * control by its stored name anywhere under the view and puts its value back. The view's
 * IsBeingRestored flag is true for the whole restore and is reset in finally, even when parsing
 * throws.
 */
using DevExpress.XtraEditors;
using FormManager.Utilities;
using elmeTia.Controls.MenuManager.Business;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Utilities;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;

namespace elmeTia.Controls.FormManager.Presenter
{
    public class ClP_Panel
    {
        /// <summary>
        /// Used as I_BasePanel and, during restore, cast to Control to search its child controls.
        /// </summary>
        private I_BasePanel vrcView;

        public ClP_Panel(I_BasePanel vrpView)
        {
            vrcView = vrpView;
        }

        public void RestoreModuleFromData()
        {
            vrcView.IsBeingRestored = true;           
            try
            {
                // Null or empty Data means nothing to restore; malformed XML throws from
                // XElement.Parse and is rethrown.
                if (vrcView.Module != null)
                {
                    if (vrcView.Module.Data != null)
                    {
                        if (vrcView.Module.Data != String.Empty)
                        {
                            XElement vrlDataConnectorXML = XElement.Parse(vrcView.Module.Data);
                            // Only children named "Filters" are handled; any other element is
                            // ignored.
                            foreach (XElement vrlElement in vrlDataConnectorXML.Elements())
                            {
                                if (vrlElement.Name == "Filters")
                                {
                                    RestoreFiltersData(vrlElement);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {                
                throw;
            }
            finally
            {
                vrcView.IsBeingRestored = false;
            }
        }

        /// <summary>
        /// Only the direct children of the group are saved, not nested controls. Each Filter keeps
        /// the control name, which restore uses to find the control. Dates use the current
        /// culture's short date format, and an empty date is stored as an empty value.
        /// </summary>
        public XElement GetModuleFilters(GroupControl vrpGroup)
        {
            string vrlFilterValue = string.Empty;
            // The check order sets the format: a control implementing I_PanelControlData writes
            // its own XML even if it is also a DateEdit or LookUpEdit, and any other control is
            // skipped.
            XElement vrlFilters = new XElement("Filters");

            foreach (var vrlControl in vrpGroup.Controls)
            {
                if (vrlControl is I_PanelControlData)
                {
                    XElement vrlFilter = new XElement("Filter", new XAttribute("name", (vrlControl as Control).Name), new XElement("ControlName", (vrlControl as Control).Name), new XElement("ControlType", vrlControl.GetType().ToString()));
                    XElement vrlValue = new XElement("Value");
                    foreach (XElement item in (vrlControl as I_PanelControlData).GetControlData())
                    {
                        vrlValue.Add(item);
                    }
                    vrlFilter.Add(vrlValue);
                    vrlFilters.Add(vrlFilter);

                }
                else if (vrlControl is DateEdit)
                {
                    // Convert.ToDateTime(null) returns DateTime.MinValue, so a null EditValue does
                    // not throw here and the next line stores an empty value for it.
                    DateTime vrlDate = Convert.ToDateTime((vrlControl as DateEdit).EditValue); 
                    XElement vrlFilter = new XElement("Filter", new XAttribute("name", (vrlControl as Control).Name), new XElement("ControlName", (vrlControl as Control).Name), new XElement("ControlType", vrlControl.GetType().ToString()), new XElement("Value", (vrlControl as DateEdit).EditValue == null ? "" : vrlDate.ToShortDateString()));
                    vrlFilters.Add(vrlFilter);
                }
                else if (vrlControl is LookUpEdit)
                {
                    // A null EditValue produces an empty Value element.
                    XElement vrlFilter = new XElement("Filter", new XAttribute("name", (vrlControl as Control).Name), new XElement("ControlName", (vrlControl as Control).Name), new XElement("ControlType", vrlControl.GetType().ToString()), new XElement("Value", (vrlControl as LookUpEdit).EditValue));
                    vrlFilters.Add(vrlFilter);
                }
            }
            return vrlFilters;
        }
        
        private void RestoreFiltersData(XElement vrpFilters)
        {
            foreach (var item in vrpFilters.Elements())
            {
                // Accessing Value throws NullReferenceException when a Filter lacks ControlName,
                // ControlType or Value.
                string vrlControlName = item.Element("ControlName").Value;
                string vrlControlType = item.Element("ControlType").Value;
                string vrlEditValue = item.Element("Value").Value;

                // The search includes nested controls and takes the first match; names no longer
                // present are skipped.
                Control vrlControl = (vrcView as Control).Controls.Find(vrlControlName, true).FirstOrDefault();
                if (vrlControl != null)
                {
                    // Custom controls receive the whole Value element, while DateEdit and
                    // LookUpEdit receive its text as a string.
                    if (vrlControl is I_PanelControlData)
                    {
                        (vrlControl as I_PanelControlData).RestoreControlData(item.Element("Value"));
                    }
                    else if (vrlControl is DateEdit)
                    {
                        (vrlControl as DateEdit).EditValue = vrlEditValue;
                    }
                    else if (vrlControl is LookUpEdit)
                    {
                        (vrlControl as LookUpEdit).EditValue = vrlEditValue;
                    }                    
                }
            }
        }
    }
}

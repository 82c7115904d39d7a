/*
 * Stores window sizes in one XML file under the user's application data folder, with one Form
 * element per unique name holding Width and Height attributes. Each load and save reads the file
 * again, so only the path and the name are kept between calls. Saving adds the element on first
 * use, overwrites it after that, creates the folder and rewrites the whole file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using elmeTia.Controls.ViewForm.Interface;
using elmeTia.Utilities;

namespace elmeTia.Controls.ViewForm.Utilities
{
    /// <summary>
    /// Zapamiętuje rozmiar okna pod jego unikalną nazwą, w pliku użytkownika programu
    /// (%APPDATA%\elmeTia\[nazwa programu]\FormSizes.xml).
    /// </summary>
    public class Cl_ViewFormSupervisor : I_ViewFormSupervisor
    {
        private readonly string vrcFileName;
        private readonly string vrcUniqueName;

        public Cl_ViewFormSupervisor(I_Common vrpCommon, string vrpUniqueName)
        {
            vrcUniqueName = vrpUniqueName;
            // The path depends on ProgramName, so each program gets its own file.
            vrcFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "elmeTia", vrpCommon.ProgramName, "FormSizes.xml");
        }

        public void LoadFormSize(I_ViewFormInfo vrpForm)
        {
            XElement vrlForm = GetFormElement(LoadSizes());

            // With no entry for this name, the form keeps its current size.
            if (vrlForm != null)
            {
                // The explicit int casts need both attributes; an element missing either one makes
                // the cast throw.
                vrpForm.Size = new Size((int)vrlForm.Attribute("Width"), (int)vrlForm.Attribute("Height"));
            }
        }

        public void SaveFormSize(I_ViewFormInfo vrpForm)
        {
            XElement vrlSizes = LoadSizes();
            XElement vrlForm = GetFormElement(vrlSizes);

            if (vrlForm == null)
            {
                vrlForm = new XElement("Form", new XAttribute("Name", vrcUniqueName));
                vrlSizes.Add(vrlForm);
            }

            vrlForm.SetAttributeValue("Width", vrpForm.Size.Width);
            vrlForm.SetAttributeValue("Height", vrpForm.Size.Height);

            // This does nothing when the folder exists, and creates it on the first save.
            Directory.CreateDirectory(Path.GetDirectoryName(vrcFileName));
            vrlSizes.Save(vrcFileName);
        }

        private XElement LoadSizes()
        {
            // A missing file gives an empty root, so loading finds nothing and saving starts a new
            // file.
            return File.Exists(vrcFileName) ? XElement.Load(vrcFileName) : new XElement("FormSizes");
        }

        private XElement GetFormElement(XElement vrpSizes)
        {
            // With duplicate names, only the first matching element is read and updated.
            return vrpSizes.Elements("Form").FirstOrDefault(e => (string)e.Attribute("Name") == vrcUniqueName);
        }
    }
}

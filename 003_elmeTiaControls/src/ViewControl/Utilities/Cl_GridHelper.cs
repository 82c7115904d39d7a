using System.Collections.Generic;
using System.Windows.Forms;

namespace elmeTia.Controls.ViewControl.Utilities
{
    public class Cl_GridHelper
    {
        /// <summary>
        /// Stała nazwa kontrolki: typ formy i nazwy kontrolek od formy w dół, np.
        /// "Firma.Frm_Customers.groupControl.vruList". Forma sama daje nazwę swojego typu.
        /// </summary>
        public string GetUniqueName(Control vrpControl)
        {
            List<string> vrlNames = new List<string>();

            for (Control vrlControl = vrpControl; vrlControl != null; vrlControl = vrlControl.Parent)
            {
                if (vrlControl is Form || vrlControl.Parent == null)
                {
                    vrlNames.Insert(0, vrlControl.GetType().FullName);
                    break;
                }

                vrlNames.Insert(0, vrlControl.Name);
            }

            return string.Join(".", vrlNames);
        }
    }
}

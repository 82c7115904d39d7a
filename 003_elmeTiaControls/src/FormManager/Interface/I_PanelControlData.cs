using System.Collections.Generic;
using System.Xml.Linq;

namespace elmeTia.Controls.FormManager.Interface
{
    /// <summary>
    /// Kontrolka filtra, która sama zapisuje i odtwarza swój stan (XML).
    /// </summary>
    public interface I_PanelControlData
    {
        IEnumerable<XElement> GetControlData();

        void RestoreControlData(XElement vrpValue);
    }
}

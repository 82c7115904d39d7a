/*
 * A grid control with saved layouts: GetViewsToSave gives its serializable views by name, and
 * GetGridData gives the grid layout as bytes.
 */
using System.Collections.Generic;
using DevExpress.Utils.Serializing;

namespace elmeTia.Controls.ViewControl.Inteface
{
    /// <summary>
    /// Kontrolka siatki z zapisywanymi widokami.
    /// </summary>
    public interface I_ViewControl
    {
        bool SaveAs { get; set; }

        void Save();

        IEnumerable<KeyValuePair<string, ISupportXtraSerializer>> GetViewsToSave();

        byte[] GetGridData();
    }
}

using System.Windows.Forms;
using elmeTia.Controls.BaseForms.Interface;

namespace elmeTia.Controls.ViewControl.Inteface
{
    /// <summary>
    /// Okno "Widok"; prezenter podaje mu siatkę podglądu.
    /// </summary>
    interface I_View : I_EntityBaseForm
    {
        Control GridControl { get; set; }
    }
}

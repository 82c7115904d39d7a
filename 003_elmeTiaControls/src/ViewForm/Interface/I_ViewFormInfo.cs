using System.Drawing;

namespace elmeTia.Controls.ViewForm.Interface
{
    /// <summary>
    /// Okno, którego rozmiar jest zapamiętywany (I_ViewFormSupervisor).
    /// </summary>
    public interface I_ViewFormInfo
    {
        Size Size { get; set; }
    }
}

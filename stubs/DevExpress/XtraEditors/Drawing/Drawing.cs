// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Painters are not used by the stand-in (WinForms draws); kept for registration.</summary>
    public class BaseEditPainter
    {
    }

    public class ButtonEditPainter : BaseEditPainter
    {
    }

    /// <summary>The button being pressed.</summary>
    public class EditorButtonObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }
}

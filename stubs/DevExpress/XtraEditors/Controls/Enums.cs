// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Kind of an editor button; the editor acts on it (Combo opens the popup).</summary>
    public enum ButtonPredefines { Glyph, Combo, Delete, Ellipsis }

    public enum PopupCloseMode { Normal, Cancel, Immediate }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BorderStyles { Default, NoBorder, Simple }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight }
}

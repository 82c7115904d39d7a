// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta) { }

        public DXMouseEventArgs(MouseEventArgs e) : this(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }

        /// <summary>Set by a handler to mark the mouse event as dealt with.</summary>
        public bool Handled { get; set; }

        /// <summary>Never returns null: plain WinForms arguments are wrapped.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e);
        }
    }
}

/*
 * Marks which edges of a grid view the mouse cursor is near, storing GoLeft, GoRight, GoUp and
 * GoDown flags on the scroll info built for this helper and view.
 */
using DevExpress.XtraGrid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;

namespace elmeTia.Controls.DragAndDrop.AutoScroll
{
    public class Cl_ScrollHelper
    {
        private readonly GridControl vrcGrid;
        private readonly GridView vrcView;
        private readonly Cl_ScrollInfo vrcScrollInfo;
        private readonly E_ScrollHelperParameter vrcScrollType;

        public Cl_ScrollHelper(GridView vrpView, E_ScrollHelperParameter vrpScrollType)
        {
            vrcGrid = vrpView.GridControl;
            vrcView = vrpView;

            vrcScrollInfo = new Cl_ScrollInfo(this, vrpView);
            vrcScrollType = vrpScrollType;
        }

        public void ScrollIfNeeded()
        {
            var cursorPos = vrcGrid.PointToClient(Control.MousePosition);
            Rectangle gridRect = vrcView.ViewRect;

            // Each flag is true inside an open band that reaches the enum's integer value on both
            // sides of an edge; with a value of 20 and the view's left edge at 0, GoLeft holds for
            // X from -19 to 19.
            vrcScrollInfo.GoLeft = cursorPos.X > gridRect.Left - (int)vrcScrollType && cursorPos.X < gridRect.Left + (int)vrcScrollType;
            vrcScrollInfo.GoRight = cursorPos.X > gridRect.Right - (int)vrcScrollType && cursorPos.X < gridRect.Right + (int)vrcScrollType;
            vrcScrollInfo.GoUp = cursorPos.Y < gridRect.Top + (int)vrcScrollType && cursorPos.Y > gridRect.Top - (int)vrcScrollType;
            vrcScrollInfo.GoDown = cursorPos.Y > gridRect.Bottom - (int)vrcScrollType && cursorPos.Y < gridRect.Bottom + (int)vrcScrollType;

        }
    }
}

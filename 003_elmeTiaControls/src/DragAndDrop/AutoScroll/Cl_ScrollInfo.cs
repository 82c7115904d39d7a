/*
 * Setting any direction flag starts a 100 ms timer, and clearing all four stops it. On each tick,
 * the owning Cl_ScrollHelper first re-evaluates the flags. Then, for each flag still set, the view
 * moves one row up or down, or 20 pixels left or right.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace elmeTia.Controls.DragAndDrop.AutoScroll
{
    /// <summary>
    /// Przewija widok, dopóki ustawiony jest któryś z kierunków. Co takt zegara kierunki są
    /// wyliczane ponownie z położenia kursora (Cl_ScrollHelper.ScrollIfNeeded); po puszczeniu
    /// przycisku myszy przewijanie się kończy.
    /// </summary>
    public class Cl_ScrollInfo
    {
        /// <summary>
        /// At the 100 ms interval this gives 200 pixels per second horizontally.
        /// </summary>
        private const int cnsHorizontalStep = 20;

        private readonly Cl_ScrollHelper vrcOwner;
        private readonly GridView vrcView;
        private readonly Timer vrcTimer;
        private bool vrcGoLeft;
        private bool vrcGoRight;
        private bool vrcGoUp;
        private bool vrcGoDown;

        public Cl_ScrollInfo(Cl_ScrollHelper vrpOwner, GridView vrpView)
        {
            vrcOwner = vrpOwner;
            vrcView = vrpView;
            vrcTimer = new Timer { Interval = 100 };
            vrcTimer.Tick += vrcTimer_Tick;
        }

        public bool GoLeft { get { return vrcGoLeft; } set { vrcGoLeft = value; UpdateTimer(); } }

        public bool GoRight { get { return vrcGoRight; } set { vrcGoRight = value; UpdateTimer(); } }

        public bool GoUp { get { return vrcGoUp; } set { vrcGoUp = value; UpdateTimer(); } }

        public bool GoDown { get { return vrcGoDown; } set { vrcGoDown = value; UpdateTimer(); } }

        private void UpdateTimer()
        {
            vrcTimer.Enabled = vrcGoLeft || vrcGoRight || vrcGoUp || vrcGoDown;
        }

        private void vrcTimer_Tick(object sender, System.EventArgs e)
        {
            // Checked before ScrollIfNeeded, so a released button stops the scrolling without
            // another re-evaluation. All four fields are cleared directly and the timer is updated
            // once.
            if (Control.MouseButtons == MouseButtons.None)
            {
                vrcGoLeft = vrcGoRight = vrcGoUp = vrcGoDown = false;
                UpdateTimer();
                return;
            }

            vrcOwner.ScrollIfNeeded();

            if (vrcGoUp)
            {
                // Vertical scrolling moves by whole rows, one per tick. When both vertical flags
                // are set, the two steps cancel out.
                vrcView.TopRowIndex--;
            }
            if (vrcGoDown)
            {
                vrcView.TopRowIndex++;
            }
            if (vrcGoLeft)
            {
                vrcView.LeftCoord -= cnsHorizontalStep;
            }
            if (vrcGoRight)
            {
                vrcView.LeftCoord += cnsHorizontalStep;
            }
        }
    }
}

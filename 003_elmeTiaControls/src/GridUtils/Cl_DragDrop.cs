/*
 * Starts a WinForms drag of one DevExpress grid row typed as T. CreateDrag attaches MouseDown and
 * MouseMove handlers and stores an optional converter. A left press on a data row is remembered in
 * vrcDownHitInfo, the only state the two handlers share. Once the pointer leaves the system drag
 * rectangle around that press, MouseMove reads the row, hands it to DoDrag and forgets the press,
 * so each drag needs a fresh press. AllowDrag, true from construction, is checked at every step.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace elmeTia.Controls.GridUtils
{
    public class Cl_DragDrop<T>
    {
        /// <summary>
        /// Hit info of the last left press on a data row; null when no drag is pending. Set by
        /// MouseDown, read by MouseMove and GetRow, and cleared after each drag.
        /// </summary>
        GridHitInfo vrcDownHitInfo = null;
        GridControl vrcGridControl = null;
        /// <summary>
        /// Optional converter from the row entity to the drag payload; null means the entity itself
        /// is dragged.
        /// </summary>
        Func<T, object> vrcDragAction = null;

        /// <summary>
        /// Funkcjonalność drag&amp;drop dla siatki DevExpress.
        /// </summary>
        /// <param name="vrpGridControl">Kontroler DevExpress</param>
        public Cl_DragDrop(GridControl vrpGridControl)
        {
            vrcGridControl = vrpGridControl;
            AllowDrag = true;
        }

        /// <summary>
        /// Włącza Drag
        /// </summary>
        public virtual void CreateDrag(Func<T, object> vrpDragAction)
        {
            // Nothing can be dragged until this runs, since only it attaches the handlers.
            vrcGridControl.MouseDown += new MouseEventHandler(grcGridControl_MouseDown);
            vrcGridControl.MouseMove += new MouseEventHandler(grcGridControl_MouseMove);

            vrcDragAction = vrpDragAction;
        }

        /// <inheritdoc />
        protected virtual void grcGridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (AllowDrag)
            {
                GridControl vrlGridControl = sender as GridControl;
                if (vrlGridControl != null)
                {
                    GridView vrlView = vrlGridControl.FocusedView as GridView;
                    // Cleared on every press, so a press with another button or outside a data row
                    // cannot resume an earlier drag.
                    vrcDownHitInfo = null;

                    if (vrlView != null)
                    {
                        GridHitInfo vrlHitInfo = vrlView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

                        // Negative row handles, such as group rows, are not recorded and so never
                        // start a drag.
                        if (e.Button == MouseButtons.Left && vrlHitInfo.RowHandle >= 0)
                        {
                            vrcDownHitInfo = vrlHitInfo;
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        protected virtual void grcGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (AllowDrag)
            {
                GridControl vrlGridControl = sender as GridControl;
                if (vrlGridControl != null)
                {
                    GridView vrlView = vrlGridControl.FocusedView as GridView;
                    if (e.Button == MouseButtons.Left && vrcDownHitInfo != null)
                    {
                        System.Drawing.Size vrlDragSize = System.Windows.Forms.SystemInformation.DragSize;
                        // Rectangle of DragSize centred on the press. If DragSize were 4x4 and the
                        // press at (100, 50), it would cover x 98 to 101 and y 48 to 51, so a move
                        // to (102, 50) starts the drag.
                        System.Drawing.Rectangle vrlDragRect = new System.Drawing.Rectangle(
                            new System.Drawing.Point(vrcDownHitInfo.HitPoint.X - vrlDragSize.Width / 2, vrcDownHitInfo.HitPoint.Y - vrlDragSize.Height / 2), vrlDragSize);

                        if (!vrlDragRect.Contains(new System.Drawing.Point(e.X, e.Y)))
                        {
                            object vrlObject = this.GetRow(vrlView);
                            DoDrag(vrlView, vrlObject);

                            // DoDragDrop returns only after the drop ends. Clearing here makes one
                            // press start at most one drag, and Handled keeps the grid from acting
                            // on the same move.
                            vrcDownHitInfo = null;
                            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Włącza Drag
        /// </summary>
        protected virtual void DoDrag(GridView vrpGridView, object vrpObject)
        {
            if (AllowDrag)
            {
                if (!(vrpObject is T))
                {
                    throw new ArgumentException(string.Format("{0} nie jest obiektem typu {1}.", vrpObject.GetType(), typeof(T)));
                }

                T vrlEntity = (T)vrpObject;

                if (vrcDragAction != null)
                {
                    // The converter's result, not the entity, becomes the drag data, and Move is
                    // the only effect offered to drop targets.
                    vrpGridView.GridControl.DoDragDrop(vrcDragAction(vrlEntity), DragDropEffects.Move);
                }
                else
                {
                    vrpGridView.GridControl.DoDragDrop(vrlEntity, DragDropEffects.Move);
                }                
            }
        }

        /// <summary>
        /// Zwraca wartość z siatki.
        /// </summary>
        protected virtual object GetRow(GridView vrpGridView)
        {
            // Reads the row under the original press, not the focused row. It is valid only while
            // vrcDownHitInfo is set, which MouseMove checks first.
            return vrpGridView.GetRow(vrcDownHitInfo.RowHandle);
        }

        /// <inheritdoc />
        public bool AllowDrag { get; set; }
    }
}

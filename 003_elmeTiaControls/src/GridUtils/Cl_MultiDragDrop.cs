/*
 * Uses the same press-then-move drag flow as the single-row variant, but the payload is every
 * selected row of the focused GridView, cast to T. A left press on a data row only arms the drag.
 * Once the pointer leaves the drag rectangle, MouseMove snapshots the selection through GetRow,
 * and DoDrag casts it and optionally converts it before the armed press is cleared. AllowDrag,
 * true from construction, gates every step.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using System.Collections.Generic;
using System.Linq;

namespace elmeTia.Controls.GridUtils
{
    public class Cl_MultiDragDrop<T>
    {
        /// <summary>
        /// The armed press; null when no drag is pending. Its row only decides whether a drag
        /// starts and is not itself added to the payload.
        /// </summary>
        GridHitInfo vrcDownHitInfo = null;
        readonly GridControl vrcGridControl = null;
        /// <summary>
        /// Optional converter from the selected entities to drag data; null drags the cast sequence
        /// itself.
        /// </summary>
        Func<IEnumerable<T>, object> vrcDragAction = null;

        /// <summary>
        /// Funkcjonalność drag&amp;drop dla siatki DevExpress.
        /// </summary>
        /// <param name="vrpGridControl">Kontroler DevExpress</param>
        public Cl_MultiDragDrop(GridControl vrpGridControl)
        {
            vrcGridControl = vrpGridControl;
            AllowDrag = true;
        }

        /// <summary>
        /// Włącza Drag
        /// </summary>
        public virtual void CreateDrag(Func<IEnumerable<T>, object> vrpDragAction)
        {
            vrcGridControl.MouseDown += new MouseEventHandler(grcGridControl_MouseDown);
            vrcGridControl.MouseMove += new MouseEventHandler(grcGridControl_MouseMove);

            vrcDragAction = vrpDragAction;
        }

        /// <inheritdoc />
        protected virtual void grcGridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (AllowDrag)
            {
                if (sender is GridControl vrlGridControl)
                {
                    var vrlView = vrlGridControl.FocusedView as GridView;
                    // Reset on each press, so a right click or a click off the rows disarms an
                    // earlier press.
                    vrcDownHitInfo = null;

                    if (vrlView != null)
                    {
                        GridHitInfo vrlHitInfo = vrlView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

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
                if (sender is GridControl vrlGridControl)
                {
                    var vrlView = vrlGridControl.FocusedView as GridView;
                    if (e.Button == MouseButtons.Left && vrcDownHitInfo != null)
                    {
                        System.Drawing.Size vrlDragSize = System.Windows.Forms.SystemInformation.DragSize;
                        // With a press at (100, 50) and a 4x4 DragSize, the rectangle covers x 98
                        // to 101 and y 48 to 51; any move beyond it starts the drag.
                        System.Drawing.Rectangle vrlDragRect = new System.Drawing.Rectangle(
                            new System.Drawing.Point(vrcDownHitInfo.HitPoint.X - vrlDragSize.Width / 2, vrcDownHitInfo.HitPoint.Y - vrlDragSize.Height / 2), vrlDragSize);

                        if (!vrlDragRect.Contains(new System.Drawing.Point(e.X, e.Y)))
                        {
                            // ToList takes the selection once, before the drag, so the GetRow
                            // iterator is not run again when the payload is read.
                            var vrlObjects = this.GetRow(vrlView).ToList();
                            DoDrag(vrlView, vrlObjects);

                            vrcDownHitInfo = null;
                            // One press starts at most one drag, and Handled keeps the grid from
                            // processing this move itself.
                            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Włącza Drag
        /// </summary>
        protected virtual void DoDrag(GridView vrpGridView, IEnumerable<object> vrpObjects)
        {
            if (AllowDrag)
            {
                // Cast is deferred. A row that is not a T throws InvalidCastException only when
                // the converter or the drop target enumerates it, and an empty selection gives an
                // empty sequence.
                IEnumerable<T> vrlEntities = vrpObjects.Cast<T>();

                if (vrcDragAction != null)
                {
                    vrpGridView.GridControl.DoDragDrop(vrcDragAction(vrlEntities), DragDropEffects.Move);
                }
                else
                {
                    vrpGridView.GridControl.DoDragDrop(vrlEntities, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Zwraca wartość z siatki.
        /// </summary>
        protected virtual IEnumerable<object> GetRow(GridView vrpGridView)
        {
            // Handles of all selected rows; when nothing is selected, nothing is yielded.
            var vrlSelectedRows = vrpGridView.GetSelectedRows();

            foreach (var vrlSelectedRow in vrlSelectedRows)
            {
                yield return vrpGridView.GetRow(vrlSelectedRow);
            }
        }

        /// <inheritdoc />
        public bool AllowDrag { get; set; }
    }
}

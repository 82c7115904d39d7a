/*
 * Specializes the drag mover for a DevExpress GridControl as source and any controls as targets,
 * using the focused GridView for hit tests and selected rows. After handlers accept a drop onto a
 * control other than the source grid, and while RemoveFromGridWhenDropSuccess is on, as every
 * constructor sets it, the dragged rows are taken out of the grid's BindingSource list and
 * OnRemovedRowsFromParentGrid is raised.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;

namespace elmeTia.Controls.DragAndDrop
{
    public class Cl_GridDragDropMover<E> : Cl_BaseDragDropMover<GridControl, System.Windows.Forms.Control, E>
        where E : class
    {
        /// <summary>
        /// Raised after dragged rows have been removed from the source grid's data.
        /// </summary>
        public event DragDrop OnRemovedRowsFromParentGrid;

        public bool RemoveFromGridWhenDropSuccess { get; set; }

        public Cl_GridDragDropMover(GridControl vrpParentGridControl, System.Windows.Forms.Control vrpChildGridControl)
            : base(vrpParentGridControl, vrpChildGridControl)
        {
            this.RemoveFromGridWhenDropSuccess = true;
        }

        public Cl_GridDragDropMover(GridControl vrpParentGridControl,
                                    IEnumerable<System.Windows.Forms.Control> vrpChildGridControls)
            : base(vrpParentGridControl, vrpChildGridControls)
        {
            this.RemoveFromGridWhenDropSuccess = true;
        }

        public Cl_GridDragDropMover(GridControl vrpParentGridControl,
                                    params System.Windows.Forms.Control[] vrpChildGridControls)
            : base(vrpParentGridControl, vrpChildGridControls)
        {
            this.RemoveFromGridWhenDropSuccess = true;
        }


        /// <summary>
        /// Only a press inside a row yields a point; presses on headers or empty space, or a
        /// focused view that is not a GridView, start no drag.
        /// </summary>
        protected override Point? GetHitInfo(GridControl vrpParentGridControl, int vrpX, int vrpY)
        {
            var vrcGridView = vrpParentGridControl.FocusedView as GridView;
            if (vrcGridView != null)
            {
                var vrcHitInfo = vrcGridView.CalcHitInfo(new Point(vrpX, vrpY));
                if (vrcHitInfo.InRow)
                {
                    return vrcHitInfo.HitPoint;
                }
            }
            return null;
        }

        protected override IEnumerable<object> GetSelectedObjects(GridControl vrpParentGridControl)
        {
            var vrcView = vrpParentGridControl.FocusedView as GridView;
            // GetSelectedRows gives row handles and GetRow maps each one to its object; being an
            // iterator, this runs only when DoDrag enumerates it.
            foreach (int vrcRow in vrcView.GetSelectedRows())
            {
                yield return vrcView.GetRow(vrcRow);
            }
        }

        protected override bool DragDropOnChild(System.Windows.Forms.Control vrpChildGridControl,
                                                System.Windows.Forms.DragEventArgs vrpDragEventArgs)
        {
            // Continues only when OnDragDropped handlers set IsDragOk.
            if (base.DragDropOnChild(vrpChildGridControl, vrpDragEventArgs))
            {
                var vrlDragParameter = GetContainerFromEventArgs(vrpDragEventArgs);
                var vrlParentGridControl = vrlDragParameter.Parent;

                // A drop back onto the source grid keeps its rows.
                if (!ReferenceEquals(vrlParentGridControl, vrpChildGridControl))
                {
                    if (RemoveFromGridWhenDropSuccess)
                    {
                        // Rows are removed only through a BindingSource set as the grid's
                        // DataSource; a grid bound to its list directly keeps its rows.
                        var vrcGridDataSource = vrlParentGridControl.DataSource as System.Windows.Forms.BindingSource;

                        IEnumerable<E> vrcGridParentList = null;

                        // Any IEnumerable<E> behind the BindingSource qualifies; the first
                        // matching type decides the cast.
                        if (vrcGridDataSource != null && vrcGridDataSource.DataSource is List<E>)
                        {
                            vrcGridParentList = vrcGridDataSource.DataSource as List<E>;
                        }
                        else if (vrcGridDataSource != null && vrcGridDataSource.DataSource is ICollection<E>)
                        {
                            vrcGridParentList = vrcGridDataSource.DataSource as ICollection<E>;
                        }
                        else if (vrcGridDataSource != null && vrcGridDataSource.DataSource is IEnumerable<E>)
                        {
                            vrcGridParentList = vrcGridDataSource.DataSource as IEnumerable<E>;
                        }

                        if (vrcGridParentList != null)
                        {
                            // A new list replaces the source and the old one is left unchanged;
                            // Except uses E's default equality and returns distinct items, so [a,
                            // b, a, c] minus [b] gives [a, c].
                            vrcGridDataSource.DataSource = vrcGridParentList.Except(vrlDragParameter.Rows).ToList();
                            // Makes the grid reload from the replaced list.
                            vrlDragParameter.Parent.RefreshDataSource();

                            if (OnRemovedRowsFromParentGrid != null)
                            {
                                OnRemovedRowsFromParentGrid(this,
                                                            new Cl_DropEventArgs<GridControl,
                                                                System.Windows.Forms.
                                                                Control, E>(vrpDragEventArgs.X, vrpDragEventArgs.Y,
                                                                            vrlDragParameter.Parent, vrpChildGridControl,
                                                                            vrlDragParameter.Rows));
                            }
                        }
                        // True even when no BindingSource over E was found and nothing was
                        // removed.
                        return true;
                    }
                }
            }
            // Also false when the drop was accepted but RemoveFromGridWhenDropSuccess is off.
            return false;
        }
    }
}

/*
 * Links a parent control as drag source to child controls as drop targets. A left-button press on
 * the parent records a hit point, and moving beyond the system drag rectangle packs the parent's
 * selected objects, cast to E, together with the parent into a container and starts a Move drag. A
 * child's DragOver sets the effect through a replaceable function, and its DragDrop raises
 * OnDragDropped and returns the handlers' IsDragOk; both act only for containers from this mover's
 * parent. Dispose unhooks every handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace elmeTia.Controls.DragAndDrop
{
    public abstract class Cl_BaseDragDropMover<T, U, E> : IDisposable
        where T : Control
        where U : Control
        where E : class
    {
        /// <summary>
        /// Static, so shared by all movers of the same T, U and E: a press on any of their parents
        /// sets it and the first drop they accept clears it, so each drop needs a press before it.
        /// </summary>
        private static bool vrcCanDrop = false;
        private readonly T vrcParentGridControl;
        private readonly IEnumerable<U> vrcChildGridControls;
        private Func<U, IEnumerable<E>, DragDropEffects> vrcDragEffectAction;
        public event DragDrop OnDragDropped;

        public Cl_BaseDragDropMover(T vrpParentGridControl, U vrpChildGridControl)
            : this(vrpParentGridControl, new[] { vrpChildGridControl })
        {
        }

        public Cl_BaseDragDropMover(T vrpParentGridControl, params U[] vrpChildGridControls)
            : this(vrpParentGridControl, vrpChildGridControls.AsEnumerable())
        {

        }

        public Cl_BaseDragDropMover(T vrpParentGridControl, IEnumerable<U> vrpChildGridControls)
        {
            this.vrcParentGridControl = vrpParentGridControl;
            this.vrcChildGridControls = vrpChildGridControls;

            if (vrpParentGridControl == null)
            {
                throw new ArgumentNullException("Obiekt vrcParentGridControl nie może być null.");
            }

            if (vrpChildGridControls == null)
            {
                throw new ArgumentNullException("Obiekt vrpChildGridControl nie może być null.");
            }

            InitControls();
            SetDefaultDragEffectAction();
            AllowDrag = true;
        }

        protected virtual void InitControls()
        {
            vrcParentGridControl.MouseMove += new MouseEventHandler(vrcParentGridControl_MouseMove);
            vrcParentGridControl.MouseDown += new MouseEventHandler(vrcParentGridControl_MouseDown);

            // Dispose enumerates this same sequence to unhook these handlers, so it must yield the
            // same controls both times.
            foreach (U vrlChildControl in vrcChildGridControls)
            {
                vrlChildControl.DragOver += new DragEventHandler(vrcChildGridControl_DragOver);
                vrlChildControl.DragDrop += new DragEventHandler(vrcChildGridControl_DragDrop);
            }
        }

        /// <summary>
        /// Returns the press point to start tracking a drag, or null when the press should not
        /// start one.
        /// </summary>
        protected abstract Point? GetHitInfo(T vrpParentGridControl, int vrpX, int vrpY);
        protected abstract IEnumerable<object> GetSelectedObjects(T vrpParentGridControl);


        private Point? vrcDownHitInfo = null;

        private void SetDefaultDragEffectAction()
        {
            // Default effect: Move when at least one row is dragged, None for null or empty rows.
            this.vrcDragEffectAction = (c, e) =>
                {
                    if (e != null && e.Any())
                    {
                        return DragDropEffects.Move;
                    }
                    return DragDropEffects.None;
                };
        }

        private void vrcParentGridControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (AllowDrag)
            {
                // Set on any mouse button, not only the left one.
                vrcCanDrop = true;
                MouseDownOnParent(this.vrcParentGridControl, e);
            }
        }

        private void vrcParentGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (AllowDrag)
            {
                MouseMoveOnParent(this.vrcParentGridControl, e);
            }
        }

        protected virtual void MouseDownOnParent(T vrpParentGridControl, MouseEventArgs vrpMouseEvent)
        {
            // Cleared on every press, so a right-button press cancels a pending drag.
            vrcDownHitInfo = null;
            if (vrpMouseEvent.Button == MouseButtons.Left)
            {
                vrcDownHitInfo = GetHitInfo(vrpParentGridControl, vrpMouseEvent.X, vrpMouseEvent.Y);
            }
        }

        protected virtual void MouseMoveOnParent(T vrpParentGridControl, MouseEventArgs vrpMouseEvent)
        {
            if (vrpMouseEvent.Button == MouseButtons.Left && vrcDownHitInfo != null)
            {
                var vrcSystemMetricsDragSize = SystemInformation.DragSize;

                // A box of the system drag size centred on the press; with a 4x4 size and a press
                // at (100,50) it spans X 98-101 and Y 48-51, so a move to (102,50) starts the
                // drag.
                var vrcMetricsWithPos =
                    new Rectangle(new Point(vrcDownHitInfo.Value.X - vrcSystemMetricsDragSize.Width / 2,
                                            vrcDownHitInfo.Value.Y - vrcSystemMetricsDragSize.Height / 2),
                                  vrcSystemMetricsDragSize);

                if (!vrcMetricsWithPos.Contains(new Point(vrpMouseEvent.X, vrpMouseEvent.Y)))
                {
                    DoDrag(vrpParentGridControl, GetSelectedObjects(vrpParentGridControl));
                    // Cleared after DoDragDrop returns, so further moves of the same press start
                    // no second drag.
                    vrcDownHitInfo = null;
                }
            }
        }

        protected virtual void DoDrag(T vrpParentGridControl, IEnumerable<object> vrpObjects)
        {
            if (AllowDrag)
            {
                // Cast is lazy; ToList below forces it and throws InvalidCastException for any
                // object that is not an E.
                var vrcCastObject = vrpObjects.Cast<E>();

                var vrcDragContainer = new Cl_DragDropContainer
                                           {
                                               Parent = vrpParentGridControl,
                                               Rows = vrcCastObject.ToList()
                                           };

                // Move is the only effect offered, so targets can accept nothing else.
                vrpParentGridControl.DoDragDrop(vrcDragContainer, DragDropEffects.Move);
            }
        }

        public virtual void SetDragEffectAction(Func<U, IEnumerable<E>, DragDropEffects> vrpDragEffectAction)
        {
            vrcDragEffectAction = vrpDragEffectAction;
        }

        private void vrcChildGridControl_DragDrop(object sender, DragEventArgs e)
        {
            // The as-cast passes null for a sender that is not a U.
            DragDropOnChild(sender as U, e);
        }

        private void vrcChildGridControl_DragOver(object sender, DragEventArgs e)
        {
            DragOverChild(sender as U, e);
        }

        protected virtual void DragOverChild(U vrpChildGridControl, DragEventArgs vrpDragEventArgs)
        {
            if (AllowDrag)
            {
                var vrlDragParameters = GetContainerFromEventArgs(vrpDragEventArgs);
                if (vrlDragParameters != null)
                {
                    // Drags from other sources, or of other data, leave the effect unchanged.
                    if (ReferenceEquals(vrlDragParameters.Parent, vrcParentGridControl))
                    {
                        vrpDragEventArgs.Effect = vrcDragEffectAction(vrpChildGridControl, vrlDragParameters.Rows);
                    }
                }
            }
        }

        protected virtual bool DragDropOnChild(U vrpChildGridControl, DragEventArgs vrpDragEventArgs)
        {
            // Without subscribers the drop is ignored and false is returned.
            if (OnDragDropped != null && AllowDrag)
            {
                if (vrcCanDrop)
                {
                    var vrlDragParameters = GetContainerFromEventArgs(vrpDragEventArgs);
                    if (vrlDragParameters != null)
                    {
                        if (ReferenceEquals(vrlDragParameters.Parent, vrcParentGridControl))
                        {
                            // Cleared before raising the event, so a later drop needs a fresh
                            // press even if handlers reject this one.
                            vrcCanDrop = false;

                            var vrcArgs = new Cl_DropEventArgs<T, U, E>(vrpDragEventArgs.X, vrpDragEventArgs.Y,
                                                                        vrcParentGridControl,
                                                                        vrpChildGridControl, vrlDragParameters.Rows);

                            OnDragDropped(this, vrcArgs);

                            // False unless a handler set IsDragOk.
                            return vrcArgs.IsDragOk;
                        }
                    }
                }
            }
            return false;
        }

        protected Cl_DragDropContainer GetContainerFromEventArgs(DragEventArgs vrpDragEventArgs)
        {
            // Null when the data holds no Cl_DragDropContainer, and the callers then leave the
            // drag alone.
            return vrpDragEventArgs.Data.GetData(typeof(Cl_DragDropContainer)) as Cl_DragDropContainer;
        }

        public bool AllowDrag { get; set; }

        protected class Cl_DragDropContainer
        {
            public List<E> Rows { get; set; }

            public T Parent { get; set; }
        }

        public void Dispose()
        {
            // AllowDrag goes false first, so events still arriving are ignored; removing a new
            // delegate works because delegates to the same method and target compare equal.
            AllowDrag = false;
            vrcParentGridControl.MouseMove -= new MouseEventHandler(vrcParentGridControl_MouseMove);
            vrcParentGridControl.MouseDown -= new MouseEventHandler(vrcParentGridControl_MouseDown);

            foreach (U vrlChildControl in vrcChildGridControls)
            {
                vrlChildControl.DragOver -= new DragEventHandler(vrcChildGridControl_DragOver);
                vrlChildControl.DragDrop -= new DragEventHandler(vrcChildGridControl_DragDrop);
            }

            // Drops all OnDragDropped subscribers.
            OnDragDropped = null;
        }


        public delegate void DragDrop(object sender, Cl_DropEventArgs<T, U, E> e);
    }
}

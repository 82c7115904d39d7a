/*
 * Describes one drop for OnDragDropped handlers: the drop point taken from the DragEventArgs,
 * which is in screen coordinates, the source and target controls, and the dragged rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace elmeTia.Controls.DragAndDrop
{
    public class Cl_DropEventArgs<T, U, E> : EventArgs
    {
        public Cl_DropEventArgs(int vrpX, int vrpY, T vrpParent,U vrpChild, IEnumerable<E> vrpRows)
        {
            this.X = vrpX;
            this.Y = vrpY;
            this.Parent = vrpParent;
            this.Child = vrpChild;
            this.Rows = vrpRows;
            // Starts false; the drop counts as accepted only if a handler sets it true.
            this.IsDragOk = false;
        }


        public int X { get; private set; }
        public int Y { get; private set; }
        public T Parent { get; private set; }
        public U Child { get; private set; }
        public IEnumerable<E> Rows { get; private set; }
        public bool IsDragOk { get; set; }
    }
}

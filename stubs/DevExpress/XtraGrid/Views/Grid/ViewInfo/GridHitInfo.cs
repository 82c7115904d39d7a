// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, RowIndicator, Column, EmptyRow }

    /// <summary>
    /// Result of GridView.CalcHitInfo. RowHandle is the shown row index, negative off the data
    /// rows; InRow only over a data row's cells.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(Point vrpHitPoint)
        {
            HitPoint = vrpHitPoint;
            RowHandle = GridControl.InvalidRowHandle;
        }

        internal void Set(GridHitTest vrpHitTest, int vrpRowHandle, GridColumn vrpColumn)
        {
            HitTest = vrpHitTest;
            RowHandle = vrpRowHandle;
            Column = vrpColumn;
        }

        public Point HitPoint { get; private set; }

        public GridHitTest HitTest { get; private set; }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.RowCell; }
        }
    }
}

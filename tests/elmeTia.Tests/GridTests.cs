/*
 * Tests three grid helpers: Cl_QueueOrderManager, which renumbers OrderNo when a row is moved or
 * removed; Cl_SortNumberColumn, which sorts a text number column; and Cl_GridDragDropMover, which
 * removes dropped rows from the source list when the drop handler accepts them. Row supplies the
 * bound properties for all three. Queue builds the list of five rows, A to E numbered 1 to 5, that
 * the ordering and drag tests start from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Controls.DragAndDrop;
using elmeTia.Controls.GridUtils;
using Xunit;

namespace elmeTia.Tests
{
    public class GridTests
    {
        public class Row
        {
            public string Name { get; set; }
            public int OrderNo { get; set; }
            public string Number { get; set; }
        }

        private static List<Row> Queue()
        {
            // The index i starts at 0, so A gets 1 and E gets 5.
            return "ABCDE".Select((c, i) => new Row { Name = c.ToString(), OrderNo = i + 1 }).ToList();
        }

        [Theory]
        [InlineData("up", "C", null, "ACBDE")]
        [InlineData("up", "A", null, "ABCDE")]
        [InlineData("down", "C", null, "ABDCE")]
        [InlineData("down", "E", null, "ABCDE")]
        [InlineData("before", "E", "B", "AEBCD")]
        [InlineData("before", "B", "E", "ACDBE")]
        [InlineData("before", "B", "C", "ABCDE")]
        [InlineData("before", "B", null, "ACDEB")]
        [InlineData("after", "E", "B", "ABECD")]
        [InlineData("after", "B", "D", "ACDBE")]
        [InlineData("remove", "C", null, "ABDE")]
        public void QueueOrderManagerKeepsOneToN(string vrpMove, string vrpEntity, string vrpTarget, string vrpExpected)
        {
            List<Row> vrlQueue = Queue();
            Row vrlEntity = vrlQueue.Single(r => r.Name == vrpEntity);
            Row vrlTarget = vrlQueue.SingleOrDefault(r => r.Name == vrpTarget);
            // The manager gets a selector for OrderNo. Results are read by sorting on OrderNo, so
            // only the numbers matter, not where a row sits in the list.
            Cl_QueueOrderManager<Row> vrlManager = new Cl_QueueOrderManager<Row>(r => r.OrderNo);

            // In the test cases, moving A up or E down changes nothing. Moving B before C also
            // changes nothing, since B is already there. With no target, "before" puts B last:
            // ACDEB. Moving E before B gives AEBCD.
            switch (vrpMove)
            {
                case "up": vrlManager.MoveUp(vrlQueue, vrlEntity); break;
                case "down": vrlManager.MoveDown(vrlQueue, vrlEntity); break;
                case "before": vrlManager.MoveBeforeObject(vrlQueue, vrlEntity, vrlTarget); break;
                case "after": vrlManager.MoveAfterObject(vrlQueue, vrlEntity, vrlTarget); break;
                // RemoveObject is called while C is still in the list; the test then takes C out
                // itself, leaving A, B, D and E expected as 1 to 4.
                case "remove": vrlManager.RemoveObject(vrlQueue, vrlEntity); vrlQueue.Remove(vrlEntity); break;
            }

            // After each move the numbers are 1 to n exactly, with no gap and no duplicate.
            Assert.Equal(Enumerable.Range(1, vrlQueue.Count), vrlQueue.Select(r => r.OrderNo).OrderBy(n => n));
            Assert.Equal(vrpExpected, string.Concat(vrlQueue.OrderBy(r => r.OrderNo).Select(r => r.Name)));
        }

        [Fact]
        public void SortNumberColumnOrdersByPartCountThenFromLastPart()
        {
            GridControl vrlGrid = new GridControl();
            GridView vrlView = new GridView();
            vrlGrid.MainView = vrlView;
            // The data mixes two-part numbers, a one-part "3" and a null.
            vrlGrid.DataSource = new[] { "1/2024", "10/2023", "3", null, "2/2024", "9/2023" }.Select(n => new Row { Number = n }).ToList();
            // The object built here is not kept; it is expected to work through the view and
            // column it is given.
            new Cl_SortNumberColumn(vrlView, vrlView.Columns.ColumnByFieldName("Number"));

            vrlView.Columns.ColumnByFieldName("Number").SortOrder = SortOrder.Ascending;

            // Expected: null first, then the one-part number, then the two-part numbers ordered by
            // their last part and then by the first part as a number, so 9/2023 comes before
            // 10/2023, although "10" sorts before "9" as text.
            Assert.Equal(new[] { null, "3", "9/2023", "10/2023", "1/2024", "2/2024" },
                Enumerable.Range(0, vrlView.RowCount).Select(i => ((Row)vrlView.GetRow(i)).Number));
        }

        /// <summary>Packs rows into the mover's own drag container, as its drag does.</summary>
        private class Mover : Cl_GridDragDropMover<Row>
        {
            public Mover(GridControl vrpSource, Control vrpTarget) : base(vrpSource, vrpTarget) { }

            public DataObject Pack(GridControl vrpSource, List<Row> vrpRows)
            {
                // Wraps the rows in a Cl_DragDropContainer that names the source grid, so the drop
                // can be raised without a real drag.
                return new DataObject(new Cl_DragDropContainer { Parent = vrpSource, Rows = vrpRows });
            }
        }

        private static void Raise(Control vrpControl, string vrpMethod, EventArgs vrpArgs)
        {
            // OnMouseDown and OnDragDrop are protected members of Control, so reflection calls
            // them to raise the events without real mouse input.
            typeof(Control).GetMethod(vrpMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vrpControl, new object[] { vrpArgs });
        }

        [Theory]
        [InlineData(true, true, "ACE")]
        [InlineData(false, true, "ABCDE")]
        [InlineData(true, false, "ABCDE")]
        public void DragMoverRemovesDroppedRowsOnlyWhenAccepted(bool vrpAccept, bool vrpBindingSource, string vrpLeft)
        {
            List<Row> vrlRows = Queue();
            // The source grid is bound either through a BindingSource or straight to the list, as
            // the second theory argument selects.
            GridControl vrlSource = new GridControl { MainView = new GridView(), DataSource = vrpBindingSource ? new BindingSource { DataSource = vrlRows } : (object)vrlRows };
            Panel vrlTarget = new Panel { AllowDrop = true };
            Mover vrlMover = new Mover(vrlSource, vrlTarget);
            List<Row> vrlDropped = null;
            // The handler records the dropped rows and accepts or rejects the drop as the first
            // theory argument says.
            vrlMover.OnDragDropped += (s, e) => { vrlDropped = e.Rows.ToList(); e.IsDragOk = vrpAccept; };

            // A mouse down on the source comes first, as in a real drag, and is followed by the
            // drop of rows B and D on the panel.
            Raise(vrlSource, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            DataObject vrlData = vrlMover.Pack(vrlSource, new List<Row> { vrlRows[1], vrlRows[3] });
            Raise(vrlTarget, "OnDragDrop", new DragEventArgs(vrlData, 0, 10, 10, DragDropEffects.Move, DragDropEffects.Move));

            Assert.Equal("BD", string.Concat(vrlDropped.Select(r => r.Name)));
            // The list behind a BindingSource is unwrapped, so both kinds of binding are read the
            // same way.
            object vrlLeft = vrlSource.DataSource is BindingSource vrlSourceList ? vrlSourceList.DataSource : vrlSource.DataSource;
            // B and D are gone (ACE) only when the drop is accepted and the grid is bound through
            // a BindingSource; in the other two cases all five rows remain.
            Assert.Equal(vrpLeft, string.Concat(((IEnumerable<Row>)vrlLeft).Select(r => r.Name)));
            // The grid's row count is expected to match the list, so the view reflects the
            // removal.
            Assert.Equal(vrpLeft.Length, ((GridView)vrlSource.MainView).RowCount);
        }
    }
}

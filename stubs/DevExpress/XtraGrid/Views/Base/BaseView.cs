// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Event argument types plus the base view, which keeps a nested update count, attaches itself
    /// to its grid control and passes on the grid's mouse, click and key events. Those events fire
    /// only through the internal Raise methods.
    /// </summary>
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    /// <summary>Asks for the order of two values of a column whose SortMode is Custom.</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1,
            int listSourceRowIndex2, SortOrder sortOrder)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public object Value1 { get; private set; }

        public object Value2 { get; private set; }

        public int ListSourceRowIndex1 { get; private set; }

        public int ListSourceRowIndex2 { get; private set; }

        public SortOrder SortOrder { get; private set; }

        /// <summary>Less than 0, 0 or more than 0 for the ascending order.</summary>
        public int Result { get; set; }

        /// <summary>False leaves the pair to the default comparison.</summary>
        public bool Handled { get; set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }

        public int FocusedRowHandle { get; private set; }
    }

    /// <summary>
    /// A view of a grid control; it receives the grid's mouse and key events. Its layout can be
    /// saved and restored (ISupportXtraSerializer).
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract class BaseView : Component, ISupportInitialize, ISupportXtraSerializer
    {
        private GridControl vrcGridControl;
        private int vrcUpdateCount;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return vrcGridControl; }
            set
            {
                if (ReferenceEquals(vrcGridControl, value))
                    return;
                vrcGridControl = value;
                if (value != null && !value.HasMainView)
                    value.MainView = this;
                else
                    OnGridControlChanged();
            }
        }

        internal void Attach(GridControl vrpGridControl)
        {
            vrcGridControl = vrpGridControl;
            OnGridControlChanged();
        }

        internal virtual void OnGridControlChanged()
        {
        }

        /// <summary>True while BeginUpdate calls are open.</summary>
        protected bool IsUpdating
        {
            get { return vrcUpdateCount > 0; }
        }

        public void BeginUpdate()
        {
            vrcUpdateCount++;
        }

        public void EndUpdate()
        {
            if (vrcUpdateCount > 0 && --vrcUpdateCount == 0)
                OnEndUpdate();
        }

        internal virtual void OnEndUpdate()
        {
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public abstract void SaveLayoutToStream(Stream stream);

        public abstract void RestoreLayoutFromStream(Stream stream);

        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseLeave(EventArgs e) { MouseLeave?.Invoke(this, e); }
        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
    }
}

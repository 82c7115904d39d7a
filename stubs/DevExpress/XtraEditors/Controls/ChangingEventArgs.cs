// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Pending EditValue change: a handler may cancel it or rewrite NewValue.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; set; }
    }

}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
// Temporary placeholders for part-1 (dx1) types; deleted once they land in main.
namespace DevExpress.Utils { public class SuperToolTip { } }
namespace DevExpress.XtraEditors.Controls { public enum BorderStyles { Default } }
namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : System.EventArgs { }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

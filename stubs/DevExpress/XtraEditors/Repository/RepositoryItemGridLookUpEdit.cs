// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a lookup whose popup is a grid view. Only set up in designer code and never
    /// attached to an editor, so it just keeps what it is given.
    /// </summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }

        public GridView View { get; set; }
    }
}

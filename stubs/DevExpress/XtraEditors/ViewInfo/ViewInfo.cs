// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>View infos are not used by the stand-in; the types exist for registration.</summary>
    public class BaseEditViewInfo
    {
    }

    public class ButtonEditViewInfo : BaseEditViewInfo
    {
    }

    public class LookUpEditViewInfo : ButtonEditViewInfo
    {
    }

    public class PopupContainerEditViewInfo : ButtonEditViewInfo
    {
    }
}

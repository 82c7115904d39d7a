// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>Look of a navigation bar; the stand-in draws one plain look for all.</summary>
    public abstract class BaseViewInfoRegistrator
    {
    }

    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }
}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
// These namespaces are only imported by the elmeTia files; one internal type makes each exist.
namespace DevExpress.XtraLayout.Utils
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraLayout.Customization
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraPrinting
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraSplashScreen
{
    internal static class NamespaceMarker
    {
    }
}

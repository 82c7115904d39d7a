using System.Reflection;

namespace elmeTia.Controls.MenuManager.Utilities
{
    public class Cl_AssemblyInfo
    {
        public static string GetAssemblyData()
        {
            var vrlAssembly = Assembly.GetCallingAssembly();
            return string.Concat(", ", vrlAssembly.GetName());
        }
    }
}

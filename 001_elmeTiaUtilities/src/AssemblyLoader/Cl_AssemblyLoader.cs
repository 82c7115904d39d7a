using System;
using System.IO;
using System.Reflection;

namespace elmeTia.Utilities.AssemblyLoader
{
    /// <summary>
    /// Ładuje bibliotekę z pliku.
    /// </summary>
    public class Cl_AssemblyLoader
    {
        /// <summary>
        /// Biblioteka z podanej ścieżki; null, gdy pliku nie ma albo nie da się go załadować.
        /// </summary>
        public Assembly GetAssembly(string vrpPath)
        {
            if (string.IsNullOrEmpty(vrpPath) || !File.Exists(vrpPath))
            {
                return null;
            }

            try
            {
                return Assembly.LoadFrom(vrpPath);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

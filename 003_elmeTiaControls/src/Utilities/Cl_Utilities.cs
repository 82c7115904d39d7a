using System;
using System.Linq;
using System.Reflection;

namespace elmeTia.Controls.Utilities
{
    public class Cl_Utilities
    {
        /// <summary>
        /// Zwraca, czy rozwiązanie jest uruchomione w trybie projektowania w programie Microsoft Visual Studio.
        /// </summary>
        public static bool IsInDesignMode()
        {
            // Design mode is inferred only from the assembly path containing "VisualStudio",
            // matched case-sensitively.
            return Assembly.GetExecutingAssembly().Location.Contains("VisualStudio");
        }
    }
}

using System;
using System.Collections.Generic;

namespace elmeTia.Controls.Utilities
{
    /// <summary>
    /// Rozszerzenia kolekcji.
    /// </summary>
    public static class Cl_EnumerableExtensions
    {
        /// <summary>
        /// Wykonuje akcję dla każdego elementu kolekcji.
        /// </summary>
        public static void Foreach<T>(this IEnumerable<T> vrpItems, Action<T> vrpAction)
        {
            foreach (T vrlItem in vrpItems)
            {
                vrpAction(vrlItem);
            }
        }
    }
}

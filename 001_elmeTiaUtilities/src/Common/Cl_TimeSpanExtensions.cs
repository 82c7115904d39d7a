using System;

namespace elmeTia.Utilities
{
    public static class Cl_TimeSpanExtensions
    {
        /// <summary>
        /// Zaokrągla do podanej liczby miejsc po przecinku sekundy (0 - pełne sekundy).
        /// </summary>
        public static TimeSpan Round(this TimeSpan vrpValue, int vrpDigits)
        {
            return TimeSpan.FromSeconds(Math.Round(vrpValue.TotalSeconds, vrpDigits));
        }
    }
}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public static class CurrencyDataController
    {
        /// <summary>Kept only; the stand-in does no cross-thread checks.</summary>
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

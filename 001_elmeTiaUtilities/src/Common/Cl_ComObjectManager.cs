using System.Runtime.InteropServices;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Zwalnianie obiektów COM programu ERP.
    /// </summary>
    public static class Cl_ComObjectManager
    {
        /// <summary>
        /// Zwalnia obiekt COM; null i obiekty, które nie są obiektami COM, pomija.
        /// </summary>
        public static void ReleaseObject(object vrpComObject)
        {
            if (vrpComObject != null && Marshal.IsComObject(vrpComObject))
            {
                Marshal.ReleaseComObject(vrpComObject);
            }
        }
    }
}

/*
 * Carries the code read by the keyboard scanner, with prefix and suffix removed, to CodeScanned
 * handlers.
 */
namespace elmeTia.Controls.Utilities.Scanner.KeyboardScanner.Utilities
{
    public class Cl_ScannerEventArgs
    {
        public Cl_ScannerEventArgs(string vrpScannedCode)
        {
            ScannedCode = vrpScannedCode;
        }

        public string ScannedCode { get; private set; }
    }
}

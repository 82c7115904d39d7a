using elmeTia.Controls.Utilities.Scanner.KeyboardScanner.Utilities;

namespace elmeTia.Controls.Utilities.Scanner.KeyboardScanner.Interface
{
    /// <summary>
    /// Obsługa zdarzenia odczytania kodu kreskowego.
    /// </summary>
    public delegate void ScannerEventHandler(object sender, Cl_ScannerEventArgs e);

    /// <summary>
    /// Kontrolka zgłaszająca odczytany kod kreskowy.
    /// </summary>
    public interface I_CodeScanned
    {
        event ScannerEventHandler CodeScanned;
    }
}

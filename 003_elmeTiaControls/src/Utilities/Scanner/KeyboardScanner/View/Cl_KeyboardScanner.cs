/*
 * Turns a text box into a receiver for barcode scanners that type like a keyboard. After each
 * unmodified key release, it looks for the suffix in the text plus the released key and cuts the
 * code there. It then removes a leading prefix, raises CodeScanned with what is left and clears
 * the box. Prefix and Suffix may hold the escapes \r and \n, which are turned into the real
 * characters before matching.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Linq;
using System.ComponentModel;
using elmeTia.Controls.Utilities.Scanner.KeyboardScanner.Utilities;
using elmeTia.Controls.Utilities.Scanner.KeyboardScanner.Interface;

namespace elmeTia.Controls.Utilities.Scanner.KeyboardScanner.View
{
    [ToolboxItem(true)]
    public class Cl_KeyboardScanner : TextEdit, I_CodeScanned
    {
        /// <summary>
        /// Zdarzenie wywoływane jest po odczytaniu kodu kreskowego
        /// </summary>
        [Description("Event wywoływany jest po odczytaniu kodu kreskowego")]
        [Category("elmeTia")]
        [Browsable(true)]
        public event ScannerEventHandler CodeScanned;

        /// <summary>
        /// Znak lub znaki rozpoczynające się kod kreskowy.
        /// </summary>
        [Description("Znak lub znaki rozpoczynające się kod kreskowy.")]
        [DefaultValue("")]
        [Category("elmeTia")]
        [Browsable(true)]
        public string Prefix { get; set; }

        /// <summary>
        /// Znak lub znaki kończące kod kreskowy.
        /// </summary>
        [Description("Znak lub znaki kończące kod kreskowy.")]
        [DefaultValue("\\r")]
        [Category("elmeTia")]
        [Browsable(true)]
        public string Suffix { get; set; }

        string vrcBuffer = string.Empty;

        /// <summary>
        /// Skaner kodu kreskowego do klawiatury.
        /// </summary>
        public Cl_KeyboardScanner()
            : base()
        {
            Prefix = string.Empty;
            // Stored as a backslash followed by r; UpdateSpecialCharacters turns it into a
            // carriage return.
            Suffix = @"\r";
        }

        /// <inheritdoc />
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // A key release with Shift, Ctrl or Alt held never completes a code.
            if (e.Modifiers != Keys.None)
                return;

            var vrlSpecialCharactersPrefix = UpdateSpecialCharacters(Prefix);
            var vrlSpecialCharactersSuffix = UpdateSpecialCharacters(Suffix);

            vrcBuffer = this.Text;
            // The buffer is rebuilt from Text on every release, so only the released key is added.
            // Enter's key code 13 converts to '\r' and can therefore form the default suffix.
            vrcBuffer += Convert.ToChar(e.KeyValue);

            var vrlIndexOfSuffix = vrcBuffer.LastIndexOf(vrlSpecialCharactersSuffix);
            // -1 means there is no suffix, and 0 means a suffix with nothing before it; both leave
            // the text as it is. Example: Text "ABC" plus Enter gives "ABC\r", with the suffix at
            // 3, so the code is "ABC".
            if (vrlIndexOfSuffix > 0) // == dłuższy od zera - nazwa zaczyna się od znaku inny niż znak nowej linii
            {
                vrcBuffer = vrcBuffer.Remove(vrlIndexOfSuffix);

                if (!string.IsNullOrEmpty(vrlSpecialCharactersPrefix) && vrcBuffer.StartsWith(vrlSpecialCharactersPrefix))
                {
                    // With prefix "#", "#123" becomes "123"; a code without the prefix is passed
                    // on unchanged.
                    vrcBuffer = vrcBuffer.Remove(0, vrlSpecialCharactersPrefix.Count());
                }

                if (CodeScanned != null && !string.IsNullOrEmpty(vrcBuffer))
                {
                    CodeScanned(this, new Cl_ScannerEventArgs(vrcBuffer));
                }

                // The box is cleared even when no handler is attached or the code came out empty.
                this.Text = vrcBuffer = string.Empty;
            }
        }

        private string UpdateSpecialCharacters(string vrpString)
        {
            return vrpString.Replace(@"\r", "\r").Replace(@"\n", "\n");
        }
    }
}

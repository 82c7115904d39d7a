/*
 * Shows the program's message boxes. Each public method passes its text to Show with its own
 * buttons and icon, and Show uses the I_ProgramName given to the constructor for the window title.
 * Error, Warning and Message show a single OK button, while Question shows Yes and No.
 */
using System.Windows.Forms;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Rodzaj odstępów, jakimi komunikat oddziela treść od tytułu okna.
    /// </summary>
    public enum E_WhitespaceCharacterType
    {
        None,
        FormsGroupControls
    }

    /// <summary>
    /// Komunikaty programu w oknach z nazwą programu w tytule.
    /// </summary>
    public class Cl_ProgramMessages
    {
        private readonly I_ProgramName vrcProgramName;

        public Cl_ProgramMessages(I_ProgramName vrpProgramName)
        {
            vrcProgramName = vrpProgramName;
        }

        public void Error(string vrpMessage)
        {
            Show(vrpMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void Warning(string vrpMessage, E_WhitespaceCharacterType vrpWhitespace = E_WhitespaceCharacterType.None)
        {
            Show(vrpMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void Message(string vrpMessage, E_WhitespaceCharacterType vrpWhitespace = E_WhitespaceCharacterType.None)
        {
            Show(vrpMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool Question(string vrpMessage)
        {
            // The result is true only when the user clicks Yes; any other dialog result gives
            // false.
            return Show(vrpMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private DialogResult Show(string vrpMessage, MessageBoxButtons vrpButtons, MessageBoxIcon vrpIcon)
        {
            // ProgramName is read again on every call, so a changed name appears in the next box
            // shown.
            return MessageBox.Show(vrpMessage, vrcProgramName.ProgramName, vrpButtons, vrpIcon);
        }
    }
}

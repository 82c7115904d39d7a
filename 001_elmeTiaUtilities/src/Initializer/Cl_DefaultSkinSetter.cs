/*
 * Applies the DevExpress Style skin to the default look and feel, which controls follow unless
 * given their own.
 */
using DevExpress.LookAndFeel;

namespace elmeTia.Utilities.Initializer
{
    /// <summary>
    /// Ustawia domyślny motyw programu.
    /// </summary>
    public class Cl_DefaultSkinSetter
    {
        public const string cnsDefaultSkinName = "DevExpress Style";

        public void SetDefaultSkin()
        {
            UserLookAndFeel.Default.SetSkinStyle(cnsDefaultSkinName);
        }
    }
}

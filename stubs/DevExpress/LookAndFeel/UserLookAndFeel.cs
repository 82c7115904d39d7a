// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// Wygląd programu. Zastępnik rysuje zwykłe kontrolki WinForms, więc tylko pamięta wybrany motyw.
    /// </summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel vrcDefault = new UserLookAndFeel();

        public static UserLookAndFeel Default
        {
            get { return vrcDefault; }
        }

        public string SkinName { get; private set; }

        public void SetSkinStyle(string vrpSkinName)
        {
            SkinName = vrpSkinName;
        }
    }
}

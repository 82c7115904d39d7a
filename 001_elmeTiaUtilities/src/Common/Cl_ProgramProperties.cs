using elmeTia.Utilities.User.Interface;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Właściwości uruchomionego programu: zalogowany użytkownik i rodzaj aplikacji.
    /// </summary>
    public static class Cl_ProgramProperties
    {
        public static I_User User { get; set; }

        public static bool IsDesktopApplication { get; set; }
    }
}

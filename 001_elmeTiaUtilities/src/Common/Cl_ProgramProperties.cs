using elmeTia.Utilities.MultiSystem.Utilities;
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

        /// <summary>System ERP, z którego sesją pracuje program.</summary>
        public static E_SystemType SystemType { get; set; }

        /// <summary>Zalogowana sesja Sfery Subiekta (obiekt programu-gospodarza).</summary>
        public static InsERT.Subiekt vrsSubiekt;

        /// <summary>Zalogowana sesja Sfery Navireo (obiekt programu-gospodarza).</summary>
        public static InsERT.Navireo vrsNavireo;
    }
}

using System.Collections.Generic;
using elmeTia.Utilities.User.Interface;

namespace elmeTia.Controls.Privilege.Interface
{
    /// <summary>
    /// Wspólny panel nadawania: użytkownicy przekazani przez program oraz listy użytkowników
    /// z wybranymi pozycjami i bez nich.
    /// </summary>
    public interface I_BaseUserGrantor
    {
        IEnumerable<I_User> Users { get; }

        IEnumerable<I_User> UsersWith { set; }

        IEnumerable<I_User> UsersWithout { set; }

        IEnumerable<I_User> SelectedUsersWith { get; }

        IEnumerable<I_User> SelectedUsersWithout { get; }
    }
}

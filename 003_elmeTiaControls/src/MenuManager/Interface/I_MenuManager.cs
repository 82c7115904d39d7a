using System.Collections.Generic;
using elmeTia.Controls.MenuManager.Entity;

namespace elmeTia.Controls.MenuManager.Interface
{
    /// <summary>
    /// Widok okna układu menu dla prezentera ClP_MenuManager.
    /// </summary>
    public interface I_MenuManager
    {
        List<ClE_User> UserList { set; }

        List<ClE_Module> ModulesDataSource { get; set; }

        int UserId { get; }
    }
}

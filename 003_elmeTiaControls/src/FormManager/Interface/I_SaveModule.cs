using System.Collections.Generic;
using elmeTia.Controls.FormManager.View;
using elmeTia.Controls.MenuManager.Entity;
using FormManager.Utilities;

namespace elmeTia.Controls.FormManager.Interface
{
    /// <summary>
    /// Widok okna zapisu wariantu modułu dla prezentera ClP_SaveModule.
    /// </summary>
    public interface I_SaveModule
    {
        E_SaveVariant SaveType { get; }

        ClE_Module Module { get; }

        ClE_Module NewModule { get; }

        int ProgramId { get; }

        UC_Panel Panel { get; }

        IEnumerable<ClE_Module> ModuleList { get; }
    }
}

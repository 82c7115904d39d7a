using System.Collections.Generic;
using elmeTia.Utilities.Privilege.Entity;

namespace elmeTia.Controls.Privilege.Interface
{
    /// <summary>
    /// Grant panel view whose focused roles are the items that user changes apply to.
    /// </summary>
    public interface I_RoleUserGrantor : I_BaseUserGrantor
    {
        IEnumerable<ClE_Role> FocusedRoles { get; }
    }
}

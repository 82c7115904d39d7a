/*
 * Grant panel view whose focused privilege containers are the items that user changes apply to.
 */
using System.Collections.Generic;
using elmeTia.Utilities.Privilege.Utilities;

namespace elmeTia.Controls.Privilege.Interface
{
    public interface I_PrivilegeUserGrantor : I_BaseUserGrantor
    {
        IEnumerable<Cl_PrivilegeContainer> FocusedPrivileges { get; }
    }
}

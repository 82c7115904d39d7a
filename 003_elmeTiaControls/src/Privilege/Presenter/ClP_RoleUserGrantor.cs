/*
 * Connects a role grant panel to a Cl_UserRoleMerger built from the view's Users, which are read
 * once. FocusedRoles is read each time the presenter acts.
 */
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Controls.Privilege.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Entity;

namespace elmeTia.Controls.Privilege.Presenter
{
    public class ClP_RoleUserGrantor : ClP_BaseGrantor<ClE_UserRole, ClE_Role>
    {
        public ClP_RoleUserGrantor(I_RoleUserGrantor vrpView, I_Common vrpCommon)
            : base(vrpView, new Cl_UserRoleMerger(vrpCommon, vrpView.Users), () => vrpView.FocusedRoles)
        {
        }
    }
}

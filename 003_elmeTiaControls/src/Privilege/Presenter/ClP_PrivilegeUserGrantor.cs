/*
 * Connects a privilege grant panel to a Cl_UserPrivilegeMerger built from the common context and
 * the view's Users. Users is read once, at construction. FocusedPrivileges is read each time the
 * presenter acts.
 */
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Controls.Privilege.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Entity;
using elmeTia.Utilities.Privilege.Utilities;

namespace elmeTia.Controls.Privilege.Presenter
{
    public class ClP_PrivilegeUserGrantor : ClP_BaseGrantor<ClE_UserPrivilege, Cl_PrivilegeContainer>
    {
        public ClP_PrivilegeUserGrantor(I_PrivilegeUserGrantor vrpView, I_Common vrpCommon)
            : base(vrpView, new Cl_UserPrivilegeMerger(vrpCommon, vrpView.Users), () => vrpView.FocusedPrivileges)
        {
        }
    }
}

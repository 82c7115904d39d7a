using System.Collections.Generic;
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Controls.Privilege.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.User.Interface;

namespace elmeTia.Controls.Privilege.Presenter
{
    public class ClP_PrivilegeUserGrantor : ClP_BaseGrantor
    {
        private readonly I_PrivilegeUserGrantor vrcView;
        private readonly Cl_UserPrivilegeMerger vrcMerger;

        public ClP_PrivilegeUserGrantor(I_PrivilegeUserGrantor vrpView, I_Common vrpCommon)
            : base(vrpView)
        {
            vrcView = vrpView;
            vrcMerger = new Cl_UserPrivilegeMerger(vrpCommon, vrpView.Users);
        }

        protected override IEnumerable<I_User> GetUsersWith()
        {
            return vrcMerger.GetUsersWith(vrcView.FocusedPrivileges);
        }

        protected override IEnumerable<I_User> GetUsersWithout()
        {
            return vrcMerger.GetUsersWithout(vrcView.FocusedPrivileges);
        }

        protected override void AddUsers(IEnumerable<I_User> vrpUsers)
        {
            vrcMerger.AddUsers(vrcView.FocusedPrivileges, vrpUsers);
        }

        protected override void RemoveUsers(IEnumerable<I_User> vrpUsers)
        {
            vrcMerger.RemoveUsers(vrcView.FocusedPrivileges, vrpUsers);
        }

        public override void SaveChanges()
        {
            vrcMerger.SaveChanges();
        }
    }
}

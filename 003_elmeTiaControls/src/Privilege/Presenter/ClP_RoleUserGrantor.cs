using System.Collections.Generic;
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Controls.Privilege.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.User.Interface;

namespace elmeTia.Controls.Privilege.Presenter
{
    public class ClP_RoleUserGrantor : ClP_BaseGrantor
    {
        private readonly I_RoleUserGrantor vrcView;
        private readonly Cl_UserRoleMerger vrcMerger;

        public ClP_RoleUserGrantor(I_RoleUserGrantor vrpView, I_Common vrpCommon)
            : base(vrpView)
        {
            vrcView = vrpView;
            vrcMerger = new Cl_UserRoleMerger(vrpCommon, vrpView.Users);
        }

        protected override IEnumerable<I_User> GetUsersWith()
        {
            return vrcMerger.GetUsersWith(vrcView.FocusedRoles);
        }

        protected override IEnumerable<I_User> GetUsersWithout()
        {
            return vrcMerger.GetUsersWithout(vrcView.FocusedRoles);
        }

        protected override void AddUsers(IEnumerable<I_User> vrpUsers)
        {
            vrcMerger.AddUsers(vrcView.FocusedRoles, vrpUsers);
        }

        protected override void RemoveUsers(IEnumerable<I_User> vrpUsers)
        {
            vrcMerger.RemoveUsers(vrcView.FocusedRoles, vrpUsers);
        }

        public override void SaveChanges()
        {
            vrcMerger.SaveChanges();
        }
    }
}

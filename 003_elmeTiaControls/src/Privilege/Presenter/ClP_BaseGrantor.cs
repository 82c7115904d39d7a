using System.Collections.Generic;
using System.Linq;
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Utilities.User.Interface;

namespace elmeTia.Controls.Privilege.Presenter
{
    /// <summary>
    /// Przenoszenie użytkowników między listami panelu nadawania. Zmiany czekają w pamięci
    /// (Cl_BasePrivilegeMerger) do SaveChanges.
    /// </summary>
    public abstract class ClP_BaseGrantor
    {
        private readonly I_BaseUserGrantor vrcView;

        protected ClP_BaseGrantor(I_BaseUserGrantor vrpView)
        {
            vrcView = vrpView;
        }

        protected abstract IEnumerable<I_User> GetUsersWith();

        protected abstract IEnumerable<I_User> GetUsersWithout();

        protected abstract void AddUsers(IEnumerable<I_User> vrpUsers);

        protected abstract void RemoveUsers(IEnumerable<I_User> vrpUsers);

        public abstract void SaveChanges();

        public void RefreshUsers()
        {
            vrcView.UsersWith = GetUsersWith().ToList();
            vrcView.UsersWithout = GetUsersWithout().ToList();
        }

        // The merger's user lists are lazy over its pending changes, so they are copied before
        // the changes are made.
        public void Add()
        {
            AddUsers(vrcView.SelectedUsersWithout.ToList());
            RefreshUsers();
        }

        public void AddAll()
        {
            AddUsers(GetUsersWithout().ToList());
            RefreshUsers();
        }

        public void Remove()
        {
            RemoveUsers(vrcView.SelectedUsersWith.ToList());
            RefreshUsers();
        }

        public void RemoveAll()
        {
            RemoveUsers(GetUsersWith().ToList());
            RefreshUsers();
        }
    }
}

/*
 * Moves users between the "with" and "without" lists of a grant panel for the items focused in the
 * view. The non-generic base drives the view: each Add or Remove variant passes a copied user list
 * to AddUsers or RemoveUsers, then calls RefreshUsers to push both recomputed lists back. The
 * generic subclass sends those calls to a Cl_BasePrivilegeMerger and reads the focused items again
 * through a delegate on every call. In that way a change of focus in the view is picked up without
 * any notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Controls.Privilege.Utilities;
using elmeTia.Utilities.EntityInterfaces;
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
            // ToList gives the view a fixed snapshot of each list, which does not change when the
            // merger's pending changes change later.
            vrcView.UsersWith = GetUsersWith().ToList();
            vrcView.UsersWithout = GetUsersWithout().ToList();
        }

        // The merger's user lists are lazy over its pending changes, so they are copied before
        // the changes are made.
        public void Add()
        {
            AddUsers(vrcView.SelectedUsersWithout.ToList());
            // Called after every change so the two lists match the merger's updated state.
            RefreshUsers();
        }

        public void AddAll()
        {
            // Takes every user the merger reports without the focused items, not just the rows
            // selected in the view.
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
            // Takes every user the merger reports with the focused items, not just the rows
            // selected in the view.
            RemoveUsers(GetUsersWith().ToList());
            RefreshUsers();
        }
    }

    /// <summary>
    /// Panel nadawania oparty na łączeniu uprawnień (Cl_BasePrivilegeMerger) dla elementów wybranych w widoku.
    /// </summary>
    public abstract class ClP_BaseGrantor<T, MAIN> : ClP_BaseGrantor
        where T : I_UserId, new()
        where MAIN : I_Id
    {
        private readonly Cl_BasePrivilegeMerger<T, MAIN> vrcMerger;
        /// <summary>
        /// Invoked on each operation rather than once, so the items focused at the moment of the
        /// call are used.
        /// </summary>
        private readonly Func<IEnumerable<MAIN>> vrcFocusedItems;

        protected ClP_BaseGrantor(I_BaseUserGrantor vrpView, Cl_BasePrivilegeMerger<T, MAIN> vrpMerger, Func<IEnumerable<MAIN>> vrpFocusedItems)
            : base(vrpView)
        {
            vrcMerger = vrpMerger;
            vrcFocusedItems = vrpFocusedItems;
        }

        protected override IEnumerable<I_User> GetUsersWith()
        {
            return vrcMerger.GetUsersWith(vrcFocusedItems());
        }

        protected override IEnumerable<I_User> GetUsersWithout()
        {
            return vrcMerger.GetUsersWithout(vrcFocusedItems());
        }

        protected override void AddUsers(IEnumerable<I_User> vrpUsers)
        {
            // In AddAll the delegate is invoked twice, once here and once in GetUsersWithout, so
            // both calls must see the same focus.
            vrcMerger.AddUsers(vrcFocusedItems(), vrpUsers);
        }

        protected override void RemoveUsers(IEnumerable<I_User> vrpUsers)
        {
            vrcMerger.RemoveUsers(vrcFocusedItems(), vrpUsers);
        }

        public override void SaveChanges()
        {
            vrcMerger.SaveChanges();
        }
    }
}

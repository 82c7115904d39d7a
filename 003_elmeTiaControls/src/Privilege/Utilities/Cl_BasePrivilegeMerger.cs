/*
 * Tracks pending grants and revocations of an integer-keyed link between users and a main record,
 * then writes them in one transaction. The constructor turns a property-selector lambda into a
 * PropertyInfo, so the generic code can read and write that key by reflection. AddUsers and
 * RemoveUsers record pending pairs and cancel each other's entries. The query methods merge the
 * loaded records with the pending ones. SaveChanges sends only real differences to the subclass's
 * Update and Remove, and it expects the loaded set to be filled by Load or a query call first.
 */
using elmeTia.Utilities;
using elmeTia.Utilities.EntityInterfaces;
using elmeTia.Utilities.User.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Transactions;

namespace elmeTia.Controls.Privilege.Utilities
{
    /// <summary>
    /// T is the link record carrying UserId; the Id of MAIN is compared with the property picked by
    /// the selector.
    /// </summary>
    public abstract class Cl_BasePrivilegeMerger<T, MAIN>
    where T : I_UserId, new()
    where MAIN : I_Id
    {
        /// <summary>
        /// Hooks for subclasses: Update stores a newly granted link, Remove stores the revocation
        /// of a loaded link, and LoadData returns the links currently in force.
        /// </summary>
        protected abstract void Update(T vrpEntity);
        protected abstract void Remove(T vrpEntity);
        protected abstract IEnumerable<T> LoadData();

        protected readonly I_Common vrcCommon;
        private readonly PropertyInfo vrcPropertyInfo;
        protected readonly IEnumerable<I_User> vrcUsers;

        /// <summary>
        /// Stays null until Load runs, and the query methods test exactly that null to load on
        /// first use.
        /// </summary>
        private IEnumerable<T> vrcLoadedUserPrivileges;
        private readonly List<T> vrcAddedUserPrivileges = new List<T>();
        private readonly List<T> vrcRemovedUserPrivileges = new List<T>();

        public Cl_BasePrivilegeMerger(I_Common vrpCommon, IEnumerable<I_User> vrpUsers,
        Expression<Func<T, int>> vrpFieldSelector)
        {
            if (vrpCommon == null)
                throw new ArgumentNullException("Obiekt vrpCommon nie może być null.");
            if (vrpUsers == null)
                throw new ArgumentNullException("Obiekt vrpUsers nie może być null.");

            vrcCommon = vrpCommon;
            vrcUsers = vrpUsers;

            // Only a body that is a direct member access is accepted, such as e => e.PrivilegeId;
            // a computed body such as e => e.Id + 1 throws InvalidOperationException.
            var memberExpression = (Expression)vrpFieldSelector;
            if (memberExpression is LambdaExpression)
                memberExpression = ((LambdaExpression)memberExpression).Body;
            switch (memberExpression.NodeType)
            {
                case ExpressionType.MemberAccess:
                    vrcPropertyInfo = (PropertyInfo)((MemberExpression)memberExpression).Member;
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

		private int GetFieldValue(T vrpEntity)
		{
			return Convert.ToInt32(vrcPropertyInfo.GetValue(vrpEntity, null));
		}

		private void SetFieldValue(T vrpEntity, int vrpValue)
		{
			vrcPropertyInfo.SetValue(vrpEntity, vrpValue, null);
		}

		public void SaveChanges()
		{
			using (TransactionScope vrlScope = new TransactionScope())
			{
				// A pending add whose user and key already appear among the loaded records is
				// skipped, so Update sees only links that are new.
				IEnumerable<T> vrlAddedPrivileges =
					 vrcAddedUserPrivileges.Where(a => !vrcLoadedUserPrivileges.Any(p => p.UserId == a.UserId && GetFieldValue(p) == GetFieldValue(a))).ToList();
				foreach (T vrlAddedUserPrivilege in vrlAddedPrivileges)
					Update(vrlAddedUserPrivilege);

				// Removals are matched to the loaded records so Remove receives the stored entity;
				// a null means nothing was stored, and it is skipped. The loaded records change only
				// once every write has passed, so a failed save finds them again.
				IEnumerable<T> vrlRemovedPrivileges = GetLoadedPrivilegesFromRemoved().ToList();
				foreach (T vrlRemovedUserPrivilege in vrlRemovedPrivileges)
					if (vrlRemovedUserPrivilege != null)
					{
						Remove(vrlRemovedUserPrivilege);
					}

				vrcLoadedUserPrivileges = vrcLoadedUserPrivileges.Except(vrlRemovedPrivileges).Union(vrlAddedPrivileges);
				vrcAddedUserPrivileges.Clear();
				vrcRemovedUserPrivileges.Clear();

				// Complete runs only after every write and the bookkeeping succeed; an exception
				// before it leaves the scope to dispose without committing.
				vrlScope.Complete();
			}
		}

		private IEnumerable<T> GetLoadedPrivilegesFromRemoved()
		{
			foreach (T vrlRemovedUserPrivilege in vrcRemovedUserPrivileges)
				yield return vrcLoadedUserPrivileges.SingleOrDefault(l =>
					l.UserId == vrlRemovedUserPrivilege.UserId && GetFieldValue(l) == GetFieldValue(vrlRemovedUserPrivilege));
		}

		/// <summary>
		/// For each privilege-and-user pair: an already pending add is left alone; a pending
		/// removal of the same pair is cancelled and that same object moves to the added list;
		/// otherwise a new T is built. A null privilege list does nothing.
		/// </summary>
		public void AddUsers(IEnumerable<MAIN> vrpPrivileges, IEnumerable<I_User> vrpUsers)
		{
			if (vrpPrivileges != null)
			{
				foreach (MAIN vrlPrivilege in vrpPrivileges)
				{
					foreach (I_User vrlUser in vrpUsers)
					{
						if (!vrcAddedUserPrivileges.Any(up => up.UserId == vrlUser.Id && GetFieldValue(up) == vrlPrivilege.Id))
						{
							T vrlUserPrivilege = vrcRemovedUserPrivileges.SingleOrDefault(up => up.UserId == vrlUser.Id && GetFieldValue(up) == vrlPrivilege.Id);
							if (vrlUserPrivilege != null)
								vrcRemovedUserPrivileges.Remove(vrlUserPrivilege);
							else
							{
								vrlUserPrivilege = new T { UserId = vrlUser.Id };
								SetFieldValue(vrlUserPrivilege, vrlPrivilege.Id);
							}
							vrcAddedUserPrivileges.Add(vrlUserPrivilege);
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirrors AddUsers: a pending add of the same pair is withdrawn, otherwise a new T is
		/// queued for removal.
		/// </summary>
		public void RemoveUsers(IEnumerable<MAIN> vrpPrivileges, IEnumerable<I_User> vrpUsers)
		{
			if (vrpPrivileges != null)
			{
				foreach (MAIN vrlPrivilege in vrpPrivileges)
				{
					foreach (I_User vrlUser in vrpUsers)
					{
						if (!vrcRemovedUserPrivileges.Any(up => up.UserId == vrlUser.Id && GetFieldValue(up) == vrlPrivilege.Id))
						{
							T vrlUserPrivilege = vrcAddedUserPrivileges.SingleOrDefault(up => up.UserId == vrlUser.Id && GetFieldValue(up) == vrlPrivilege.Id);
							if (vrlUserPrivilege != null)
								vrcAddedUserPrivileges.Remove(vrlUserPrivilege);
							else
							{
								vrlUserPrivilege = new T { UserId = vrlUser.Id };
								SetFieldValue(vrlUserPrivilege, vrlPrivilege.Id);
							}
							vrcRemovedUserPrivileges.Add(vrlUserPrivilege);
						}
					}
				}
			}
		}


		/// <summary>
		/// Merges loaded and added links, drops the loaded counterparts of pending removals, and
		/// keeps the links with a requested key. Every step is deferred LINQ, so the pending lists
		/// are read when the result is enumerated.
		/// </summary>
		public IEnumerable<I_User> GetUsersWith(IEnumerable<MAIN> vrpPrivileges)
		{
			if (vrcLoadedUserPrivileges == null)
				Load();

			IEnumerable<T> vrlUserPrivileges =
					vrcLoadedUserPrivileges.Union(vrcAddedUserPrivileges).
					Except(GetLoadedPrivilegesFromRemoved()).
						Where(pu => vrpPrivileges.Select(p => p.Id).Contains(GetFieldValue(pu)));

			return vrcUsers.Where(u => vrlUserPrivileges.Select(up => up.UserId).Contains(u.Id));
		}

		public IEnumerable<I_User> GetUsersWithout(IEnumerable<MAIN> vrpPrivileges)
		{
			if (vrcLoadedUserPrivileges == null)
				Load();

			IEnumerable<T> vrlAllPrivileges =
					vrcLoadedUserPrivileges.Union(vrcAddedUserPrivileges).
					Except(GetLoadedPrivilegesFromRemoved()).
						Where(pu => vrpPrivileges.Select(p => p.Id).Contains(GetFieldValue(pu)));

			// A user is listed when they hold fewer distinct requested keys than were requested,
			// or none at all. With ids 3 and 7 requested, a user holding only 3 gives 1 < 2 and is
			// listed.
			return vrcUsers.
				Where(u => vrlAllPrivileges.Where(up => up.UserId == u.Id).GroupBy(p => GetFieldValue(p)).Count() < vrpPrivileges.Count() ||
					!vrlAllPrivileges.Select(up => up.UserId).Contains(u.Id));
		}

		public IEnumerable<I_User> GetUsersWith(MAIN vrpPrivilege)
		{
			return GetUsersWith(new MAIN[] { vrpPrivilege });
		}

		public IEnumerable<I_User> GetUsersWithout(MAIN vrpPrivilege)
		{
			return GetUsersWithout(new MAIN[] { vrpPrivilege });
		}

		/// <summary>
		/// Replaces the loaded set and leaves the pending lists as they are.
		/// </summary>
		public void Load()
		{
			vrcLoadedUserPrivileges = LoadData();
		}
	}
}

/*
 * Exercises the user privilege and role mergers over three fixed users, with stored grants held in
 * memory and returned by LoadData overrides. The test subclasses record each entity that
 * SaveChanges passes to Update or Remove, then call the base write inside WithoutDatabase, which
 * asserts that it throws. The tests cover who counts as holding the selected items, how pending
 * grants and revokes combine before a save, and what SaveChanges writes. They also check that
 * changes stay pending after a failed write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.Controls.Privilege.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Entity;
using elmeTia.Utilities.Privilege.Utilities;
using elmeTia.Utilities.User.Interface;
using Xunit;

namespace elmeTia.Tests
{
    public class PrivilegeTests
    {
        private class TestUser : I_User
        {
            public int Id { get; set; }
            public string FullName { get; set; }
        }

        /// <summary>
        /// The program's merger with the grants handed in through LoadData. Update and Remove record what
        /// SaveChanges hands them and then run the program's own Update/Remove; their SQL write fails
        /// here (no SQL Server), and that failure is dropped.
        /// </summary>
        private class TestPrivilegeMerger : Cl_UserPrivilegeMerger
        {
            /// <summary>
            /// The stored grants that LoadData returns. The same instances are handed back, so a
            /// test can keep one and check how SaveChanges changes it.
            /// </summary>
            private readonly List<ClE_UserPrivilege> vrcGrants;
            public readonly List<ClE_UserPrivilege> Updated = new List<ClE_UserPrivilege>();
            public readonly List<ClE_UserPrivilege> Removed = new List<ClE_UserPrivilege>();
            /// <summary>
            /// When set, Remove throws before recording anything, which makes SaveChanges fail
            /// partway.
            /// </summary>
            public bool FailRemove;

            public TestPrivilegeMerger(I_Common vrpCommon, IEnumerable<I_User> vrpUsers, params ClE_UserPrivilege[] vrpGrants)
                : base(vrpCommon, vrpUsers)
            {
                vrcGrants = vrpGrants.ToList();
            }

            protected override IEnumerable<ClE_UserPrivilege> LoadData() { return vrcGrants; }
            protected override void Update(ClE_UserPrivilege vrpEntity) { Updated.Add(vrpEntity); WithoutDatabase(() => base.Update(vrpEntity)); }
            protected override void Remove(ClE_UserPrivilege vrpEntity) { if (FailRemove) throw new InvalidOperationException(); Removed.Add(vrpEntity); WithoutDatabase(() => base.Remove(vrpEntity)); }
        }

        private class TestRoleMerger : Cl_UserRoleMerger
        {
            private readonly List<ClE_UserRole> vrcGrants;
            public readonly List<ClE_UserRole> Updated = new List<ClE_UserRole>();
            public readonly List<ClE_UserRole> Removed = new List<ClE_UserRole>();

            public TestRoleMerger(I_Common vrpCommon, IEnumerable<I_User> vrpUsers, params ClE_UserRole[] vrpGrants)
                : base(vrpCommon, vrpUsers)
            {
                vrcGrants = vrpGrants.ToList();
            }

            protected override IEnumerable<ClE_UserRole> LoadData() { return vrcGrants; }
            protected override void Update(ClE_UserRole vrpEntity) { Updated.Add(vrpEntity); WithoutDatabase(() => base.Update(vrpEntity)); }
            protected override void Remove(ClE_UserRole vrpEntity) { Removed.Add(vrpEntity); WithoutDatabase(() => base.Remove(vrpEntity)); }
        }

        private static void WithoutDatabase(Action vrpWrite)
        {
            // Asserts that the base write throws. If a write ever succeeded, the test would fail,
            // so a passing test also shows that no write reached a server.
            Assert.ThrowsAny<Exception>(vrpWrite);
        }

        private static readonly List<I_User> vrsUsers =
            new List<I_User> { new TestUser { Id = 1 }, new TestUser { Id = 2 }, new TestUser { Id = 3 } };

        private static Cl_PrivilegeContainer P(int vrpId) { return new Cl_PrivilegeContainer(vrpId, null, "S" + vrpId, "Uprawnienie " + vrpId, ""); }

        /// <summary>
        /// Grant ids are user * 100 + privilege, so G(1, 20) gets id 120 and each pair used in
        /// these tests has its own id.
        /// </summary>
        private static ClE_UserPrivilege G(int vrpUserId, int vrpPrivilegeId) { return new ClE_UserPrivilege { Id = vrpUserId * 100 + vrpPrivilegeId, UserId = vrpUserId, PrivilegeId = vrpPrivilegeId }; }

        // User 1 holds 10 and 20, user 2 holds 10, user 3 holds nothing.
        private static TestPrivilegeMerger CreateMerger()
        {
            return new TestPrivilegeMerger(new UtilitiesTests.TestCommon(), vrsUsers, G(1, 10), G(1, 20), G(2, 10));
        }

        private static int[] Ids(IEnumerable<I_User> vrpUsers) { return vrpUsers.Select(u => u.Id).ToArray(); }

        /// <summary>
        /// With the grants from CreateMerger, privilege 30 is held by nobody. An empty selection
        /// gives no user with it and every user without it.
        /// </summary>
        [Theory]
        [InlineData(new[] { 10 }, new[] { 1, 2 }, new[] { 3 })]
        [InlineData(new[] { 20 }, new[] { 1 }, new[] { 2, 3 })]
        [InlineData(new[] { 30 }, new int[0], new[] { 1, 2, 3 })]
        // Several items: "with" holds anyone holding one of them, "without" anyone lacking one of them.
        [InlineData(new[] { 10, 20 }, new[] { 1, 2 }, new[] { 2, 3 })]
        [InlineData(new int[0], new int[0], new[] { 1, 2, 3 })]
        public void UsersWithAndWithoutTheSelectedItems(int[] vrpItems, int[] vrpWith, int[] vrpWithout)
        {
            var vrlMerger = CreateMerger();
            var vrlItems = vrpItems.Select(P).ToList();

            Assert.Equal(vrpWith, Ids(vrlMerger.GetUsersWith(vrlItems)));
            Assert.Equal(vrpWithout, Ids(vrlMerger.GetUsersWithout(vrlItems)));
        }

        [Fact]
        public void PendingGrantsAndRevokesShowAtOnceAndCancelEachOther()
        {
            var vrlMerger = CreateMerger();
            var vrlItem = new[] { P(10) };

            // vrsUsers[2] is user 3 and vrsUsers[1] is user 2. The pending grant to 3 and the
            // pending revoke from 2 both show in the queries before any save.
            vrlMerger.AddUsers(vrlItem, new[] { vrsUsers[2] });
            vrlMerger.RemoveUsers(vrlItem, new[] { vrsUsers[1] });
            Assert.Equal(new[] { 1, 3 }, Ids(vrlMerger.GetUsersWith(vrlItem)));
            Assert.Equal(new[] { 2 }, Ids(vrlMerger.GetUsersWithout(vrlItem)));

            // A pending grant revoked again, and a pending revoke granted again, leave nothing to write.
            vrlMerger.RemoveUsers(vrlItem, new[] { vrsUsers[2] });
            // Granting user 2 again cancels its pending revoke, so user 2 is a holder again
            // through the stored grant alone.
            vrlMerger.AddUsers(vrlItem, new[] { vrsUsers[1] });
            Assert.Equal(new[] { 1, 2 }, Ids(vrlMerger.GetUsersWith(vrlItem)));

            // With nothing left pending, SaveChanges passes no entity to Update or Remove.
            vrlMerger.SaveChanges();
            Assert.Empty(vrlMerger.Updated);
            Assert.Empty(vrlMerger.Removed);
        }

        [Fact]
        public void SaveChangesWritesGrantsAsActiveForTheProgramAndRevokesAsInactive()
        {
            // Kept so the test can check that the revoke deactivates this stored instance itself.
            var vrlStored = G(2, 10);
            var vrlMerger = new TestPrivilegeMerger(new UtilitiesTests.TestCommon(), vrsUsers, G(1, 10), vrlStored);

            vrlMerger.Load();
            // User 1 already holds 10: only user 3 is written as a new grant.
            vrlMerger.AddUsers(new[] { P(10) }, new[] { vrsUsers[0], vrsUsers[2] });
            vrlMerger.RemoveUsers(new[] { P(10) }, new[] { vrsUsers[1] });
            // A failed write rolls the save back and keeps it pending for the next save.
            vrlMerger.FailRemove = true;
            Assert.Throws<InvalidOperationException>(() => vrlMerger.SaveChanges());
            vrlMerger.FailRemove = false;
            // The failed save may already have recorded the grant for user 3, so the list is
            // cleared to count only the second save's writes.
            vrlMerger.Updated.Clear();
            vrlMerger.SaveChanges();

            var vrlGrant = Assert.Single(vrlMerger.Updated);
            // ProgramId 7 comes from TestCommon's default license, so the new grant is expected to
            // carry the current program's id.
            Assert.Equal(new[] { 3, 10, 7 }, new[] { vrlGrant.UserId, vrlGrant.PrivilegeId, vrlGrant.ProgramId });
            Assert.True(vrlGrant.Active);
            Assert.Same(vrlStored, Assert.Single(vrlMerger.Removed));
            Assert.False(vrlStored.Active);
            // After the save, the queries still report users 1 and 3 as holders of privilege 10.
            Assert.Equal(new[] { 1, 3 }, Ids(vrlMerger.GetUsersWith(new[] { P(10) })));

            // Everything was written: a second save writes nothing.
            vrlMerger.SaveChanges();
            // The counts stay at one each because the earlier entries are not cleared, so the
            // second save added nothing.
            Assert.Single(vrlMerger.Updated);
            Assert.Single(vrlMerger.Removed);

            // Roles: a new ClE_UserRole starts inactive, the grant makes it active.
            var vrlStoredRole = new ClE_UserRole { Id = 5, UserId = 1, RoleId = 4, Active = true };
            var vrlRoles = new TestRoleMerger(new UtilitiesTests.TestCommon(), vrsUsers, vrlStoredRole);
            var vrlRole = new[] { new ClE_Role { Id = 4 } };
            vrlRoles.Load();
            vrlRoles.AddUsers(vrlRole, new[] { vrsUsers[1] });
            vrlRoles.RemoveUsers(vrlRole, new[] { vrsUsers[0] });
            vrlRoles.SaveChanges();

            var vrlRoleGrant = Assert.Single(vrlRoles.Updated);
            Assert.Equal(new[] { 2, 4, 7 }, new[] { vrlRoleGrant.UserId, vrlRoleGrant.RoleId, vrlRoleGrant.ProgramId });
            Assert.True(vrlRoleGrant.Active);
            Assert.Same(vrlStoredRole, Assert.Single(vrlRoles.Removed));
            Assert.False(vrlStoredRole.Active);
        }
    }
}

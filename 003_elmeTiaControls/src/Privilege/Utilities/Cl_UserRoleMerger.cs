/*
 * Binds the merger to user–role records keyed by RoleId, limited to the current license's program.
 * Assigning and withdrawing a role both call UserRoleUpdate with Active set to true or false, and
 * LoadData keeps only active rows, so a withdrawn role drops out of the loaded set after it is
 * saved.
 */
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Business;
using elmeTia.Utilities.Privilege.Entity;
using elmeTia.Utilities.User.Interface;
using System.Collections.Generic;
using System.Linq;

namespace elmeTia.Controls.Privilege.Utilities
{
    public class Cl_UserRoleMerger : Cl_BasePrivilegeMerger<ClE_UserRole, ClE_Role>
    {
        private readonly ClM_UserRole vrcManager = new ClM_UserRole();

        public Cl_UserRoleMerger(I_Common vrpCommon, IEnumerable<I_User> vrpUsers)
            : base(vrpCommon, vrpUsers, e => e.RoleId)
        {

        }

        protected override void Update(ClE_UserRole vrpEntity)
        {
            vrpEntity.Active = true;
            vrpEntity.ProgramId = vrcCommon.CurrentLicense.ProgramId;
            vrcManager.UserRoleUpdate(vrpEntity);
        }

        protected override void Remove(ClE_UserRole vrpEntity)
        {
            // ProgramId is not reset here: the entity comes from the loaded records and already
            // carries it.
            vrpEntity.Active = false;
            vrcManager.UserRoleUpdate(vrpEntity);
        }

        protected override IEnumerable<ClE_UserRole> LoadData()
        {
            return vrcManager.UserRoleLoad(vrcCommon.CurrentLicense.ProgramId).Where(r => r.Active);
        }
    }
}

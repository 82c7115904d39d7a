/*
 * Binds the merger to user–privilege records keyed by PrivilegeId and scoped to the current
 * license's program. Grants and revocations both go through UserPrivilegeUpdate and differ only in
 * the Active flag, and loading keeps only active records, so a revocation deactivates a record
 * rather than deleting it.
 */
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Business;
using elmeTia.Utilities.Privilege.Entity;
using elmeTia.Utilities.Privilege.Utilities;
using elmeTia.Utilities.User.Interface;
using System.Collections.Generic;
using System.Linq;

namespace elmeTia.Controls.Privilege.Utilities
{
	public class Cl_UserPrivilegeMerger : Cl_BasePrivilegeMerger<ClE_UserPrivilege,Cl_PrivilegeContainer>
	{
		private readonly ClM_UserPrivilege vrcManager = new ClM_UserPrivilege();

		public Cl_UserPrivilegeMerger(I_Common vrpCommon, IEnumerable<I_User> vrpUsers)
			: base(vrpCommon, vrpUsers, e => e.PrivilegeId)
		{

		}

		protected override void Update(ClE_UserPrivilege vrpEntity)
		{
			vrpEntity.Active = true;
			// The program is set on grant so that a new record falls in the set LoadData reads
			// back.
			vrpEntity.ProgramId = vrcCommon.CurrentLicense.ProgramId;
			vrcManager.UserPrivilegeUpdate(vrpEntity);
		}

		protected override void Remove(ClE_UserPrivilege vrpEntity)
		{
			vrpEntity.Active = false;
			vrcManager.UserPrivilegeUpdate(vrpEntity);
		}

		protected override IEnumerable<ClE_UserPrivilege> LoadData()
		{
			return vrcManager.UserPrivilegeLoad(vrcCommon.CurrentLicense.ProgramId).Where(p => p.Active);
		}
	}
}

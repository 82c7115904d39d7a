/*
 * Links a user id to a role id, with program id, an active flag that starts false, and insert and
 * update audit fields.
 */
using System;

namespace elmeTia.Utilities.Privilege.Entity
{
    public class ClE_UserRole : elmeTia.Utilities.EntityInterfaces.I_UserId
    {
        public int Id { get; set; }

        public int UserId { get; set; }

        public int RoleId { get; set; }

        public bool Active { get; set; }

        public int UserIdInsert { get; set; }

        public string UserNameInsert { get; set; }

        public DateTime DateInsert { get; set; }

        public int UserIdUpdate { get; set; }

        public string UserNameUpdate { get; set; }

        public DateTime DateUpdate { get; set; }

        public int ProgramId { get; set; }
    }
}

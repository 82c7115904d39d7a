/*
 * Links a user id to a privilege id, with program id, an active flag and insert and update audit
 * fields.
 */
using System;

namespace elmeTia.Utilities.Privilege.Entity
{
    public class ClE_UserPrivilege : elmeTia.Utilities.EntityInterfaces.I_UserId
    {
        public ClE_UserPrivilege()
        {
            // New instances start active, while the other link entities leave Active at its
            // default of false.
            Active = true;
        }

        public int Id { get; set; }

        public int UserId { get; set; }

        public int PrivilegeId { get; set; }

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

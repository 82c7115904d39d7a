/*
 * Holds one role row as filled by ClM_Role: id, symbol, name, description, program id, active flag
 * and insert and update audit data.
 */
using System;

namespace elmeTia.Utilities.Privilege.Entity
{
    public class ClE_Role : elmeTia.Utilities.EntityInterfaces.I_Id
    {
        public int Id { get; set; }
        
        public string Symbol { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int ProgramId { get; set; }

        public bool Active { get; set; }

        public int UserIdInsert { get; set; }

        public string UserNameInsert { get; set; }

        /// <summary>
        /// Stays DateTime.MinValue when the ro_dateins column is null.
        /// </summary>
        public DateTime DateInsert { get; set; }

        public int UserIdUpdate { get; set; }

        public string UserNameUpdate { get; set; }

        public DateTime DateUpdate { get; set; }
    }
}

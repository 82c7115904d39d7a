/*
 * Holds one session row as read back: its guid, user, creation date and machine.
 */
using System;

namespace elmeTia.Utilities.Session.Entity
{
    public class ClE_Session
    {
        public Guid Guid { get; set; }
        public String UserName { get; set; }
        public DateTime Date { get; set; }
        public String Computer { get; set; }
    }
}

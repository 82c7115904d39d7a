/*
 * Holds one blockade row as read back: the holding user, creation date and machine.
 */
using System;

namespace elmeTia.Utilities.Session.Entity
{
    public class ClE_Blockade
    {
        public Int32 UserId { get; set; }
        public String UserName { get; set; }
        public DateTime Date { get; set; }
        public String MachineName { get; set; }
    }
}

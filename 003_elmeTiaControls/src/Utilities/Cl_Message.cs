/*
 * Holds one shared program message set for the controls library, created on first read. Assigning
 * replaces it, and assigning null makes the next read rebuild it.
 */
using elmeTia.Utilities;

namespace elmeTia.Controls.Utilities
{
    internal class Cl_Message
    {
        private static Cl_ProgramMessages vrcMessages;
        public static Cl_ProgramMessages Messages
        {
            get
            {
                if (vrcMessages == null)
                {
                    vrcMessages = new Cl_ProgramMessages(new Cl_ProgramName());
                }

                return Cl_Message.vrcMessages;
            }
            set
            {
                Cl_Message.vrcMessages = value;
            }
        }
    }
}

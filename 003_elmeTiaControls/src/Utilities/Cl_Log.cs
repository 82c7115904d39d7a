/*
 * Holds one shared log for the controls library, created on first read from the program name and
 * the shared messages. Assigning replaces it, and assigning null makes the next read build a new
 * one.
 */
using elmeTia.Utilities;
using elmeTia.Utilities.ExceptionHandler;

namespace elmeTia.Controls.Utilities
{
    internal class Cl_Log
    {
        private static Cl_StandardLog vrcLog;
        public static Cl_StandardLog Log
        {
            get
            {
                if (vrcLog == null)
                {
                    vrcLog = new Cl_StandardLog(new Cl_ProgramName(), Cl_Message.Messages);
                }

                return Cl_Log.vrcLog;
            }
            set
            {
                Cl_Log.vrcLog = value;
            }
        }
    }
}

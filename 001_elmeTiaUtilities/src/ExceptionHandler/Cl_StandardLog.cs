/*
 * Handles an exception in two steps. It writes the exception to the trace listeners under the
 * program name, then shows its message in an error box through Cl_ProgramMessages.
 */
using System;
using System.Diagnostics;

namespace elmeTia.Utilities.ExceptionHandler
{
    /// <summary>
    /// Zapisuje wyjątek w dzienniku pod nazwą programu i pokazuje go użytkownikowi.
    /// </summary>
    public class Cl_StandardLog
    {
        private readonly I_ProgramName vrcProgramName;

        private readonly Cl_ProgramMessages vrcMessages;

        public Cl_StandardLog(I_ProgramName vrpProgramName, Cl_ProgramMessages vrpMessages)
        {
            vrcProgramName = vrpProgramName;
            vrcMessages = vrpMessages;
        }

        public void HandleException(Exception vrpException)
        {
            // The log gets the whole exception text, with type and stack trace, while the user
            // sees only Message.
            Trace.TraceError("{0}: {1}", vrcProgramName.ProgramName, vrpException);
            vrcMessages.Error(vrpException.Message);
        }
    }
}

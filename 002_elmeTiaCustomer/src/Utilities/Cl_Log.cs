/*
 * Creates one shared Cl_StandardLog on first use, built from the program name and messages; the
 * setter can replace it.
 */
using elmeTia.Utilities.ExceptionHandler;

namespace elmeTia.Customer.Utilities;

internal class Cl_Log
{
    private static Cl_StandardLog vrcLog;

    public static Cl_StandardLog Log
    {
        get
        {
            vrcLog ??= new(Cl_ProgramName.ProgramNameObject, Cl_Message.Messages);
            return vrcLog;
        }
        set { vrcLog = value; }
    }
}

using elmeTia.Utilities;

namespace elmeTia.Customer.Utilities;

internal class Cl_Message
{
    private static Cl_ProgramMessages vrcMessages;

    public static Cl_ProgramMessages Messages
    {
        get
        {
            // Built on first read; assigning null makes the next read build new default messages.
            vrcMessages ??= new Cl_ProgramMessages(Cl_ProgramName.ProgramNameObject);
            return vrcMessages;
        }
        set { vrcMessages = value; }
    }
}

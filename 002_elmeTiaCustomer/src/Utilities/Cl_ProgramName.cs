/*
 * Supplies the customer module's program name from its resources through I_ProgramName, using one
 * shared instance created on first access.
 */
using elmeTia.Utilities;

namespace elmeTia.Customer.Utilities;

internal class Cl_ProgramName : I_ProgramName
{
    private static Cl_ProgramName vrcProgramName;

    public static Cl_ProgramName ProgramNameObject
    {
        get
        {
            if (vrcProgramName == null)
                vrcProgramName = new Cl_ProgramName();
            return vrcProgramName;
        }
    }

    public string ProgramName => Properties.Resources.Customer;
}

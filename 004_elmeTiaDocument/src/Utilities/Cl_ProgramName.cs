/*
 * Supplies the fixed program name "elmeTia.Document" through I_ProgramName.
 */
using elmeTia.Utilities;

namespace elmeTia.Document.Utilities
{
    internal class Cl_ProgramName : I_ProgramName
    {
        public string ProgramName => "elmeTia.Document";
    }
}

/*
 * Supplies the library's program name from the ControlsName resource string.
 */
using elmeTia.Utilities;

namespace elmeTia.Controls.Utilities
{
    internal class Cl_ProgramName : I_ProgramName
    {
        public string ProgramName
        {
            get { return Properties.Resources.ControlsName; }
        }
    }
}

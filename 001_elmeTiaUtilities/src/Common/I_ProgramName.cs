/*
 * Gives the program name used as message box title and log prefix.
 */
namespace elmeTia.Utilities
{
    public interface I_ProgramName
    {
        string ProgramName { get; }
    }
}

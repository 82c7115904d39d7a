/*
 * Supplies a sequence of command strings and a collection of E_SystemType values.
 */
using System.Collections.Generic;
using elmeTia.Utilities.MultiSystem.Utilities;

namespace elmeTia.Utilities.Scripts
{
    public interface I_ScriptList
    {
        IEnumerable<string> CommandList();

        IEnumerable<E_SystemType> SystemTypes { get; }
    }
}

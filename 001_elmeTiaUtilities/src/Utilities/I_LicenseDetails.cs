using System.Collections.Generic;
using elmeTia.Utilities.MultiSystem.Utilities;

namespace elmeTia.Utilities.Utilities
{
    /// <summary>
    /// Opis licencji programu: program, system ERP i skrypty licencji.
    /// </summary>
    public interface I_LicenseDetails
    {
        int ProgramId { get; }

        E_SystemType System { get; }

        IEnumerable<string> Scripts { get; }
    }
}

using System.Collections.Generic;
using elmeTia.Utilities.License;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Licencja programu samodzielnego: plik licencji w folderze programu, wystawiony dla jednej z
    /// możliwych licencji (systemów) programu.
    /// </summary>
    public class Cl_License : Cl_LicenseBase
    {
        public Cl_License(I_Common vrpCommon, IEnumerable<I_LicenseDetails> vrpPossibleSystems)
            : base(vrpCommon, vrpPossibleSystems)
        {
        }

        protected override string GetEncryptedLicense()
        {
            return ReadLicenseFile(GetLicenseFilePath());
        }
    }
}

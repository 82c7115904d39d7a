using elmeTia.Utilities.License;
using elmeTia.Utilities.ProgramRegistration.Entity;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Licencja dodatku do nexo; zapisana jak licencja dodatku Navireo.
    /// </summary>
    public class Cl_LicenseNexo : Cl_LicenseNavireo
    {
        public Cl_LicenseNexo(I_Common vrpCommon, I_LicenseDetails vrpLicenseDetails, ClE_ProgramRegistration vrpProgramRegistration = null)
            : base(vrpCommon, vrpLicenseDetails, vrpProgramRegistration)
        {
        }
    }
}

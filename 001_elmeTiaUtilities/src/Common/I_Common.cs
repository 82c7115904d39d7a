using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Kontekst programu korzystającego z bibliotek; program przekazuje własną implementację.
    /// </summary>
    public interface I_Common : I_ProgramName
    {
        string ProgramVersion { get; }

        I_LicenseDetails CurrentLicense { get; }

        void SetLicense(I_LicenseDetails vrpLicense);
    }
}

using elmeTia.Utilities.ProgramRegistration.Entity;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities.License
{
    /// <summary>
    /// Licencja dodatku uruchamianego w systemie ERP: zapisana w rejestracji programu
    /// (tb_pre_ProgramRegistration), a gdy jej tam nie ma - w pliku licencji w folderze programu.
    /// </summary>
    public class Cl_LicenseNavireo : Cl_LicenseBase
    {
        private readonly ClE_ProgramRegistration vrcProgramRegistration;

        public Cl_LicenseNavireo(I_Common vrpCommon, I_LicenseDetails vrpLicenseDetails, ClE_ProgramRegistration vrpProgramRegistration = null)
            : base(vrpCommon, new[] { vrpLicenseDetails })
        {
            vrcProgramRegistration = vrpProgramRegistration;
        }

        /// <summary>
        /// Zaszyfrowana licencja, która przeszła weryfikację (zapisywana w rejestracji programu).
        /// </summary>
        public string EncryptedLicense
        {
            get { return vrcEncryptedLicense; }
        }

        protected override string GetEncryptedLicense()
        {
            if (vrcProgramRegistration != null && !string.IsNullOrEmpty(vrcProgramRegistration.License))
            {
                return vrcProgramRegistration.License;
            }

            return ReadLicenseFile(GetLicenseFilePath());
        }
    }
}

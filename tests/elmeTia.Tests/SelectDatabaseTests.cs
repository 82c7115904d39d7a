using System.Collections.Generic;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.License;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.ProgramRegistration.Entity;
using elmeTia.Utilities.Utilities;
using Xunit;

namespace elmeTia.Tests
{
    public class SelectDatabaseTests
    {
        private static readonly I_LicenseDetails vrcLicense = new UtilitiesTests.TestLicense { ProgramId = 7, System = E_SystemType.Nexo, Scripts = new string[0] };

        [Theory]
        [InlineData("Skrypty", @"C:\Program\Skrypty")]
        [InlineData("", @"C:\Program")]
        [InlineData(null, @"C:\Program")]
        public void ScriptsPathAddsTheFolderToTheBase(string vrpFolder, string vrpExpected)
        {
            Assert.Equal(vrpExpected, new Cl_ScriptsPath(vrpFolder).GetPath(@"C:\Program"));
        }

        [Fact]
        public void LicenseWithoutALicenseFileIsNotVerified()
        {
            var vrlLicense = new Cl_License(new UtilitiesTests.TestCommon(), new[] { vrcLicense });

            Assert.Equal(E_LicenseVerificationStatus.LicenseNotFound, vrlLicense.Verification());
            Assert.Null(vrlLicense.CompanyName);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("to nie jest licencja")]
        public void NexoLicenseIsRefusedWithoutAValidStoredLicense(string vrpStoredLicense)
        {
            var vrlLicense = new Cl_LicenseNexo(new UtilitiesTests.TestCommon(), vrcLicense,
                new ClE_ProgramRegistration { ProgramId = 7, License = vrpStoredLicense });

            Assert.NotEqual(E_LicenseVerificationStatus.VerificationPassed, vrlLicense.Verification());
            Assert.Null(vrlLicense.EncryptedLicense);
        }
    }
}

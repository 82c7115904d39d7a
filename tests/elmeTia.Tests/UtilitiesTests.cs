/*
 * Holds shared fixtures and tests for general helpers. TestLicense and TestCommon are internal, so
 * the other test classes build their licenses and common settings from them. TestCommon defaults
 * to program 7, and the ProgramId assertions elsewhere rely on that value. The tests here check
 * the framework script list order, that encrypted script text reads back unchanged from a file
 * written in code page 1250, dictionary conversion, and two program registration rules.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using elmeTia.Utilities;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.ProgramRegistration;
using elmeTia.Utilities.ProgramRegistration.Business;
using elmeTia.Utilities.Reflection;
using elmeTia.Utilities.Scripts;
using elmeTia.Utilities.Security;
using elmeTia.Utilities.Utilities;
using Xunit;

namespace elmeTia.Tests
{
    public class UtilitiesTests
    {
        internal class TestLicense : I_LicenseDetails
        {
            public int ProgramId { get; set; }
            public E_SystemType System { get; set; }
            public IEnumerable<string> Scripts { get; set; }
        }

        internal class TestCommon : I_Common
        {
            public string ProgramName { get; set; } = "Program testowy";
            public string ProgramVersion { get; set; } = "1.2.3";
            public I_LicenseDetails CurrentLicense { get; set; } = new TestLicense { ProgramId = 7 };
            /// <summary>
            /// Replaces CurrentLicense, so later reads see the new license.
            /// </summary>
            public void SetLicense(I_LicenseDetails vrpLicense) { CurrentLicense = vrpLicense; }
        }

        [Fact]
        public void FrameworkScriptListGivesTheResourceNamesInOrder()
        {
            var vrlList = new Cl_InsERTScriptList().CommandList().ToList();

            // Sixteen names are expected, and only the first, second, seventh and last are checked
            // by value.
            Assert.Equal(16, vrlList.Count);
            Assert.Equal("ApplicationFrame", vrlList[0]);
            Assert.Equal("elmeTia.Utilities", vrlList[1]);
            Assert.Equal("SkeletonApplication.Department", vrlList[6]);
            Assert.Equal("Warehouse", vrlList[15]);
        }

        /// <summary>
        /// The first script contains Polish letters that code page 1250 can hold, so the file round
        /// trip tests the encoding as well as the decryption.
        /// </summary>
        [Theory]
        [InlineData("SELECT Nazwa FROM dbo.Firma WHERE Miasto = N'Łódź' -- zażółć gęślą jaźń")]
        [InlineData("FV 5100/2024")]
        public void ScriptFileEncryptedWithTheProgramsKeyIsReadBackAsItsText(string vrpScript)
        {
            string vrlFile = Path.GetTempFileName();
            try
            {
                // The encrypted text is written in code page 1250, the encoding DecryptFile is
                // expected to read.
                File.WriteAllText(vrlFile, Cl_DataEncryption.EncryptText(vrpScript), System.Text.Encoding.GetEncoding(1250));

                Assert.Equal(vrpScript, Cl_DataEncryption.DecryptFile(vrlFile));
                Assert.Equal(vrpScript, Cl_DataEncryption.DecryptText(Cl_DataEncryption.EncryptText(vrpScript)));
            }
            finally
            {
                File.Delete(vrlFile);
            }
        }

        [Fact]
        public void DictionaryTypesComeFromDictionaryPairs()
        {
            var vrlTypes = Cl_DictionaryType.GetDictionaryTypeFromDictionary(
                new Dictionary<int, string> { { 1, "Jeden" }, { 2, "Dwa" } }).ToList();

            Assert.Equal(new[] { 1, 2 }, vrlTypes.Select(t => t.TypeValue));
            Assert.Equal(new[] { "Jeden", "Dwa" }, vrlTypes.Select(t => t.TypeName));
        }

        [Fact]
        public void RegistrationEqualToTheStoredOneWritesNothing()
        {
            // No SQL Server runs here: any write would throw, so passing means nothing was written.
            var vrlRegistration = new Cl_ProgramRegistration();
            var vrlStored = vrlRegistration.Create(new TestCommon(), "LIC");
            // The stored registration gets an id, and the new one is built from the same common
            // settings and license, so only the id tells them apart.
            vrlStored.Id = 5;

            vrlRegistration.VerifyProgramAndCommitToDatabase(new ClM_ProgramRegistration(), vrlStored,
                vrlRegistration.Create(new TestCommon(), "LIC"));
        }

        [Fact]
        public void StoredLicenseIsKeptWhenTheNewRegistrationHasNone()
        {
            var vrlRegistration = new Cl_ProgramRegistration();
            var vrlStored = vrlRegistration.Create(new TestCommon(), "LIC");
            // The new registration is made without a license. After verification it is expected to
            // carry the stored LIC and program 7 from TestCommon.
            var vrlNew = vrlRegistration.Create(new TestCommon());

            vrlRegistration.VerifyProgramAndCommitToDatabase(new ClM_ProgramRegistration(), vrlStored, vrlNew);

            Assert.Equal("LIC", vrlNew.License);
            Assert.Equal(7, vrlNew.ProgramId);
        }
    }
}

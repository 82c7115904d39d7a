/*
 * Covers database selection and program setup. It checks the presenter and the dialog reading a
 * saved connection string, the loader refusing one system type, the administration tab chosen for
 * each host, script path building, and license verification without a valid stored license.
 * TestSelectDatabaseView implements I_SelectDatabase with plain properties, so the presenter can
 * be loaded without a form. TestAdministration exposes which administration tab pages are visible.
 * The settings test changes the static IsDesktopApplication flag and restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using elmeTia.Controls.Administration.View;
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Controls.SelectDatabase.Interface;
using elmeTia.Controls.SelectDatabase.Presenter;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Controls.SelectDatabase.View;
using elmeTia.Utilities;
using elmeTia.Utilities.Initializer;
using elmeTia.Utilities.License;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.ProgramRegistration.Entity;
using elmeTia.Utilities.Utilities;
using Xunit;

namespace elmeTia.Tests
{
    public class SelectDatabaseTests
    {
        /// <summary>
        /// One license shared by the view, the dialog and the other tests: program 7 on the Nexo
        /// system, with no scripts.
        /// </summary>
        private static readonly I_LicenseDetails vrcLicense = new UtilitiesTests.TestLicense { ProgramId = 7, System = E_SystemType.Nexo, Scripts = new string[0] };

        private class TestSelectDatabaseView : I_SelectDatabase
        {
            public bool Start { get; set; }
            public IEnumerable<I_LicenseDetails> Licenses { get; set; } = new[] { vrcLicense };
            public string ServerText { get; set; }
            public bool AuthorizationChecked { get; set; }
            public string ConnectionString { get; set; }
            public List<ClE_Database> DatabasesDataSource { get; } = new List<ClE_Database>();
            public string UserText { get; set; }
            public string UserPassword { get; set; }
            public SqlConnection SQLConnection { get; } = new SqlConnection();
            public bool Connected { get; set; }
            public int ProgramId { get; set; }
            public ClE_Database SelectedDatabase { get; set; }
            public I_LicenseDetails SelectedLicense { get; set; }
            public Cl_Initializer Initializer { get; } = new Cl_Initializer();
            public string ProgramVersion { get; set; }
            public void OnSqlFilesExecution(string vrpSqlFileName, string vrpConnectionString) { }
        }

        /// <summary>
        /// The first case uses SQL authentication and expects the user from User ID. The second has
        /// Integrated Security=True and expects the user to be null, even though User ID is
        /// present.
        /// </summary>
        [Theory]
        [InlineData(@"Data Source=SRV\SQL;Initial Catalog=Firma;Persist Security Info=True;User ID=sa;Password=x", @"SRV\SQL", "sa", false, "Firma")]
        [InlineData("Data Source=srv;Initial Catalog=Sklep;Integrated Security=True;User ID=jan", "srv", null, true, "Sklep")]
        public void PresenterFillsTheViewFromTheSavedConnectionString(string vrpConnectionString, string vrpServer, string vrpUser, bool vrpWindows, string vrpDatabase)
        {
            var vrlView = new TestSelectDatabaseView { ConnectionString = vrpConnectionString };

            // Load reads ConnectionString from the view. It is expected to write back the server,
            // the user, the authentication choice, and a one-entry database list named after
            // Initial Catalog.
            new ClP_SelectDatabase(vrlView).Load();

            Assert.Equal(vrpServer, vrlView.ServerText);
            Assert.Equal(vrpUser, vrlView.UserText);
            Assert.Equal(vrpWindows, vrlView.AuthorizationChecked);
            Assert.Equal(new[] { vrpDatabase }, vrlView.DatabasesDataSource.Select(d => d.Name));
        }

        /// <summary>
        /// Integrated Security=SSPI is expected to count as Windows authentication, just as True
        /// does.
        /// </summary>
        [Theory]
        [InlineData("Data Source=srv;Initial Catalog=Firma;Integrated Security=False;User ID=sa", false)]
        [InlineData("Data Source=srv;Initial Catalog=Firma;Integrated Security=SSPI", true)]
        public void DialogShowsTheSavedDatabaseWithItsAuthentication(string vrpConnectionString, bool vrpWindows)
        {
            // Show raises the form's Load event, so the form's load work runs before its
            // properties are read.
            using (var vrlForm = new Frm_SelectDatabase(vrpConnectionString, false, false, new[] { vrcLicense }, new UtilitiesTests.TestCommon()))
            {
                vrlForm.Show();

                Assert.Equal(vrpWindows, vrlForm.AuthorizationChecked);
                Assert.Equal(new[] { "Firma" }, vrlForm.DatabasesDataSource.Select(d => d.Name));
                vrlForm.Close();
            }
        }

        [Fact]
        public void DatabasesOfASystemWithoutADatabaseManagerAreRefusedBeforeConnecting()
        {
            var vrlLicense = new UtilitiesTests.TestLicense { ProgramId = 7, System = E_SystemType.KadryPlus, Scripts = new string[0] };

            // ToList forces enumeration, in case GetDatabases is lazy, so any exception surfaces
            // inside Assert.Throws. The server named in the connection string is not expected to
            // exist, so the refusal has to come before a connection is made.
            Assert.Throws<InvalidOperationException>(() => new Cl_DatabaseLoader("Data Source=nieistniejacy").GetDatabases(new[] { vrlLicense }).ToList());
        }

        private class TestAdministration : Frm_BaseAdministration
        {
            public TestAdministration(I_Common vrpCommon)
                : base(vrpCommon, new[] { vrcLicense })
            {
            }

            public IEnumerable<string> ShownAdministrationPages
            {
                // tabSkins is left out, so each case expects exactly one visible administration
                // page.
                get { return tabSettings.TabPages.Where(p => p.PageVisible && p.Name != "tabSkins").Select(p => p.Name); }
            }
        }

        [Theory]
        [InlineData(true, E_SystemType.SUBIEKT, "tabAdministration")]
        [InlineData(true, E_SystemType.KadryPlus, "tabAdministrationNex")]
        [InlineData(false, E_SystemType.InsERT, "tabAdministrationNav")]
        public void SettingsShowTheAdministrationTabOfTheHost(bool vrpDesktop, E_SystemType vrpSystem, string vrpPage)
        {
            // The static flag is saved and put back in finally because it is shared with every
            // other test.
            bool vrlDesktop = Cl_ProgramProperties.IsDesktopApplication;
            Cl_ProgramProperties.IsDesktopApplication = vrpDesktop;
            try
            {
                var vrlCommon = new UtilitiesTests.TestCommon { CurrentLicense = new UtilitiesTests.TestLicense { ProgramId = 7, System = vrpSystem, Scripts = new string[0] } };
                using (var vrlForm = new TestAdministration(vrlCommon))
                {
                    vrlForm.Show();

                    Assert.Equal(new[] { vrpPage }, vrlForm.ShownAdministrationPages);
                    vrlForm.Close();
                }
            }
            finally
            {
                Cl_ProgramProperties.IsDesktopApplication = vrlDesktop;
            }
        }

        /// <summary>
        /// An empty or null folder name returns the base path unchanged, with no trailing
        /// separator.
        /// </summary>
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
            // A stored license that is null, empty or not a license must not pass verification,
            // and EncryptedLicense must stay null in each case.
            var vrlLicense = new Cl_LicenseNexo(new UtilitiesTests.TestCommon(), vrcLicense,
                new ClE_ProgramRegistration { ProgramId = 7, License = vrpStoredLicense });

            Assert.NotEqual(E_LicenseVerificationStatus.VerificationPassed, vrlLicense.Verification());
            Assert.Null(vrlLicense.EncryptedLicense);
        }
    }
}

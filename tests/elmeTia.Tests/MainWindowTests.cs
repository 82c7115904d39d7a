/*
 * Tests the main window framework: start-up without saved configuration, module history in
 * Cl_PanelManager, saving and restoring panel filters, the default-module checks of
 * ClP_SaveModule, and the keyboard scanner. The nested subclasses make protected members reachable
 * (OnLoad, vrcPanelManager, OnKeyUp) and override presenter hooks to return the common object and
 * license classes from UtilitiesTests. Module builds modules whose ControlName is TestPanel's
 * assembly-qualified name, so opening such a module is expected to put a TestPanel in MainPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.FormManager;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.FormManager.Presenter;
using elmeTia.Controls.FormManager.View;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Controls.MenuManager.Utilities;
using elmeTia.Controls.Utilities.Scanner.KeyboardScanner.View;
using elmeTia.Utilities;
using elmeTia.Utilities.Utilities;
using FormManager.Utilities;
using Xunit;

namespace elmeTia.Tests
{
    public class MainWindowTests
    {
        public class TestPanel : UC_Panel
        {
            /// <summary>
            /// These two named editors sit in FiltersGroup; the filter test expects GetModuleData
            /// to save their values and OnLoad to restore them.
            /// </summary>
            public readonly DateEdit dteFrom = new DateEdit { Name = "dteFrom" };
            public readonly LookUpEdit lkpWarehouse = new LookUpEdit { Name = "lkpWarehouse" };

            public TestPanel()
            {
                FiltersGroup = new GroupControl();
                FiltersGroup.Controls.Add(dteFrom);
                FiltersGroup.Controls.Add(lkpWarehouse);
                Controls.Add(FiltersGroup);
            }

            public void Restore()
            {
                // OnLoad is protected, so this runs the restore step that loading the panel would
                // run.
                OnLoad(EventArgs.Empty);
            }
        }

        public class TestMainForm : Frm_MainBaseForm
        {
            public Cl_PanelManager CreatePanelManager(List<Cl_Group> vrpGroups)
            {
                // Sets the protected field as well as returning the manager, so the form and the
                // test use the same instance.
                return vrcPanelManager = new Cl_PanelManager(this, vrpGroups);
            }
        }

        private class TestPresenter : ClP_MainBaseForm
        {
            public TestPresenter(I_MainBaseForm vrpView) : base(vrpView) { }
            public override I_Common GetCommonObject() { return new UtilitiesTests.TestCommon(); }
            public override IEnumerable<I_LicenseDetails> GetLicenses() { return new[] { new UtilitiesTests.TestLicense() }; }
        }

        private class FailingPresenter : TestPresenter
        {
            public FailingPresenter(I_MainBaseForm vrpView) : base(vrpView) { }
            public override bool SetBaseData(I_Common vrpCommon) { throw new InvalidOperationException("Brak konfiguracji"); }
        }

        private class StartForm : Frm_MainBaseForm
        {
            public bool Fails;
            /// <summary>
            /// When Fails is set, the presenter's SetBaseData throws, which the start test expects
            /// to change which dialog is shown.
            /// </summary>
            public override ClP_MainBaseForm CreatePresenter() { return Fails ? new FailingPresenter(this) : new TestPresenter(this); }
        }

        private class TestSaveView : I_SaveModule
        {
            public E_SaveVariant SaveType { get; set; }
            public ClE_Module Module { get; set; }
            public ClE_Module NewModule { get; set; }
            public int ProgramId { get; set; }
            public UC_Panel Panel { get; set; }
            public IEnumerable<ClE_Module> ModuleList { get; set; }
        }

        private class TestScanner : Cl_KeyboardScanner
        {
            public void KeyUp(Keys vrpKey)
            {
                OnKeyUp(new KeyEventArgs(vrpKey));
            }
        }

        private static Cl_Module Module(int vrpId)
        {
            // ProgramId 7 is the value the history test expects to find on the opened panel.
            return new Cl_Module(new ClE_Module { Id = vrpId, Type = 1, ProgramId = 7, ControlName = typeof(TestPanel).AssemblyQualifiedName });
        }

        [Theory]
        [InlineData(false, "Wybór firmy")]
        [InlineData(true, "elmeTia.Controls")]
        public void WithoutSavedConfigurationShowingTheWindowOpensCompanySelectionAndEndsTheStart(bool vrpFails, string vrpDialogs)
        {
            using (StartForm vrlForm = new StartForm { Fails = vrpFails })
            {
                // ShownDialogs collects the dialogs shown while the action runs. DoEvents
                // processes the messages queued by Show before the list is read.
                List<string> vrlDialogs = BaseFormsTests.ShownDialogs(() => { vrlForm.Show(); Application.DoEvents(); });

                Assert.Equal(vrpDialogs, string.Join(" | ", vrlDialogs));
                // In both cases start-up ends with the form hidden.
                Assert.False(vrlForm.Visible);
            }
        }

        [Fact]
        public void MenuClickShowsModulePanelAndHistoryGoesBackAndForward()
        {
            using (TestMainForm vrlForm = new TestMainForm())
            {
                Cl_Group vrlGroup = new Cl_Group(new ClE_Module());
                vrlGroup.AddModules(Enumerable.Range(1, 3).Select(i => Module(i).Module).ToList());
                Cl_PanelManager vrlManager = vrlForm.CreatePanelManager(new List<Cl_Group> { vrlGroup });
                // MainPanel is expected to hold only the current panel, so Single fails if an
                // earlier panel stays in it.
                Func<int> vrlShownId = () => ((TestPanel)vrlForm.MainPanel.Controls.Cast<Control>().Single()).Module.Id;

                // The handlers ignore their arguments here, so null stands in for the sender and
                // event data.
                vrlGroup.Modules[0].NavBarItem_LinkClicked(null, null);
                TestPanel vrlFirst = (TestPanel)vrlForm.MainPanel.Controls[0];
                Assert.Equal(7, vrlFirst.ProgramId);
                Assert.Equal(E_PositionInHistory.SinglePosition, vrlManager.GetPositionInHistory());

                vrlGroup.Modules[1].NavBarItem_LinkClicked(null, null);
                vrlGroup.Modules[2].NavBarItem_LinkClicked(null, null);
                Assert.Equal(3, vrlShownId());
                Assert.Equal(E_PositionInHistory.Last, vrlManager.GetPositionInHistory());

                // Two steps back from module 3 reach module 1, the first entry.
                vrlManager.ShowPrevious();
                vrlManager.ShowPrevious();
                Assert.Equal(1, vrlShownId());
                Assert.Equal(E_PositionInHistory.First, vrlManager.GetPositionInHistory());

                vrlManager.ShowNext();
                Assert.Equal(2, vrlShownId());
                Assert.Equal(E_PositionInHistory.Middle, vrlManager.GetPositionInHistory());

                // A module opened again reuses its panel; the panels ahead of the current one go.
                vrlGroup.Modules[0].NavBarItem_LinkClicked(null, null);
                Assert.Same(vrlFirst, vrlForm.MainPanel.Controls[0]);
                Assert.Equal(E_PositionInHistory.Last, vrlManager.GetPositionInHistory());
                // ShowNext does nothing at the end of the history, since the entries ahead were
                // dropped.
                vrlManager.ShowNext();
                Assert.Same(vrlFirst, vrlForm.MainPanel.Controls[0]);
            }
        }

        [Theory]
        [InlineData("2024-03-05", "MAG")]
        [InlineData(null, null)]
        public void PanelFiltersAreSavedInModuleDataAndRestored(string vrpDate, string vrpWarehouse)
        {
            TestPanel vrlPanel = new TestPanel { Module = new ClE_Module() };
            // The null case checks that empty filters save and restore too.
            vrlPanel.dteFrom.EditValue = vrpDate == null ? null : (object)DateTime.Parse(vrpDate);
            vrlPanel.lkpWarehouse.EditValue = vrpWarehouse;

            // The first panel's data becomes the module data of a new panel, which is then
            // restored from it.
            TestPanel vrlRestored = new TestPanel { Module = new ClE_Module { Data = vrlPanel.GetModuleData() } };
            vrlRestored.Restore();

            Assert.Equal(vrlPanel.dteFrom.EditValue, vrlRestored.dteFrom.EditValue);
            // A warehouse saved as null is accepted back as null or as an empty string.
            Assert.Equal(vrpWarehouse ?? "", vrlRestored.lkpWarehouse.EditValue ?? "");
            // The restoring flag is cleared again once restoring is done.
            Assert.False(vrlRestored.IsBeingRestored);
        }

        [Theory]
        [InlineData(E_SaveVariant.Save, 2, 1, true, false, true, false)]
        [InlineData(E_SaveVariant.Save, 1, 1, true, false, false, false)]
        [InlineData(E_SaveVariant.SaveAs, 1, 1, true, false, true, false)]
        [InlineData(E_SaveVariant.Save, 2, 0, true, false, false, false)]
        [InlineData(E_SaveVariant.Save, 2, 2, false, true, false, true)]
        [InlineData(E_SaveVariant.Save, 2, 1, false, true, false, false)]
        [InlineData(E_SaveVariant.Save, 1, 2, false, true, false, false)]
        [InlineData(E_SaveVariant.SaveAs, 1, 2, false, true, false, true)]
        public void SaveModuleFindsAnotherDefaultModule(E_SaveVariant vrpSaveType, int vrpFlaggedId, int vrpFlaggedType,
            bool vrpDefault, bool vrpDefaultForModule, bool vrpExpectedDefault, bool vrpExpectedDefaultForModule)
        {
            ClE_Module vrlCurrent = new ClE_Module { Id = 1, Type = 2 };
            ClE_Module vrlOther = new ClE_Module { Id = 2, Type = 2 };
            // Exactly one module carries the flags and the Type under test: the current module (id
            // 1) or the other one (id 2). The current module's Type is 2.
            ClE_Module vrlFlagged = vrpFlaggedId == 1 ? vrlCurrent : vrlOther;
            vrlFlagged.Type = (short)vrpFlaggedType;
            vrlFlagged.Default = vrpDefault;
            vrlFlagged.DefaultForModule = vrpDefaultForModule;
            ClP_SaveModule vrlPresenter = new ClP_SaveModule(new TestSaveView
            {
                SaveType = vrpSaveType,
                Module = vrlCurrent,
                ModuleList = new[] { vrlCurrent, vrlOther }
            });

            // In the test cases, a Default flag on the other module counts when its Type is 1 but
            // not when it is 0. DefaultForModule on the other module counts only when its Type is
            // 2, like the current module. Flags on the current module itself count only with
            // SaveAs.
            Assert.Equal(vrpExpectedDefault, vrlPresenter.ExistDefaultModule());
            Assert.Equal(vrpExpectedDefaultForModule, vrlPresenter.ExistDefaultForModule());
        }

        [Theory]
        [InlineData("", "12345", "12345")]
        [InlineData("#", "#12345", "12345")]
        [InlineData("#", "12345", "12345")]
        public void ScannerRaisesCodeOnceWithoutPrefixAndSuffix(string vrpPrefix, string vrpTyped, string vrpExpected)
        {
            using (TestScanner vrlScanner = new TestScanner { Prefix = vrpPrefix })
            {
                List<string> vrlCodes = new List<string>();
                vrlScanner.CodeScanned += (s, e) => vrlCodes.Add(e.ScannedCode);

                // The same text arrives with a non-Enter key and then with Enter. The code is
                // expected once, without the prefix, whether or not the typed text starts with it,
                // and the box is emptied afterwards.
                vrlScanner.Text = vrpTyped;
                vrlScanner.KeyUp(Keys.D5);
                vrlScanner.Text = vrpTyped;
                vrlScanner.KeyUp(Keys.Enter);

                Assert.Equal(new[] { vrpExpected }, vrlCodes);
                Assert.Equal(string.Empty, vrlScanner.Text);
            }
        }
    }
}

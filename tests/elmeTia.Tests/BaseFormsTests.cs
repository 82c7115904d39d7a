/*
 * Tests for the base form framework. They cover the form lifecycle, entity forms, the binder, the
 * small editors, the lists and the chooser. The lifecycle tests lock the object on load, unlock it
 * on close, open read-only when the object is locked elsewhere, and restore the window size.
 * Entity forms copy entity values into controls, validate them and save them through a presenter.
 * Small nested test classes record calls or refuse an action, so each test can check what the
 * framework did. Tests that open modal dialogs use a WinForms Timer, whose ticks run while the
 * dialog pumps messages, to read, fill and close the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.Presenter.Functionalities;
using elmeTia.Controls.BaseForms.Utilities;
using elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections;
using elmeTia.Controls.BaseForms.Utilities.ErrorProvider;
using elmeTia.Controls.BaseForms.View;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseLookUp.Presenter;
using elmeTia.Controls.CalcEditMinMax.View;
using elmeTia.Controls.DictionaryEnumLookUpEdit.Presenter;
using elmeTia.Controls.DictionaryEnumLookUpEdit.View;
using elmeTia.Controls.FormManager.View;
using elmeTia.Utilities;
using elmeTia.Utilities.Session;
using elmeTia.Utilities.Session.Entity;
using elmeTia.Utilities.Session.Interface;
using elmeTia.Utilities.Utilities;
using Xunit;

namespace elmeTia.Tests
{
    public class BaseFormsTests
    {
        /// <summary>
        /// Gives one property of each kind that the binder test maps to a control: string to
        /// TextEdit, bool to CheckEdit, decimal to CalcEdit, DateTime to DateEdit, Kind to a
        /// ComboBoxEdit index, Color to a ColorEdit ARGB value, and the nullable Type to the
        /// dictionary lookup.
        /// </summary>
        public class Item
        {
            public string Name { get; set; }
            public bool Active { get; set; }
            public decimal Amount { get; set; }
            public DateTime Date { get; set; }
            public int Kind { get; set; }
            public int Color { get; set; }
            public int? Type { get; set; }
        }

        /// <summary>
        /// Holds a sub-entity for the AddionalBinder test, where Inner may also be left null.
        /// </summary>
        public class Holder
        {
            public Item Inner { get; set; }
        }

        /// <summary>
        /// Only ProgramName carries data, and the window-size test sets it to name the settings
        /// folder. The license members return null or do nothing.
        /// </summary>
        private class Common : I_Common
        {
            public string ProgramName { get; set; }
            public string ProgramVersion { get { return "1.0"; } }
            public I_LicenseDetails CurrentLicense { get { return null; } }
            public void SetLicense(I_LicenseDetails vrpLicense) { }
        }

        #region Base form lifecycle (lock, window size)

        /// <summary>
        /// Records each call as "block id/type" or "unblock id/type". When Refusal is set,
        /// BlockObject records the call first and then throws, which is how a test makes the object
        /// look locked elsewhere. UnblockObject never throws.
        /// </summary>
        private class Blocker : I_ObjectBlocker
        {
            public readonly List<string> Calls = new List<string>();
            public Exception Refusal;
            public void BlockObject(int vrpObjectId, int vrpObjectType) { Calls.Add("block " + vrpObjectId + "/" + vrpObjectType); if (Refusal != null) throw Refusal; }
            public void UnblockObject(int vrpObjectId, int vrpObjectType) { Calls.Add("unblock " + vrpObjectId + "/" + vrpObjectType); }
        }

        /// <summary>
        /// The fixed ObjectId 5 and ObjectType 7 are why the expected calls read "block 5/7".
        /// GetSession hands the form the test's Blocker.
        /// </summary>
        private class LockPresenter : ClP_BaseForm, I_Blockable
        {
            private readonly Blocker vrcBlocker;
            private readonly I_Common vrcCommon;
            public LockPresenter(I_BaseForm vrpView, Blocker vrpBlocker, I_Common vrpCommon) : base(vrpView) { vrcBlocker = vrpBlocker; vrcCommon = vrpCommon; }
            public int ObjectId { get { return 5; } }
            public int ObjectType { get { return 7; } }
            public I_ObjectBlocker GetSession() { return vrcBlocker; }
            protected override I_Common GetCommon() { return vrcCommon; }
        }

        /// <summary>
        /// Adds a TextEdit and a ButtonEdit with one ellipsis button, so the test can see editors
        /// turn read-only and buttons disappear. Save1 and Cancel1 expose the base form's own
        /// buttons. Without a Common, GetCommon returns null; only the window-size test passes one.
        /// </summary>
        private class LockForm : Frm_BaseForm
        {
            public readonly TextEdit Text1 = new TextEdit();
            public readonly ButtonEdit Button1 = new ButtonEdit();
            private readonly Blocker vrcBlocker;
            private readonly I_Common vrcCommon;

            public LockForm(Blocker vrpBlocker, I_Common vrpCommon = null)
            {
                vrcBlocker = vrpBlocker;
                vrcCommon = vrpCommon;
                Button1.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
                Controls.Add(Text1);
                Controls.Add(Button1);
            }

            public SimpleButton Save1 { get { return btnSave; } }
            public SimpleButton Cancel1 { get { return btnCancel; } }
            protected override ClP_BaseForm CreatePresenter() { return new LockPresenter(this, vrcBlocker, vrcCommon); }
        }

        /// <summary>
        /// When the lock is refused, the test still expects the form to open, with
        /// IsBlockedByBlockade set, the editors read-only, the ellipsis and save buttons hidden,
        /// and cancel enabled but labelled "Zamknij" instead of "Anuluj". In both cases exactly one
        /// block call happens on Show.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BaseFormLocksOnLoadAndUnlocksOnCloseAndOpensReadOnlyWhenLockedElsewhere(bool vrpLockedElsewhere)
        {
            Blocker vrlBlocker = new Blocker();
            if (vrpLockedElsewhere)
                vrlBlocker.Refusal = new Cl_ObjectBlockedException(new ClE_Blockade { UserName = "Jan", MachineName = "PC1" });
            LockForm vrlForm = new LockForm(vrlBlocker);

            vrlForm.Show();

            Assert.Equal(new[] { "block 5/7" }, vrlBlocker.Calls);
            Assert.Equal(vrpLockedElsewhere, vrlForm.Presenter.IsBlockedByBlockade);
            Assert.Equal(vrpLockedElsewhere, vrlForm.Text1.Properties.ReadOnly);
            Assert.Equal(!vrpLockedElsewhere, vrlForm.Button1.Properties.Buttons.Single().Visible);
            Assert.Equal(!vrpLockedElsewhere, vrlForm.Save1.Visible);
            Assert.True(vrlForm.Cancel1.Enabled);
            Assert.Equal(vrpLockedElsewhere ? "Zamknij" : "Anuluj", vrlForm.Cancel1.Text);

            // The test expects one unblock call on close even when the block was refused, and
            // expects closing to dispose the shown form.
            vrlForm.Close();

            Assert.Equal(new[] { "block 5/7", "unblock 5/7" }, vrlBlocker.Calls);
            Assert.True(vrlForm.IsDisposed);
        }

        /// <summary>
        /// The first form is resized to 420x330 and closed. A second form sharing the same Common
        /// must open at that size, so the size has to survive between form instances.
        /// </summary>
        [Fact]
        public void BaseFormRestoresTheWindowSizeSavedOnClose()
        {
            // The random suffix gives each run its own settings folder, so a size left behind by
            // an earlier run cannot make the assertion pass.
            Common vrlCommon = new Common { ProgramName = "elmeTia.Tests." + Guid.NewGuid().ToString("N") };
            try
            {
                LockForm vrlForm = new LockForm(new Blocker(), vrlCommon) { FormBorderStyle = FormBorderStyle.Sizable };
                vrlForm.Show();
                vrlForm.Size = new Size(420, 330);
                vrlForm.Close();

                vrlForm = new LockForm(new Blocker(), vrlCommon) { FormBorderStyle = FormBorderStyle.Sizable };
                vrlForm.Show();
                Assert.Equal(new Size(420, 330), vrlForm.Size);
                vrlForm.Close();
            }
            finally
            {
                // Removes the AppData\elmeTia\<ProgramName> folder with its contents, which is
                // where the test expects the saved size to end up.
                Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "elmeTia", vrlCommon.ProgramName), true);
            }
        }

        #endregion

        #region Entity form (bind, validate, save)

        /// <summary>
        /// OnSaving records the entity's Name at the moment it is called, which shows whether the
        /// control values reached the entity before saving. It returns Allow, and false is expected
        /// to keep the form open.
        /// </summary>
        private class ItemPresenter : ClP_EntityBaseFormGeneric<Item>
        {
            public bool Allow = true;
            public string SavedName;
            public ItemPresenter(I_EntityBaseForm vrpView, Item vrpItem) : base(vrpView, vrpItem) { }
            protected override I_Common GetCommon() { return null; }
            protected internal override bool OnSaving() { SavedName = Entity.Name; return Allow; }
        }

        /// <summary>
        /// Binds Name1 to Name and Active1 to Active, and requires Name1 to be non-empty. The
        /// presenter is built in the constructor and CreatePresenter returns that same instance, so
        /// the test can set Allow before Show.
        /// </summary>
        private class ItemForm : Frm_EntityBaseForm
        {
            public readonly TextEdit Name1 = new TextEdit();
            public readonly CheckEdit Active1 = new CheckEdit();
            public readonly ItemPresenter ItemPresenter;

            public ItemForm(Item vrpItem)
            {
                Controls.Add(Name1);
                Controls.Add(Active1);
                ItemPresenter = new ItemPresenter(this, vrpItem);
            }

            protected override ClP_BaseForm CreatePresenter() { return ItemPresenter; }
            protected override I_Binder<Control> Bind() { return new Cl_Binder<Item>().Bind(x => x.Name, Name1).Bind(x => x.Active, Active1); }
            protected override I_ErrorProvider<Control> CreateValidation() { return new Cl_ErrorProvider().AddValidation(Name1, E_Validation.TextEmpty, "Wprowadź nazwę"); }
            /// <summary>
            /// InvokeOnClick raises the save button's Click event directly, without a real mouse
            /// click.
            /// </summary>
            public void ClickSave() { InvokeOnClick(btnSave, EventArgs.Empty); }
        }

        /// <summary>
        /// The form shows "Stara"/true on Show, then both controls are changed and saved, both with
        /// and without the loader. OnSaving must see "Nowa", and Active must already be false on
        /// the original Item even when the presenter refuses. The form is expected to be disposed
        /// only when the save is allowed.
        /// </summary>
        [Theory]
        [InlineData(false, true)]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void EntityFormFillsControlsAndSavesTheirValuesThroughThePresenter(bool vrpUseLoader, bool vrpPresenterAllows)
        {
            Item vrlItem = new Item { Name = "Stara", Active = true };
            ItemForm vrlForm = new ItemForm(vrlItem) { UseLoader = vrpUseLoader };
            vrlForm.ItemPresenter.Allow = vrpPresenterAllows;
            vrlForm.Show();
            Assert.Equal("Stara", vrlForm.Name1.Text);
            Assert.True(vrlForm.Active1.Checked);

            vrlForm.Name1.Text = "Nowa";
            vrlForm.Active1.Checked = false;
            vrlForm.ClickSave();

            Assert.Equal("Nowa", vrlForm.ItemPresenter.SavedName);
            Assert.False(vrlItem.Active);
            Assert.Equal(vrpPresenterAllows, vrlForm.IsDisposed);
            // A refused save leaves the form open, so the test closes it itself.
            if (!vrpPresenterAllows)
                vrlForm.Close();
        }

        /// <summary>
        /// A single space counts as empty for TextEmpty, so the test expects OnSaving never to run
        /// (SavedName stays null) and the form to stay open.
        /// </summary>
        [Fact]
        public void EntityFormDoesNotSaveWhileValidationFails()
        {
            ItemForm vrlForm = new ItemForm(new Item { Name = "Stara" });
            vrlForm.Show();

            vrlForm.Name1.Text = " ";
            vrlForm.ClickSave();

            Assert.Null(vrlForm.ItemPresenter.SavedName);
            Assert.False(vrlForm.IsDisposed);
            vrlForm.Close();
        }

        /// <summary>
        /// CheckErrors returns true while any registered control fails, and the same provider
        /// re-checks after the text changes. For the empty TextEdit it first reports an error and
        /// lists the control; after "Nazwa" is entered the error mark is expected to be gone.
        /// </summary>
        [Fact]
        public void ValidationMarksTheControlUntilItIsFixed()
        {
            TextEdit vrlName = new TextEdit();
            Cl_ErrorProvider vrlProvider = new Cl_ErrorProvider();
            vrlProvider.AddValidation(vrlName, E_Validation.TextEmpty, "Wprowadź nazwę");

            Assert.True(vrlProvider.CheckErrors());
            Assert.Contains(vrlName, vrlProvider.GetAllControlsWithErrors());

            vrlName.Text = "Nazwa";

            Assert.False(vrlProvider.CheckErrors());
            Assert.Empty(vrlProvider.GetAllControlsWithErrors());
        }

        #endregion

        #region Binding, blocking, small editors

        /// <summary>
        /// Each row gives the property, the value placed in the entity, and what the editor should
        /// show. Kind 3 selects index 2 ("C") and reads back as 3. The Date 0001-01-01 leaves the
        /// editor empty (null) but reads back as that same date. Every other value is shown as
        /// given and read back unchanged.
        /// </summary>
        [Theory]
        [InlineData("Name", "Kowalski", "Kowalski")]
        [InlineData("Active", true, true)]
        [InlineData("Amount", 12.5, 12.5)]
        [InlineData("Date", "2024-03-05", "2024-03-05")]
        [InlineData("Date", "0001-01-01", null)]
        [InlineData("Kind", 3, 2)]
        [InlineData("Color", -65536, -65536)]
        [InlineData("Type", 2, 2)]
        public void BinderCopiesValuesBothWaysPerControlKind(string vrpProperty, object vrpValue, object vrpShown)
        {
            Control vrlControl;
            Func<object> vrlShown;
            switch (vrpProperty)
            {
                case "Name": { TextEdit c = new TextEdit(); vrlControl = c; vrlShown = () => c.Text; break; }
                case "Active": { CheckEdit c = new CheckEdit(); vrlControl = c; vrlShown = () => c.Checked; break; }
                // Attribute arguments cannot be decimal, so the double from InlineData is turned
                // into a decimal to match Amount, while the shown value is compared as a double.
                case "Amount": { CalcEdit c = new CalcEdit(); vrlControl = c; vrlShown = () => (double)c.Value; vrpValue = Convert.ToDecimal(vrpValue); break; }
                // The date arrives as a string and is parsed before it is set. The editor's value
                // is read back as yyyy-MM-dd, or as null when the editor has no value.
                case "Date": { DateEdit c = new DateEdit(); vrlControl = c; vrlShown = () => c.EditValue == null ? null : c.DateTime.ToString("yyyy-MM-dd"); vrpValue = DateTime.Parse((string)vrpValue); break; }
                case "Kind": { ComboBoxEdit c = new ComboBoxEdit(); c.Properties.Items.AddRange(new object[] { "A", "B", "C" }); vrlControl = c; vrlShown = () => c.SelectedIndex; break; }
                case "Color": { ColorEdit c = new ColorEdit(); vrlControl = c; vrlShown = () => c.Color.ToArgb(); break; }
                default: { Cl_DictionaryEnumLookUpEdit c = new Cl_DictionaryEnumLookUpEdit(); vrlControl = c; vrlShown = () => c.EditValue; break; }
            }
            Item vrlSource = new Item();
            // Setting the property by reflection, together with the Bind overload that takes a
            // PropertyInfo, lets one test cover every control kind.
            typeof(Item).GetProperty(vrpProperty).SetValue(vrlSource, vrpValue);
            Cl_Binder<Item> vrlBinder = new Cl_Binder<Item>();
            vrlBinder.Bind(vrlControl, typeof(Item).GetProperty(vrpProperty));

            vrlBinder.ConnectEntityValuesToControl(vrlSource);
            Assert.Equal(vrpShown, vrlShown());

            // A fresh Item is filled from the control, so the comparison proves that the value
            // travelled back from the editor and was not simply left in the entity.
            Item vrlTarget = new Item();
            vrlBinder.ConnectControlValuesToEntity(vrlTarget);
            Assert.Equal(vrpValue, typeof(Item).GetProperty(vrpProperty).GetValue(vrlTarget));
        }

        /// <summary>
        /// The first call fills the editors, so the second call, with Name and Type null, shows
        /// that null values clear them instead of keeping "Kowalski" and 2. Type is bound both to
        /// the dictionary lookup and to a plain LookUpEdit.
        /// </summary>
        [Fact]
        public void BinderClearsEditorsOfNullValuesAndSkipsAMissingSubEntity()
        {
            TextEdit vrlName = new TextEdit();
            Cl_DictionaryEnumLookUpEdit vrlType = new Cl_DictionaryEnumLookUpEdit();
            LookUpEdit vrlKind = new LookUpEdit();
            Cl_Binder<Item> vrlItemBinder = new Cl_Binder<Item>().Bind(x => x.Name, vrlName).Bind(x => x.Type, vrlType).Bind(x => x.Type, vrlKind);
            Cl_Binder<Holder> vrlBinder = new Cl_Binder<Holder>().AddionalBinder(x => x.Inner, vrlItemBinder);

            vrlBinder.ConnectEntityValuesToControl(new Holder { Inner = new Item { Name = "Kowalski", Type = 2 } });
            vrlBinder.ConnectEntityValuesToControl(new Holder { Inner = new Item() });
            Assert.Equal("", vrlName.Text);
            Assert.Null(vrlType.EditValue);
            Assert.Null(vrlKind.EditValue);

            // Inner is null here. There is no assertion: both directions only have to finish
            // without throwing.
            vrlBinder.ConnectEntityValuesToControl(new Holder());
            vrlBinder.ConnectControlValuesToEntity(new Holder());
        }

        /// <summary>
        /// The ButtonEdit sits inside a nested panel, so blocking must reach controls inside child
        /// containers. Editors become read-only with their buttons hidden, and SimpleButtons become
        /// disabled. Unblocking is expected to reverse each of these.
        /// </summary>
        [Fact]
        public void BlockerMakesEditorsReadOnlyHidesTheirButtonsAndUnblocksThem()
        {
            PanelControl vrlPanel = new PanelControl();
            PanelControl vrlInner = new PanelControl();
            TextEdit vrlText = new TextEdit();
            ButtonEdit vrlButtonEdit = new ButtonEdit();
            vrlButtonEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            SimpleButton vrlButton = new SimpleButton();
            vrlInner.Controls.Add(vrlButtonEdit);
            vrlPanel.Controls.AddRange(new Control[] { vrlText, vrlButton, vrlInner });
            Cl_ControlsBlocker vrlBlocker = new Cl_ControlsBlocker();

            vrlBlocker.BlockControls(vrlPanel.Controls);
            Assert.True(vrlText.Properties.ReadOnly);
            Assert.True(vrlButtonEdit.Properties.ReadOnly);
            Assert.False(vrlButtonEdit.Properties.Buttons[0].Visible);
            Assert.False(vrlButton.Enabled);

            vrlBlocker.UnblockControls(vrlPanel.Controls);
            Assert.False(vrlText.Properties.ReadOnly);
            Assert.True(vrlButtonEdit.Properties.Buttons[0].Visible);
            Assert.True(vrlButton.Enabled);
        }

        /// <summary>
        /// With bounds 10 to 100, entering 5 gives 10, 150 gives 100, and 50 stays 50. The value is
        /// set through EditValue and read through Value.
        /// </summary>
        [Theory]
        [InlineData(5, 10)]
        [InlineData(150, 100)]
        [InlineData(50, 50)]
        public void CalcEditMinMaxClampsToItsBounds(int vrpEntered, int vrpExpected)
        {
            Cl_CalcEditMinMax vrlEdit = new Cl_CalcEditMinMax { MinValue = 10, MaxValue = 100 };

            vrlEdit.EditValue = (decimal)vrpEntered;

            Assert.Equal((decimal)vrpExpected, vrlEdit.Value);
        }

        /// <summary>
        /// Exposes the protected OnEditValueChanging. The result is true when the change was not
        /// cancelled.
        /// </summary>
        private class TypeLookUp : Cl_DictionaryEnumLookUpEdit
        {
            public bool Change(object vrpOld, object vrpNew)
            {
                ChangingEventArgs vrlArgs = new ChangingEventArgs(vrpOld, vrpNew);
                OnEditValueChanging(vrlArgs);
                return !vrlArgs.Cancel;
            }
        }

        /// <summary>
        /// Its presenter's LoadDataSource always throws, which lets the test check that a failed
        /// load while the control is created is reported in a dialog.
        /// </summary>
        private class FailingTypeLookUp : Cl_DictionaryEnumLookUpEdit
        {
            protected override ClP_BaseLookUp<KeyValuePair<int, string>> CreatePresenter() { return new FailingPresenter(this); }

            private class FailingPresenter : ClP_DictionaryEnumLookUpEdit
            {
                public FailingPresenter(I_BaseList<KeyValuePair<int, string>> vrpView) : base(vrpView) { }
                public override void LoadDataSource() { throw new InvalidOperationException("Brak połączenia"); }
            }
        }

        /// <summary>Runs the action while a timer closes each modal dialog it opens; gives their titles.</summary>
        internal static List<string> ShownDialogs(Action vrpAction)
        {
            // Timer here is the WinForms timer. Its ticks run on the UI thread while the action's
            // modal dialog pumps messages. If no dialog opens, the list comes back empty.
            List<string> vrlDialogs = new List<string>();
            using (Timer vrlTimer = new Timer { Interval = 200 })
            {
                vrlTimer.Tick += (s, e) =>
                {
                    // The modal forms are copied into a list first, because closing them changes
                    // Application.OpenForms during the loop.
                    foreach (Form vrlDialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        vrlDialogs.Add(vrlDialog.Text);
                        vrlDialog.Close();
                    }
                };
                vrlTimer.Start();
                vrpAction();
            }
            return vrlDialogs;
        }

        /// <summary>
        /// Before any value the editor shows the null text "Wybierz typ". EditValue 2 shows "Dwa",
        /// and SelectedObject is the matching pair.
        /// </summary>
        [Fact]
        public void BaseLookUpShowsNullTextPicksRowValueAndRefusesFirstChangeToNull()
        {
            TypeLookUp vrlLookUp = new TypeLookUp();
            vrlLookUp.DataSource = new Dictionary<int, string> { { 1, "Jeden" }, { 2, "Dwa" } };
            Assert.Equal("Wybierz typ", vrlLookUp.Text);

            vrlLookUp.EditValue = 2;
            Assert.Equal("Dwa", vrlLookUp.Text);
            Assert.Equal("Dwa", vrlLookUp.SelectedObject.Value);

            TypeLookUp vrlFresh = new TypeLookUp();
            // On a fresh editor, the first change to null is refused and the second is allowed, so
            // the same call gives false and then true.
            Assert.False(vrlFresh.Change(2, null));
            Assert.True(vrlFresh.Change(2, null));

            // A load that fails when the editor is created is reported.
            Assert.Single(ShownDialogs(() => new FailingTypeLookUp().CreateControl()));
        }

        #endregion

        #region Lists and chooser

        public class Row
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// DataSource reads back whatever the binding source holds as an ICollection&lt;Row&gt;, or
        /// null for anything else. Assignment goes through SetDataSource.
        /// </summary>
        private class RowList : UC_FilterableBaseList, I_BaseList<Row>
        {
            public ICollection<Row> DataSource
            {
                get { return MainBindingSource.DataSource as ICollection<Row>; }
                set { SetDataSource(value); }
            }
        }

        /// <summary>
        /// Store starts with rows A, B and C and is handed to the view on load. Add appends D and
        /// assigns Store again so the view shows the new row. Remove only takes the row out of
        /// Store.
        /// </summary>
        private class RowPresenter : ClP_SimpleFilterableList<Row>
        {
            public readonly List<Row> Store = "ABC".Select(c => new Row { Name = c.ToString() }).ToList();
            public RowPresenter(I_BaseList<Row> vrpView) : base(vrpView) { }
            protected internal override void LoadDataSource() { vrcView.DataSource = Store; }
            public override bool Add() { Store.Add(new Row { Name = "D" }); vrcView.DataSource = Store; return true; }
            public override bool Edit(Row vrpRow) { return true; }
            public override bool Remove(Row vrpRow) { return Store.Remove(vrpRow); }
        }

        /// <summary>
        /// DataRowCount counts only the rows the grid view currently shows, so rows removed by a
        /// filter are left out, in display order.
        /// </summary>
        private static List<string> Shown(UC_BaseList vrpList)
        {
            return Enumerable.Range(0, vrpList.GridView.DataRowCount).Select(h => ((Row)vrpList.GridView.GetRow(h)).Name).ToList();
        }

        /// <summary>
        /// When the before-event cancels, the test expects no D row and no AddedObject event;
        /// otherwise D is appended and AddedObject is raised once.
        /// </summary>
        [Theory]
        [InlineData(false, "ABCD")]
        [InlineData(true, "ABC")]
        public void ListPresenterAddsUnlessTheBeforeEventCancels(bool vrpCancel, string vrpExpected)
        {
            RowList vrlList = new RowList();
            RowPresenter vrlPresenter = new RowPresenter(vrlList);
            List<string> vrlAdded = new List<string>();
            vrlPresenter.BeforeAddObject += (s, e) => e.Cancel = vrpCancel;
            vrlPresenter.AddedObject += (s, e) => vrlAdded.Add("added");
            vrlList.LoadData();

            vrlList.AddObject();

            Assert.Equal(vrpExpected, string.Concat(Shown(vrlList)));
            Assert.Equal(vrpCancel ? 0 : 1, vrlAdded.Count);
        }

        /// <summary>
        /// The filter hides B, leaving "AC". Setting it to null brings back all three rows.
        /// </summary>
        [Fact]
        public void FilterableListShowsFilteredRowsAndAllAgainWithoutFilter()
        {
            RowList vrlList = new RowList();
            RowPresenter vrlPresenter = new RowPresenter(vrlList);
            vrlList.LoadData();

            vrlPresenter.Filter = r => r.Name != "B";
            Assert.Equal("AC", string.Concat(Shown(vrlList)));

            vrlPresenter.Filter = null;
            Assert.Equal("ABC", string.Concat(Shown(vrlList)));
        }

        private class Chooser : Frm_BaseList
        {
            public Chooser(UC_BaseList vrpList, bool vrpMultiselect) : base(vrpList, true, vrpMultiselect) { }
            public Chooser(Dictionary<string, UC_BaseList> vrpLists) : base(vrpLists, true, true) { }
            /// <summary>
            /// The chosen rows are read after btnSave is clicked, and the test expects the dialog
            /// result to be OK.
            /// </summary>
            public void ClickChoose() { InvokeOnClick(btnSave, EventArgs.Empty); }
        }

        /// <summary>
        /// In the single layout, focusing row 1 chooses B. In the two multiselect layouts rows 0
        /// and 2 are selected, so A and C are chosen. One multiselect layout builds the tabs from a
        /// dictionary whose second list is empty; the other starts from an empty list and adds
        /// RowList with AddList.
        /// </summary>
        [Theory]
        [InlineData("single", "B")]
        [InlineData("tabs", "AC")]
        [InlineData("added tab", "AC")]
        public void ChooserReturnsTheChosenRows(string vrpLayout, string vrpExpected)
        {
            RowList vrlList = new RowList();
            // No reference to the presenter is kept, so the test relies on its constructor
            // attaching it to the list, which then loads rows A, B and C.
            new RowPresenter(vrlList);
            Chooser vrlForm = vrpLayout == "single" ? new Chooser(vrlList, false)
                : vrpLayout == "tabs" ? new Chooser(new Dictionary<string, UC_BaseList> { { "Wiersze", vrlList }, { "Inne", new UC_BaseList() } })
                : new Chooser(new UC_BaseList(), true);
            if (vrpLayout == "added tab")
                vrlForm.AddList("Wiersze", vrlList);
            vrlForm.Show();

            if (vrpLayout == "single")
                vrlList.GridView.FocusedRowHandle = 1;
            else
            {
                vrlList.GridView.SelectRow(0);
                vrlList.GridView.SelectRow(2);
            }
            vrlForm.ClickChoose();

            Assert.Equal(DialogResult.OK, vrlForm.DialogResult);
            // The single choice is wrapped in an array, so both cases go through the same cast and
            // name join.
            object vrlChosen = vrpLayout == "single" ? new[] { vrlForm.SelectedObject } : vrlForm.SelectedObjects;
            Assert.Equal(vrpExpected, string.Concat(((IEnumerable<object>)vrlChosen).Cast<Row>().Select(r => r.Name)));
            vrlForm.Close();
        }

        /// <summary>
        /// Finds exactly one control with the name anywhere below the root (Single throws
        /// otherwise). It then calls the protected Control.OnClick by reflection, which raises
        /// Click whether the button is visible or focused.
        /// </summary>
        private static void Click(Control vrpRoot, string vrpName)
        {
            Control vrlButton = vrpRoot.Controls.Find(vrpName, true).Single();
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vrlButton, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Clicking btnView opens the modal "Widok" dialog. The timer ticks it the group panel
        /// option, types the name and clicks the given button. Save is expected to show the group
        /// panel and store the view under "Moje wiersze". Cancel is expected to leave the panel
        /// hidden and the view under the grid's own name.
        /// </summary>
        [Theory]
        [InlineData("btnSave", true, "Moje wiersze")]
        [InlineData("btnCancel", false, "grvGridView")]
        public void ListOpensWidokAndSaveAppliesItsLayoutAndNameWhileCancelLeavesTheGrid(string vrpButton, bool vrpGroupPanel, string vrpName)
        {
            RowList vrlList = new RowList();
            new RowPresenter(vrlList);
            using (Frm_BaseList vrlForm = new Frm_BaseList(vrlList, false, new UtilitiesTests.TestCommon()))
            using (Timer vrlTimer = new Timer { Interval = 200 })
            {
                vrlTimer.Tick += (s, e) =>
                {
                    // The dialog pumps messages while it loads, so it is used only once loaded.
                    Frm_BaseForm vrlDialog = Application.OpenForms.OfType<Frm_BaseForm>().FirstOrDefault(f => f.Text == "Widok");
                    if (vrlDialog == null || !vrlDialog.Visible || vrlDialog.IsLoading)
                        return;
                    // The timer stops before the dialog is touched, so a later tick cannot fill or
                    // click it a second time while the click is being handled.
                    vrlTimer.Stop();
                    ((CheckEdit)vrlDialog.Controls.Find("frbitShowGroupPanel", true).Single()).Checked = true;
                    vrlDialog.Controls.Find("frtxtNazwa", true).Single().Text = "Moje wiersze";
                    Click(vrlDialog, vrpButton);
                };
                vrlForm.Show();
                vrlTimer.Start();

                // The modal dialog holds this call until it closes, so the assertions run only
                // after save or cancel has taken effect.
                Click(vrlList, "btnView");

                Assert.Equal(vrpGroupPanel, vrlList.GridView.OptionsView.ShowGroupPanel);
                Assert.Equal(vrpName, vrlList.GetViewsToSave().Single().Key);
            }
        }

        /// <summary>
        /// The list sits inside a PanelControl on the panel, so ViewControls must search nested
        /// controls. The saved view pairs a name with the list's own GridView. GetGridData returns
        /// the layout as bytes, which a new GridView restores with ShowFooter still on.
        /// </summary>
        [Fact]
        public void ListOnModulePanelIsAViewControlThatGivesItsViewAndLayout()
        {
            RowList vrlList = new RowList();
            UC_Panel vrlPanel = new UC_Panel();
            vrlPanel.Controls.Add(new PanelControl { Controls = { vrlList } });
            vrlList.GridView.OptionsView.ShowFooter = true;

            var vrlView = Assert.Single(vrlPanel.ViewControls.Cast<UC_BaseList>()).GetViewsToSave().Single();
            Assert.Same(vrlList.GridView, vrlView.Value);
            DevExpress.XtraGrid.Views.Grid.GridView vrlRestored = new DevExpress.XtraGrid.Views.Grid.GridView();
            vrlRestored.RestoreLayoutFromStream(new MemoryStream(vrlList.GetGridData()));
            Assert.True(vrlRestored.OptionsView.ShowFooter);
        }

        #endregion
    }
}

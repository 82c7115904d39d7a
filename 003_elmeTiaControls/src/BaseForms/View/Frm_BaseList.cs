/*
 * Hosts one or more UC_BaseList grids in a form, either a single list inside groupControl or
 * several lists on tabs of an XtraTabControl, and can act as a picker that returns the chosen row
 * or rows. The constructors install the lists and then call SetChoosable, which sets the button
 * mode, pushes the multiselect flag to every list and, in choose mode, hooks double-click and
 * Return on each grid. Those triggers and the Save button all lead to Choose, which reads the
 * current object or objects from the list on the visible tab. With CloseOnChoose set, the form
 * ends with DialogResult.OK and the caller reads SelectedObject or SelectedObjects; otherwise
 * OnObjectChoosed or OnObjectsChoosed is raised and the form stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.Utilities;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.Utilities;
using elmeTia.Controls.ViewControl.Utilities;

using elmeTia.Utilities;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;

namespace elmeTia.Controls.BaseForms.View
{
    public partial class Frm_BaseList : Frm_BaseForm, I_AllowChangeProperties
    {
        #region Fields

        /// <summary>
        /// Backing value of MultiSelectColumn, kept so that AddList can give it to lists added
        /// after it was set.
        /// </summary>
        private bool vrcMultiSelectColumn;

        /// <summary>
        /// Last single object taken by ChooseObject; null until a row has been chosen, and returned
        /// by SelectedObject.
        /// </summary>
        private object vrcObject;
        /// <summary>
        /// Last set taken by ChooseObjects, read back through SelectedObjects.
        /// </summary>
        private IEnumerable<object> vrcObjects;
        /// <summary>
        /// Common object passed to some constructors; when set, lists get a ProgramId from its
        /// license and become view controls, OnHandleCreated rewrites their grid options, and
        /// CreatePresenter hands it to the presenter.
        /// </summary>
        protected readonly I_Common gg;
        /// <summary>
        /// True when the form is a picker; written only by SetChoosable, and read by
        /// SelectedObject, SelectedObjects, CloseOnChoose, AddList and the double-click handler.
        /// </summary>
        private bool vrcChoose;
        private bool vrcCloseOnChoose;
        /// <summary>
        /// Readonly, so it is fixed by the constructor; Choose uses it to pick between ChooseObject
        /// and ChooseObjects.
        /// </summary>
        private readonly bool vrcMultiSelect;
        /// <summary>
        /// Null in single-list mode; in tab mode it maps each tab page to the list it holds, so
        /// GetSelectedList can look up the list for SelectedTabPage.
        /// </summary>
        private Dictionary<Control, UC_BaseList> vrcLists;
        /// <summary>
        /// Created only together with vrcLists, either by the dictionary constructors or by the
        /// first AddList call.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl vrcTabControl;

        #endregion

        #region Dalegates and events

        /// <summary>
        /// Signature of OnObjectChoosed; the argument wraps the single chosen object.
        /// </summary>
        public delegate void ObjectEventHandler(object sender, Cl_EntityEventArgs<object> e);

        /// <summary>
        /// Event wywoływany w momencie wybrania obiektu na liście, gdy CloseOnChoose = false
        /// </summary>
        [Browsable(false), Category("elmeTia"), Description("Event wywoływany w momencie wybrania obiektu na liście, gdy CloseOnChoose = false")]
        public event ObjectEventHandler OnObjectChoosed;

        /// <summary>
        /// Signature of OnObjectsChoosed; the argument wraps the sequence returned by the list's
        /// GetCurrentObjects.
        /// </summary>
        public delegate void ObjectsEventHandler(object sender, Cl_EntityEnumerableEventArgs<object> e);

        /// <summary>
        /// Event wywoływany w momencie wybrania obiektu na liście, gdy CloseOnChoose = false
        /// </summary>
        [Browsable(false), Category("elmeTia"), Description("Event wywoływany w momencie wybrania obiektu na liście, gdy CloseOnChoose = false")]
        public event ObjectsEventHandler OnObjectsChoosed;

        #endregion

        #region Properties

        [Browsable(false)]
        protected IEnumerable<UC_BaseList> UCList
        {
            get
            {
                // Builds a new collection on each read: the single vruList when no tabs exist,
                // otherwise a copy of all tab lists, so later changes to vrcLists do not alter a
                // collection already returned.
                if (vrcLists == null)
                    return new List<UC_BaseList> { vruList };
                else
                    return vrcLists.Values.ToList();
            }
        }

        #region View control properties

        /// <summary>
        /// These flags hold no logic here; the form, which implements I_AllowChangeProperties, is
        /// passed to Cl_AllowChangeGridPropertiesHelper in the constructor and in OnHandleCreated.
        /// </summary>
        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Pokaż panel grupowania'")]
        public bool AllowChangeShowGroupPanel { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Pokazuj zgrupowane kolumny'")]
        public bool AllowChangeShowGroupedColumns { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Rozwijaj wszystkie wiersze'")]
        public bool AllowChangeAutoExpandAllRows { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Zmiana kolejności kolumn'")]
        public bool AllowChangeAllowColumnMoving { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Pokazuj wiersz AutoFiltrowania'")]
        public bool AllowChangeShowAutoFilterRow { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Pozwalaj na sortowanie'")]
        public bool AllowChangeAllowSort { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Pokaż stopkę'")]
        public bool AllowChangeShowFooter { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Zmień menu stopki'")]
        public bool AllowChangeFooterMenu { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Auto szerokość kolumn'")]
        public bool AllowChangeCheckColumnsAutoWidth { get; set; }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [DefaultValue(true)]
        [Description("Pozwalaj zmieniać opcję 'Pokaż menu kolumn'")]
        public bool AllowChangeShowColumnMenu { get; set; }

        private void SetMultiSelectColumn(bool vrpUseMultiselectColumn)
        {
            vrcMultiSelectColumn = vrpUseMultiselectColumn;

            // Applies to the lists present at the time of the call; AddList passes it on to lists
            // added later.
            foreach (var vrlList in UCList)
                vrlList.MultiSelectColumn = vrpUseMultiselectColumn;
        }

        [Browsable(true)]
        [Category("elmeTia - ViewControl")]
        [Description("Używaj kolumny do multiwyboru")]
        [DefaultValue(false)]
        public bool MultiSelectColumn
        {
            get { return vrcMultiSelectColumn; }
            // Forwards to SetMultiSelectColumn so the value reaches the lists as well as the
            // field.
            set { SetMultiSelectColumn(value); }
        }

        #endregion
                
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Protected contructor to base form
        /// </summary>
        protected Frm_BaseList()
            : base()
        {
            // Builds groupControl and the placeholder vruList; the list-taking constructors then
            // replace or remove that placeholder.
            InitializeComponent();

            Cl_AllowChangeGridPropertiesHelper.SetDefault(this, E_ControlType.GridView);
        }

        protected override ClP_BaseForm CreatePresenter()
        {
            return new ClP_BaseListForm(this, gg);
        }

        public Frm_BaseList(UC_BaseList vrpList, bool vrpChoose, bool vrpMultiselect = false)
            : this()
        {
            // Swaps the placeholder for the caller's list inside groupControl and docks it to
            // fill, so UCList and GetSelectedList work on the caller's control.
            this.groupControl.Controls.Remove(this.vruList);

            this.vruList = vrpList;

            this.groupControl.Controls.Add(vruList);
            this.vruList.Dock = DockStyle.Fill;

            // Without a common object the list is not a view control; the constructor below sets
            // it true when one is given.
            vruList.IsViewControl = false;
            // Assigned before SetChoosable because SetChoosable copies vrcMultiSelect to each
            // list.
            vrcMultiSelect = vrpMultiselect;

            SetChoosable(vrpChoose);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Return on a hooked grid runs the same choice as a double-click or the Save button.
            if (e.KeyCode == Keys.Return)
                Choose();
        }

        public Frm_BaseList(UC_BaseList vrpList, bool vrpChoose, I_Common vrpCommon, bool vrpMultiselect = false)
            : this()
        {
            this.groupControl.Controls.Remove(this.vruList);

            this.vruList = vrpList;

            this.groupControl.Controls.Add(vruList);
            this.vruList.Dock = DockStyle.Fill;

            if (vrpCommon != null)
            {
                // The license lookup is skipped in design mode; gg and IsViewControl are still
                // set.
                if (!Cl_Utilities.IsInDesignMode())
                    vruList.ProgramId = vrpCommon.CurrentLicense.ProgramId;

                this.gg = vrpCommon;
                vruList.IsViewControl = true;
            }

            vrcMultiSelect = vrpMultiselect;

            SetChoosable(vrpChoose);
        }

        protected Frm_BaseList(bool vrpChoose)
            : this()
        {
            SetChoosable(vrpChoose);
        }

        protected Frm_BaseList(bool vrpChoose, I_Common vrpCommon, bool vrpMultiselect = false)
            : this()
        {
            this.gg = vrpCommon;
            // Multiselect is taken only for a picker; otherwise vrcMultiSelect stays false.
            if (vrpChoose)
                vrcMultiSelect = vrpMultiselect;

            SetChoosable(vrpChoose);
        }

        public Frm_BaseList(Dictionary<string, UC_BaseList> vrpLists, bool vrpChoose, bool vrpMultiselect = false)
            : this()
        {
            this.groupControl.Controls.Remove(this.vruList);
            // Tab mode: the whole groupControl leaves the form and the tab control takes its
            // place; since vrcLists is now set, UCList and GetSelectedList no longer use vruList.
            this.Controls.Remove(this.groupControl);

            // vrcLists must exist before CreateTabPages, because each CreateTabPage call registers
            // its page in it; gg is still null here, so these lists are not view controls.
            vrcLists = new Dictionary<Control, UC_BaseList>();
            vrcTabControl = CreateTabPages(vrpLists);
            this.Controls.Add(vrcTabControl);
            
            vrcMultiSelect = vrpMultiselect;

            SetChoosable(vrpChoose);
        }

        public Frm_BaseList(Dictionary<string, UC_BaseList> vrpLists, bool vrpChoose, I_Common vrpCommon, bool vrpMultiselect = false)
            : this()
        {
            this.groupControl.Controls.Remove(this.vruList);
            this.Controls.Remove(this.groupControl);
            // gg is assigned before CreateTabPages so each CreateTabPage call sees it and gives
            // its list the ProgramId and view-control mode.
            this.gg = vrpCommon; 


            vrcLists = new Dictionary<Control, UC_BaseList>();
            vrcTabControl = CreateTabPages(vrpLists);
            this.Controls.Add(vrcTabControl);

            vrcMultiSelect = vrpMultiselect;

            SetChoosable(vrpChoose);
        }

        #endregion

        #region Form events

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Grid option rewriting applies only when a common object was given, and covers the
            // lists present once the window handle exists.
            if (this.gg != null)
                foreach (UC_BaseList vrlList in UCList)
                    Cl_AllowChangeGridPropertiesHelper.Rewrite(this, vrlList);
        }

        private void Choose()
        {
            // In tab mode this is the list on the visible tab, so a choice never mixes rows from
            // several tabs.
            UC_BaseList vrlSelectedList = GetSelectedList();

            if (!vrcMultiSelect)
                ChooseObject(vrlSelectedList);
            else
                ChooseObjects(vrlSelectedList);
        }

        private void ChooseObject(UC_BaseList vrpList)
        {
            // A null current object does nothing: the form stays open, DialogResult is untouched
            // and no event fires.
            vrcObject = vrpList.GetCurrentObject();

            if (vrcObject != null)
            {
                if (this.CloseOnChoose)
                    this.DialogResult = DialogResult.OK;
                else
                {
                    if (OnObjectChoosed != null)
                        OnObjectChoosed(this, new Cl_EntityEventArgs<object>(vrcObject));
                }
            }
        }

        private void ChooseObjects(UC_BaseList vrpList)
        {
            // Only null stops the choice; an empty sequence still closes the form or raises
            // OnObjectsChoosed.
            vrcObjects = vrpList.GetCurrentObjects();

            if (vrcObjects != null)
            {
                if (this.CloseOnChoose)
                    this.DialogResult = DialogResult.OK;
                else
                {
                    if (OnObjectsChoosed != null)
                        OnObjectsChoosed(this, new Cl_EntityEnumerableEventArgs<object>(vrcObjects));
                }
            }
        }

        private void SetChoosable(bool vrpChoosable)
        {
            // Stored first because the CloseOnChoose setter at the end reads vrcChoose to choose
            // the button mode.
            vrcChoose = vrpChoosable;
            
            // Guzik zapisz        
            if (vrpChoosable)
                ChangeButtonsMode(E_ButtonsMode.ChooseAndCancel);
            else
                ChangeButtonsMode(E_ButtonsMode.CloseOnly);

            // Runs for pickers and non-pickers alike, so every list gets the constructor's
            // multiselect flag.
            foreach (UC_BaseList vrlList in UCList)
                vrlList.MultiSelect = vrcMultiSelect;

            if (vrpChoosable)
            {
                btnSave.Visible = true;

                foreach (UC_BaseList vrlList in UCList)
                {
                    // In a picker each list loses its edit and delete buttons and its own
                    // double-click action, so a double-click on a row goes to
                    // vruList_MouseDoubleClick instead.
                    vrlList.ButtonEditVisibility = vrlList.ButtonDeleteVisibility = false;

                    if (vrpChoosable)
                    {
                        vrlList.RemoveDoubleClickEvent();
                        vrlList.grcGridControl.MouseDoubleClick += new MouseEventHandler(vruList_MouseDoubleClick);

                        vrlList.GridControl.KeyDown += Grid_KeyDown;
                    }                    
                }  

                // Focuses the first list, then switches CloseOnChoose on, which reapplies
                // ChooseAndCancel because vrcChoose is already true.
                this.UCList.First().Select();
                this.CloseOnChoose = true;
            }
        }

        private DevExpress.XtraTab.XtraTabControl CreateTabPages(Dictionary<string, UC_BaseList> vrpLists)
        {
            DevExpress.XtraTab.XtraTabControl vrlTabControl = new DevExpress.XtraTab.XtraTabControl();
            // Same anchoring and origin as groupControl; no size is set here, Frm_BaseList_Load
            // sizes it from the form.
            vrlTabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                        | System.Windows.Forms.AnchorStyles.Left)
                                                                        | System.Windows.Forms.AnchorStyles.Right);
            vrlTabControl.Location = new System.Drawing.Point(4, 4);
            vrlTabControl.Name = "frmTab";
            vrlTabControl.TabIndex = 0;

            // One page per entry in the dictionary's enumeration order, with the key as tab
            // caption.
            foreach (KeyValuePair<string, UC_BaseList> vrlList in vrpLists)
                vrlTabControl.TabPages.Add(CreateTabPage(vrlList.Key, vrlList.Value));

            // An empty dictionary, as AddList passes, leaves no page selected.
            if (vrlTabControl.TabPages.Any())
                vrlTabControl.SelectedTabPage = vrlTabControl.TabPages.First();

            return vrlTabControl;
        }

        private DevExpress.XtraTab.XtraTabPage CreateTabPage(string vrpName, UC_BaseList vrpList)
        {
            DevExpress.XtraTab.XtraTabPage vrlTabPage = new DevExpress.XtraTab.XtraTabPage();

            vrlTabPage.Controls.Add(vrpList);
            vrlTabPage.Text = vrpName;

            // Same rule as the single-list constructors: with gg the list gets the license
            // ProgramId outside design mode and becomes a view control, without gg it does not.
            if (gg != null)
            {
                if (!Cl_Utilities.IsInDesignMode())
                    vrpList.ProgramId = this.gg.CurrentLicense.ProgramId;

                vrpList.IsViewControl = true;
            }
            else
                vrpList.IsViewControl = false;

            // The new page is the key that GetSelectedList later finds through SelectedTabPage.
            vrcLists.Add(vrlTabPage, vrpList);

            return vrlTabPage;
        }

        private UC_BaseList GetSelectedList()
        {
            // The same null test as UCList decides between single-list and tab mode.
            if (vrcLists == null)
                return vruList;
            else
                return vrcLists[vrcTabControl.SelectedTabPage];
        }

        private void Frm_BaseList_Load(object sender, EventArgs e)
        {
            if (vrcLists != null)
            {
                foreach (UC_BaseList vrlList in vrcLists.Select(l => l.Value))
                    vrlList.Dock = DockStyle.Fill;
            }
            else
                vruList.Dock = DockStyle.Fill;

            if (vrcTabControl != null)
            {
                // The tab control has no designer layout, so it is sized from the outer form size
                // minus fixed margins: a 600 x 600 form gives a 578 x 515 tab control; its anchors
                // then keep it in step when the form is resized.
                vrcTabControl.Size = new Size(Size.Width - 22, Size.Height - 85);                                    
            }
        }

        private void vruList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left double-clicks on a grid count; the hit test on its main GridView ignores
            // clicks outside rows and rows with negative handles such as group rows.
            if (e.Button == MouseButtons.Left
                && sender is GridControl)
            {
                GridHitInfo vrlHitInfo = ((sender as GridControl).MainView as GridView).CalcHitInfo(e.Location);

                if (vrlHitInfo.InRow
                    && vrlHitInfo.RowHandle >= 0)
                {
                    if (vrcChoose)
                        Choose();
                } 
            }
        }

        #endregion

        #region Method events

        protected override void Save()
        {
            // The base form's save action is turned into the choose action.
            Choose();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The first call turns a single-list form into tab mode: groupControl and the current
        /// vruList are removed, vruList is not carried over as a tab, and an empty tab control is
        /// added.
        /// </summary>
        public void AddList(string vrpName, UC_BaseList vrpList)
        {
            if (vrcLists == null)
            {
                vrcLists = new Dictionary<Control, UC_BaseList>();

                this.groupControl.Controls.Remove(this.vruList);
                this.Controls.Remove(this.groupControl);

                vrcTabControl = CreateTabPages(new Dictionary<string, UC_BaseList>());
                this.Controls.Add(vrcTabControl);
            }

            vrcTabControl.TabPages.Add(CreateTabPage(vrpName, vrpList));

            // A list added later gets the choose wiring and the selection settings of the form.
            vrpList.MultiSelect = vrcMultiSelect;
            vrpList.MultiSelectColumn = vrcMultiSelectColumn;
            // Hooks the grid only for a picker, mirroring what SetChoosable did for the lists that
            // existed when it ran.
            if (vrcChoose)
            {
                vrpList.ButtonEditVisibility = vrpList.ButtonDeleteVisibility = false;
                vrpList.RemoveDoubleClickEvent();
                vrpList.grcGridControl.MouseDoubleClick += new MouseEventHandler(vruList_MouseDoubleClick);
                vrpList.GridControl.KeyDown += Grid_KeyDown;
            }
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public virtual object SelectedObject
        {
            get
            {
                // Valid only for a picker without multiselect, otherwise ArgumentException; before
                // any choice it returns null.
                if (vrcChoose)
                {
                    if (!vrcMultiSelect)
                        return vrcObject;
                    else
                        throw new ArgumentException("Wybrany obiekt dostępny jest tylko gdy nie została zaznaczona opcja multiwyboru.");
                }
                else
                    throw new ArgumentException("Wybrany obiekt dostępny jest tylko dla form do wyboru (parametr vrpChoose w kontruktorze na true)");
            }
        }

        [Browsable(false)]
        public virtual IEnumerable<object> SelectedObjects
        {
            get
            {
                // Counterpart of SelectedObject for multiselect pickers; null until ChooseObjects
                // has stored a result.
                if (vrcChoose)
                {
                    if (vrcMultiSelect)
                        return vrcObjects;
                    else
                        throw new ArgumentException("Wybrany obiekt dostępny jest tylko gdy została zaznaczona opcja multiwyboru.");
                }
                else
                    throw new ArgumentException("Wybrany obiekt dostępny jest tylko dla form do wyboru (parametr vrpChoose w kontruktorze na true)");
            }
        }

        [Browsable(false)]
        public bool CloseOnChoose
        {
            get { return vrcCloseOnChoose; }
            set
            {
                // true gives ChooseAndCancel for a picker and CloseOnly otherwise; false gives
                // ChooseAndClose whatever vrcChoose is.
                if (value)
                {
                    if (vrcChoose)
                        ChangeButtonsMode(E_ButtonsMode.ChooseAndCancel);
                    else
                        ChangeButtonsMode(E_ButtonsMode.CloseOnly);
                }
                else
                    ChangeButtonsMode(E_ButtonsMode.ChooseAndClose);

                vrcCloseOnChoose = value;
            }
        }

        #endregion
    }
}

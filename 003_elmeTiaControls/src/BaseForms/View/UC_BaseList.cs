/*
 * Hosts a DevExpress grid that is bound through the bsMain binding source and sends every list
 * action to a ClP_BaseList presenter held in PresenterBase. Add, Edit and Remove each refresh the
 * list after the presenter reports success. The first OnLoad outside the designer runs LoadData
 * and then LoadModuleView, in that order. Because of that order, vrcDefaultData captures the grid
 * layout before any layout saved for the module replaces it. vrcView names and holds the layout
 * that the View dialog edits and that GetViewsToSave reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.FormManager.View;
using elmeTia.Controls.Utilities;
using elmeTia.Controls.ViewControl.Entity;
using elmeTia.Controls.ViewControl.Inteface;
using elmeTia.Controls.ViewControl.Manager;
using elmeTia.Controls.ViewControl.Presenter;
using elmeTia.Controls.ViewControl.Utilities;
using elmeTia.Controls.ViewControl.View;

namespace elmeTia.Controls.BaseForms.View
{
    /// <summary>
    /// Lista obiektów w siatce z przyciskami Dodaj / Edytuj / Usuń / Odśwież. Akcje idą do prezentera
    /// (PresenterBase): najpierw zdarzenie "przed" (może anulować), potem akcja, odświeżenie i
    /// zdarzenie "po". Podwójne kliknięcie wiersza edytuje. Dane wczytuje prezenter przy pierwszym
    /// pokazaniu listy i po Odśwież. Typowana lista dziedziczy po tej klasie i implementuje
    /// I_BaseList&lt;T&gt; (DataSource). Układ siatki jest widokiem (I_ViewControl) zapisywanym w wariancie
    /// modułu, a lista z IsViewControl pokazuje przycisk Widok.
    /// </summary>
    public partial class UC_BaseList : XtraUserControl, I_AllowChangeProperties, I_ViewControl
    {
        #region Fields

        /// <summary>
        /// Set only while the three presenter load steps run. It is reset in the finally block, so
        /// an exception from the presenter does not leave it set.
        /// </summary>
        private bool vrcLoadDataSource;
        /// <summary>
        /// Together with vrcMultiSelectColumn, this decides the grid's MultiSelect in
        /// SetSelectionMode.
        /// </summary>
        private bool vrcMultiSelect;
        private bool vrcMultiSelectColumn;
        /// <summary>
        /// Set only after BeforeLoad, LoadDataSource and AfterLoad all return. If LoadData already
        /// succeeded before the control is loaded, OnLoad skips both the load and LoadModuleView.
        /// </summary>
        private bool vrcDataLoaded;
        private bool vrcIsViewControl;
        /// <summary>
        /// Starts as a descriptor named after the grid view with no Data. LoadModuleView replaces
        /// it when the module has a saved layout, and ShowView reads its Data back.
        /// </summary>
        private ClE_View vrcView;
        /// <summary>
        /// Layout bytes from the first LoadData that completes. ShowView passes them to
        /// Frm_GridView as the default layout.
        /// </summary>
        private byte[] vrcDefaultData;

        #endregion

        #region Constructors

        public UC_BaseList()
        {
            InitializeComponent();

            // The grid reads the binding source, not the data itself, so whatever the presenter
            // puts into MainBindingSource.DataSource reaches the grid.
            grcGridControl.DataSource = MainBindingSource;
            MainBindingSource.DataSourceChanged += MainBindingSource_DataSourceChanged;
            grcGridControl.MouseDoubleClick += grcGridControl_MouseDoubleClick;

            Cl_AllowChangeGridPropertiesHelper.SetDefault(this, E_ControlType.GridView);
            vrcView = new ClE_View { Name = GridView.Name, Type = 1 };
        }

        /// <summary>
        /// Common is later passed to Frm_GridView by ShowView. The parameterless constructor leaves
        /// it null.
        /// </summary>
        public UC_BaseList(elmeTia.Utilities.I_Common vrpCommon)
            : this()
        {
            Common = vrpCommon;
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Both design-time checks are needed, because DesignMode alone can be false for nested
            // controls in the designer.
            if (!vrcDataLoaded && !DesignMode && !Cl_Utilities.IsInDesignMode())
            {
                LoadData();
                // Runs after LoadData so that vrcDefaultData has already recorded the layout built
                // in code.
                LoadModuleView();
            }
        }

        private void MainBindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            // Nowa lista (także innego typu): siatka czyta dane i kolumny od nowa.
            grcGridControl.RefreshDataSource();
        }

        private void grcGridControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GridHitInfo vrlHitInfo = GridView.CalcHitInfo(e.Location);

            // Group rows have negative handles, so double-clicking a group row does not start an
            // edit.
            if (e.Button == MouseButtons.Left && vrlHitInfo.InRow && vrlHitInfo.RowHandle >= 0)
            {
                EditCurrentObject();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddObject();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditCurrentObject();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RemoveCurrentObject();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            ShowView();
        }

        #endregion

        #region Actions

        /// <summary>
        /// Wczytuje dane przez prezentera (BeforeLoad, LoadDataSource, AfterLoad).
        /// </summary>
        public void LoadData()
        {
            // Without a presenter nothing happens: no refresh, and vrcDefaultData is not captured.
            if (PresenterBase == null)
            {
                return;
            }

            vrcLoadDataSource = true;
            try
            {
                PresenterBase.BeforeLoad();
                PresenterBase.LoadDataSource();
                PresenterBase.AfterLoad();
                vrcDataLoaded = true;
            }
            finally
            {
                vrcLoadDataSource = false;
            }

            // Outside the try block: if the presenter throws, the exception skips the refresh and
            // the default layout capture.
            RefreshDataSource();

            if (vrcDefaultData == null)
            {
                vrcDefaultData = GetGridData();
            }
        }

        public void AddObject()
        {
            // The before-add event gets null because no object exists yet, and a false result
            // cancels the add. The after-add event receives whatever row is focused after the
            // refresh.
            if (PresenterBase != null && PresenterBase.OnBeforeAddObject(null) && PresenterBase.Add())
            {
                RefreshDataSource();
                PresenterBase.OnAfterAddObject(GetCurrentObject());
            }
        }

        public void EditCurrentObject()
        {
            object vrlObject = GetCurrentObject();

            // Short-circuit order matters: with no focused row, OnBeforeEditObject is never
            // raised. The after-edit event gets the same reference that was read before the
            // refresh.
            if (PresenterBase != null && vrlObject != null && PresenterBase.OnBeforeEditObject(vrlObject) && PresenterBase.Edit(vrlObject))
            {
                RefreshDataSource();
                PresenterBase.OnAfterEditObject(vrlObject);
            }
        }

        public void RemoveCurrentObject()
        {
            object vrlObject = GetCurrentObject();

            // Same chain as editing: no focused row or a false result from the before-event stops
            // the removal.
            if (PresenterBase != null && vrlObject != null && PresenterBase.OnBeforeRemoveObject(vrlObject) && PresenterBase.Remove(vrlObject))
            {
                RefreshDataSource();
                PresenterBase.OnAfterRemoveObject(vrlObject);
            }
        }

        /// <summary>
        /// Pokazuje bieżącą zawartość listy; lista filtrowana stosuje przy tym filtr prezentera.
        /// </summary>
        public void RefreshDataSource()
        {
            if (PresenterBase != null)
            {
                // The presenter step runs before the reset, so the grid re-reads what the
                // presenter left in the binding source.
                PresenterBase.GetDataSource();
            }

            // false means only the values are re-read; the property schema is treated as
            // unchanged.
            MainBindingSource.ResetBindings(false);
            grcGridControl.RefreshDataSource();
        }

        #endregion

        #region Current objects

        public object GetCurrentObject()
        {
            // Null when no data row is focused, which makes EditCurrentObject and
            // RemoveCurrentObject do nothing.
            return GridView.GetFocusedRow();
        }

        public object GetCurrentObjectFromMasterDetail()
        {
            return GetCurrentObject();
        }

        /// <summary>
        /// Zaznaczone wiersze (multiwybór) albo bieżący wiersz.
        /// </summary>
        public IEnumerable<object> GetCurrentObjects()
        {
            // GetRow returns null for group-row handles, so those are dropped. ToList fixes the
            // result at the time of the call.
            return GridView.GetSelectedRows().Select(h => GridView.GetRow(h)).Where(o => o != null).ToList();
        }

        /// <summary>
        /// Ustawia bieżący wiersz na ten, którego wartość selektora równa się wartości dla vrpObject.
        /// </summary>
        public void SetCurrentObject<T0, TValue>(T0 vrpObject, Expression<Func<T0, TValue>> selector)
        {
            // The selector is compiled once per call, then applied to vrpObject and to each data
            // row.
            Func<T0, TValue> vrlSelector = selector.Compile();
            TValue vrlValue = vrlSelector(vrpObject);

            for (int vrlHandle = 0; vrlHandle < GridView.DataRowCount; vrlHandle++)
            {
                object vrlRow = GridView.GetRow(vrlHandle);

                // object.Equals compares boxed values by value and treats two nulls as equal.
                // Example: with selector x => x.Id and vrpObject.Id == 7, the first row whose Id
                // is 7 gets focus. With no match, the focus does not change.
                if (vrlRow is T0 && Equals(vrlSelector((T0)vrlRow), vrlValue))
                {
                    GridView.FocusedRowHandle = vrlHandle;
                    return;
                }
            }
        }

        /// <summary>
        /// Lista pokazywana w siatce (wartość dla Cl_BindHelper).
        /// </summary>
        public object GetAllEntities()
        {
            return MainBindingSource.DataSource;
        }

        #endregion

        #region View

        /// <summary>
        /// Okno "Widok" dla siatki listy; Zapisz nakłada ustawiony układ na siatkę.
        /// </summary>
        public void ShowView()
        {
            // Before any load, the current layout is used as the default. The using block disposes
            // the dialog after it closes.
            using (Frm_GridView vrlForm = new Frm_GridView(vrcView, GridView, vrcDefaultData ?? GetGridData(), true, null, Common))
            {
                Cl_AllowChangeGridPropertiesHelper.Rewrite(this, vrlForm);

                if (vrlForm.ShowDialog() == DialogResult.OK)
                {
                    // Only OK applies vrcView.Data; this relies on the dialog having written the
                    // layout into the vrcView instance passed to it.
                    ClP_View.LoadLayout(GridView, vrcView.Data);
                }
            }
        }

        public bool SaveAs { get; set; }

        /// <summary>
        /// Zapisuje układ siatki dla modułu panelu, na którym leży lista.
        /// </summary>
        public void Save()
        {
            // Precondition: the list lies inside a UC_Panel whose Module is set, because
            // Panel.Module is dereferenced without a check. The key (module id, unique name,
            // control Name) is the same one LoadModuleView reads, so the saved layout is found
            // again on the next load.
            new ClM_ModuleView().ModuleViewSave(new ClE_ModuleView
            {
                ModuleId = Panel.Module.Id,
                ParentName = new Cl_GridHelper().GetUniqueName(this),
                GridControlName = Name,
                Name = vrcView.Name,
                DefaultData = GetGridData()
            });
        }

        public IEnumerable<KeyValuePair<string, ISupportXtraSerializer>> GetViewsToSave()
        {
            // Exactly one entry: the grid view under the current view name.
            return new[] { new KeyValuePair<string, ISupportXtraSerializer>(vrcView.Name, GridView) };
        }

        public byte[] GetGridData()
        {
            // Returns the layout in the same byte form that ClP_View.LoadLayout takes back.
            return ClP_View.SaveLayout(GridView);
        }

        /// <summary>
        /// Lista na panelu modułu bierze układ siatki zapisany dla tego modułu.
        /// </summary>
        private void LoadModuleView()
        {
            // Read once, because every read of Panel walks the parent chain again.
            UC_Panel vrlPanel = Panel;
            if (vrlPanel == null || vrlPanel.Module == null)
            {
                return;
            }

            ClE_ModuleView vrlModuleView = new ClM_ModuleView().ModuleViewGet(vrlPanel.Module.Id, new Cl_GridHelper().GetUniqueName(this), Name);

            // A missing record or empty data leaves both the grid layout and vrcView as they were
            // built.
            if (vrlModuleView != null && vrlModuleView.DefaultData != null)
            {
                ClP_View.LoadLayout(GridView, vrlModuleView.DefaultData);
                // The replacement makes ShowView and GetViewsToSave use the saved name and data.
                vrcView = new ClE_View { Name = vrlModuleView.Name, Type = 1, Data = vrlModuleView.DefaultData };
            }
        }

        private UC_Panel Panel
        {
            get
            {
                // Walks up to the nearest UC_Panel ancestor. The result is null if there is none
                // or the control has no parent yet.
                Control vrlControl = Parent;
                while (vrlControl != null && !(vrlControl is UC_Panel))
                {
                    vrlControl = vrlControl.Parent;
                }
                return (UC_Panel)vrlControl;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Podwójne kliknięcie wiersza przestaje edytować (lista do wyboru).
        /// </summary>
        public void RemoveDoubleClickEvent()
        {
            // Removing a handler that is not subscribed does nothing, so a repeated call is
            // harmless. The buttons keep working.
            grcGridControl.MouseDoubleClick -= grcGridControl_MouseDoubleClick;
        }

        private void SetSelectionMode()
        {
            // MultiSelect stays on while either flag is true, so clearing one flag alone does not
            // turn it off.
            GridView.OptionsSelection.MultiSelect = vrcMultiSelect || vrcMultiSelectColumn;
        }

        #endregion

        #region Properties

        /// <summary>
        /// While this is null, every action and load method does nothing.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ClP_BaseList PresenterBase { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public elmeTia.Utilities.I_Common Common { get; private set; }

        [Browsable(false)]
        public BindingSource MainBindingSource
        {
            get { return bsMain; }
        }

        [Browsable(false)]
        public GridControl GridControl
        {
            get { return grcGridControl; }
        }

        [Browsable(false)]
        public GridView GridView
        {
            // Assumes the grid's MainView is a GridView; any other view type makes this cast
            // throw.
            get { return (GridView)grcGridControl.MainView; }
        }

        /// <summary>
        /// True w trakcie wczytywania danych przez prezentera.
        /// </summary>
        [Browsable(false)]
        public bool LoadDataSource
        {
            get { return vrcLoadDataSource; }
        }

        [Category("elmeTia"), DefaultValue(false), Description("Wybór wielu wierszy.")]
        public bool MultiSelect
        {
            get { return vrcMultiSelect; }
            set { vrcMultiSelect = value; SetSelectionMode(); }
        }

        [Category("elmeTia"), DefaultValue(false), Description("Używaj kolumny do multiwyboru")]
        public bool MultiSelectColumn
        {
            get { return vrcMultiSelectColumn; }
            set { vrcMultiSelectColumn = value; SetSelectionMode(); }
        }

        [Category("elmeTia"), DefaultValue(true), Description("Widoczność przycisku Edytuj.")]
        public bool ButtonEditVisibility
        {
            get { return btnEdit.Visible; }
            set { btnEdit.Visible = value; }
        }

        [Category("elmeTia"), DefaultValue(true), Description("Widoczność przycisku Usuń.")]
        public bool ButtonDeleteVisibility
        {
            get { return btnDelete.Visible; }
            set { btnDelete.Visible = value; }
        }

        /// <summary>
        /// Lista z zapisywanymi widokami siatki (ViewControl) programu ProgramId.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsViewControl
        {
            get { return vrcIsViewControl; }
            // The same value also shows or hides the View button.
            set { vrcIsViewControl = value; btnView.Visible = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ProgramId { get; set; }

        #region I_AllowChangeProperties

        /// <summary>
        /// Required by I_AllowChangeProperties; nothing in this class reads these flags.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeShowGroupPanel { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeShowGroupedColumns { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeAutoExpandAllRows { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeAllowColumnMoving { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeShowAutoFilterRow { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeAllowSort { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeShowFooter { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeFooterMenu { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeCheckColumnsAutoWidth { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowChangeShowColumnMenu { get; set; }

        #endregion

        #endregion
    }
}

/*
 * Edits a saved grid view. The name and description are bound to text boxes, and the range combo
 * holds the entity's Type. Each grid option check box forwards its state to the ClP_View
 * presenter. On load, the entity values go into the controls, the presenter gets the base view and
 * the serialized layout given to the constructor, and then LoadGridProperties runs. Subclasses
 * must override LoadGridProperties and ShowColumnCustomizationForm, because the base versions
 * throw outside the designer. The I_AllowChangeProperties members let a caller lock single
 * options.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.UserControls.Interface;
using elmeTia.Controls.BaseForms.Utilities.ErrorProvider;
using elmeTia.Controls.ViewControl.Entity;
using elmeTia.Controls.ViewControl.Inteface;
using elmeTia.Controls.ViewControl.Presenter;
using elmeTia.Controls.ViewControl.Utilities;
using elmeTia.Controls.ViewForm.Interface;
using DevExpress.XtraLayout.Utils;
using System.Linq.Expressions;
using elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections;
using DevExpress.XtraBars;
using elmeTia.Controls.Utilities;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Serializing;

namespace elmeTia.Controls.ViewControl.View
{
    internal partial class Frm_View : elmeTia.Controls.BaseForms.View.Frm_EntityBaseForm, I_View, I_ViewFormInfo, I_AllowChangeProperties
    {
        #region private
        /// <summary>
        /// Serializable grid view handed to the presenter in RewriteValuesFromEntityToControls,
        /// together with the layout bytes in vrcDataToLoad.
        /// </summary>
        private ISupportXtraSerializer vrcBaseView;
        private byte[] vrcDataToLoad;
        /// <summary>
        /// The caller's permission for the footer menu option. It is kept apart from the check
        /// box's Enabled state because a hidden footer also disables the box, so Enabled alone
        /// cannot tell whether to unlock it when the footer is shown again.
        /// </summary>
        private bool vrcAllowChangeFooterMenu = true;
        #endregion

        #region construction
        /// <summary>
        /// Used by the designer and by subclasses; it leaves vrcBaseView and vrcDataToLoad null.
        /// </summary>
        protected Frm_View()
        {
            InitializeComponent();
        }

        public Frm_View(ClE_View vrpView, ISupportXtraSerializer vrpBaseView, byte[] vrpDefaultData, bool vrpCanEditRange, byte[] vrpDataToLoad)
            : this()
        {
            vrcBaseView = vrpBaseView;
            vrcDataToLoad = vrpDataToLoad;
            // When the range may not be edited, the combo still shows the entity's value but
            // cannot be changed.
            frintRange.Enabled = vrpCanEditRange;
        }
        #endregion construction

        #region protected
        protected override void RewriteValuesFromEntityToControls()
        {
            base.RewriteValuesFromEntityToControls();
            // Type is 1-based and the combo index is 0-based: Type 1 selects the first item,
            // Publiczny, and Type 2 selects the second, Prywatny.
            frintRange.SelectedIndex = Presenter.Entity.Type - 1;
            // InitView runs before LoadGridProperties, so the check boxes are filled only after
            // the presenter has the view and the stored layout.
            Presenter.InitView(vrcBaseView, vrcDataToLoad);
            LoadGridProperties();
        }

        protected override void RewriteValuesFromControlsToEntity()
        {
            base.RewriteValuesFromControlsToEntity();
            // This is the inverse of the load mapping, so index 1 is stored as Type 2; with no
            // selection, index -1 gives Type 0.
            Presenter.Entity.Type = (byte)(frintRange.SelectedIndex + 1);
        }

        protected override I_ErrorProvider<Control> CreateValidation()
        {
            // An empty name is a critical error; the description has no rule.
            return new Cl_ErrorProvider()
                .AddValidation(frtxtNazwa, E_Validation.TextEmpty, "Wprowadź nazwę", E_ErrorType.Critical);                
                                    
        }

        protected override I_Binder<Control> Bind()
        {
            // Only the name and description are bound; the range is copied by hand in the Rewrite
            // methods because it is stored as an index offset.
            return new Cl_Binder<ClE_View>()
                .Bind(c => c.Name, frtxtNazwa)
                .Bind(c => c.Description, frtxtOpis);
            }

        protected override void InitControls()
        {
            base.InitControls();

            // Both dependent controls go through BlockControl at start; the ShowFooter and
            // AllowColumnMoving handlers later set their state from those check boxes.
            BlockControl(frbitCheckFooterMenu);
            BlockControl(btnChooseColumns);
        }

        protected virtual void LoadGridProperties()
        {
            // Outside design time a subclass must override this, or loading the form throws. At
            // design time it simply returns, so the designer can open the base form.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                throw new ArgumentException(string.Format("Należy zaimplementować metodę {0}.", "LoadGridProperties"));
            }
        }

        protected virtual void ShowColumnCustomizationForm()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                throw new ArgumentException(string.Format("Należy zaimplementować metodę {0}.", "ShowColumnCustomizationForm"));
            }
        }
        #endregion

        #region public
        public virtual Control GridControl { get; set; }
        #endregion

        #region protected
        /// <summary>
        /// Null if the base presenter is not a ClP_View.
        /// </summary>
        protected ClP_View Presenter { get { return base.Presenter as ClP_View; } }
        #endregion

        #region private
        private void btnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user confirms. The presenter then restores the default
            // and the check boxes are refreshed.
            if (Cl_Message.Messages.Question("Czy na pewno chcesz przywrócić domyślny widok?"))
            {
                Presenter.RestoreDefault();

                LoadGridProperties();
            }
        }

        private void btnChooseColumns_Click(object sender, EventArgs e)
        {
            ShowColumnCustomizationForm();
        }

        private void frbitCheckFooterMenu_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.CheckFooterMenu(frbitCheckFooterMenu.Checked);
        }

        private void frbitShowFooter_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.ShowFooter(frbitShowFooter.Checked);
            // The footer menu option only has meaning while the footer is shown, so it is locked
            // whenever the footer is hidden or the caller forbade changing it.
            BlockControl(frbitCheckFooterMenu, !frbitShowFooter.Checked || !vrcAllowChangeFooterMenu);

            // Unchecking here raises frbitCheckFooterMenu_CheckedChanged, so the presenter also
            // receives CheckFooterMenu(false).
            if (!frbitShowFooter.Checked)
            {
                frbitCheckFooterMenu.Checked = false;
            }
        }

        private void frbitShowGroupedColumns_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.ShowGroupedColumns(frbitShowGroupedColumns.Checked);
        }

        private void frbitShowGroupPanel_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.ShowGroupPanel(frbitShowGroupPanel.Checked);
        }

        private void frbitShowColumnMenu_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.ShowColumnMenu(frbitShowColumnMenu.Checked);
        }

        private void frbitAllowSort_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.AllowSort(frbitAllowSort.Checked);
        }

        private void frbitAutoExpandAllRows_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.AutoExpandAllRows(frbitAutoExpandAllRows.Checked);
        }

        private void frbitShowAutoFilterRow_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.ShowAutoFilterRow(frbitShowAutoFilterRow.Checked);
        }

        private void frbitAllowColumnMoving_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.AllowColumnMoving(frbitAllowColumnMoving.Checked);
            // The column chooser button is usable only while column moving is allowed.
            BlockControl(btnChooseColumns, !frbitAllowColumnMoving.Checked);
        }

        private void frbitCheckColumnsAutoWidth_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.CheckColumnsAutoWidth(frbitCheckColumnsAutoWidth.Checked);
        }
        #endregion

        #region I_AllowChangeProperties
        /// <summary>
        /// Each getter here reports the check box's Enabled state, and each setter locks the box
        /// when given false.
        /// </summary>
        public bool AllowChangeShowGroupPanel
        {
            get { return frbitShowGroupPanel.Enabled; }
            set { BlockControl(frbitShowGroupPanel, !value); }
        }

        public bool AllowChangeShowGroupedColumns
        {
            get { return frbitShowGroupedColumns.Enabled; }
            set { BlockControl(frbitShowGroupedColumns, !value); }
        }

        public bool AllowChangeAutoExpandAllRows
        {
            get { return frbitAutoExpandAllRows.Enabled; }
            set { BlockControl(frbitAutoExpandAllRows, !value); }
        }

        public bool AllowChangeAllowColumnMoving
        {
            get { return frbitAllowColumnMoving.Enabled; }
            set { BlockControl(frbitAllowColumnMoving, !value); }
        }

        public bool AllowChangeShowAutoFilterRow
        {
            get { return frbitShowAutoFilterRow.Enabled; }
            set { BlockControl(frbitShowAutoFilterRow, !value); }
        }

        public bool AllowChangeAllowSort
        {
            get { return frbitAllowSort.Enabled; }
            set { BlockControl(frbitAllowSort, !value); }
        }

        public bool AllowChangeShowFooter
        {
            get { return frbitShowFooter.Enabled; }
            set { BlockControl(frbitShowFooter, !value); }
        }

        public bool AllowChangeFooterMenu
        {
            // This can read false even when changes are allowed, because a hidden footer also
            // disables the box. Setting true unlocks the box even with the footer off, until the
            // next footer change recomputes it.
            get { return frbitCheckFooterMenu.Enabled; }
            set { vrcAllowChangeFooterMenu = value; BlockControl(frbitCheckFooterMenu, !value); }
        }

        public bool AllowChangeCheckColumnsAutoWidth
        {
            get { return frbitCheckColumnsAutoWidth.Enabled; }
            set { BlockControl(frbitCheckColumnsAutoWidth, !value); }
        }

        public bool AllowChangeShowColumnMenu
        {
            get { return frbitShowColumnMenu.Enabled; }
            set { BlockControl(frbitShowColumnMenu, !value); }
        }
        #endregion



        #region I_ViewFormInfo
        /// <summary>
        /// Explicit interface implementation that forwards to the form's own Size.
        /// </summary>
        Size I_ViewFormInfo.Size { get { return Size; } set { Size = value; } }
        #endregion
    }
}

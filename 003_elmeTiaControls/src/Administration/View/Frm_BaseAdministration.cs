/*
 * Settings form hosting three database-connection tabs and a holiday-skins tab, tied to parameter
 * binding through ClP_BaseAdministration. On form load AdministrationBind creates the presenter if
 * needed, takes the binder from the overridable Bind and fills controls from stored parameters.
 * Saving pulls control values back first. OnLoad shows at most one connection tab, chosen from the
 * desktop flag and license system, and shows the skins tab only on holidays. Script-completion
 * events of two connection controls are forwarded to one handler set through
 * SetSqlFilesExecutionCustomEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using elmeTia.Controls.Administration.Presenter;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.View;
using elmeTia.Controls.Properties;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Controls.Administration.PropertyBinder;
using elmeTia.Controls.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Initializer;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.Administration.View
{
    public class Frm_BaseAdministration : Frm_BaseForm
    {
        #region Pola klasowe

        /// <summary>
        /// Stays null with the parameterless constructor; logging, license-based tab choice and
        /// passing common properties are then skipped by null checks.
        /// </summary>
        readonly I_Common vrcCommon;

        private Cl_InitializerParameters vrcInitializerParameters;
        /// <summary>
        /// Starts true so that loading the stored value into the check box on first entry to the
        /// skins tab neither saves it back nor shows the restart message.
        /// </summary>
        private bool vrcInitializerParametersBlocked = true;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Kontrolki

        protected XtraTabControl tabSettings;
        protected XtraTabPage tabAdministration;
        private SelectDatabase.View.UC_Connect vruConnect;
        private XtraTabPage tabAdministrationNav;
        private SelectDatabase.View.UC_ConnectNavireo vruConnectNavireo;
        private XtraTabPage tabSkins;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private CheckEdit frbitUseHolidaySkins;
        private XtraTabPage tabAdministrationNex;
        private SelectDatabase.View.UC_ConnectNexo vruConnectNexo;

        #endregion

        #region Konstruktor

        protected Frm_BaseAdministration()
        {
            ShowAdministration = true;

            InitializeComponent();
            // The two other connection controls raise completion events here; the first one gets
            // its callback as a property in the public constructor instead.
            vruConnectNavireo.AfterSqlFileExecutionCustomEvent += vruConnect_AfterSqlFileExecutionCustomEvent;
            vruConnectNexo.AfterSqlFileExecutionCustomEvent += vruConnect_AfterSqlFileExecutionCustomEvent;
        }

        public Frm_BaseAdministration(I_Common vrpCommon, IEnumerable<I_LicenseDetails> vrpLicenseTypes, SqlFilesExecutionCustomEvent vrpSqlExecutionCustomEvent = null)
            : this()
        {
            vrcCommon = vrpCommon;
            vruConnect.SqlFileExecutionCustomEvent = vrpSqlExecutionCustomEvent;
            vruConnect.LicenseTypes = vrpLicenseTypes;
        }
        #endregion

        #region Metody publiczne

        /// <summary>
        /// Each connection control gets the same initializer, replacing the separate instances
        /// created in InitializeComponent.
        /// </summary>
        public virtual void SetInitializer(Cl_Initializer vrpInitializer)
        {
            if (vruConnect != null)
            {
                vruConnect.Initializer = vrpInitializer;
            }

            if (vruConnectNavireo != null)
            {
                vruConnectNavireo.Initializer = vrpInitializer;
            }

            if (vruConnectNexo != null)
            {
                vruConnectNexo.Initializer = vrpInitializer;
            }
        }

        protected override ClP_BaseForm CreatePresenter()
        {
            return new ClP_BaseAdministration(this, vrcCommon);
        }

        protected override bool OnSaving()
        {
            // Control values are pulled into the parameters before saving. Only
            // InvalidOperationException is caught; it is logged when common properties exist and
            // the save reports failure, while other exceptions propagate.
            if (base.OnSaving())
            {
                try
                {
                    BindToParameters();
                    base.Save();
                }
                catch (InvalidOperationException exc)
                {
                    if (vrcCommon != null)
                    {
                        Cl_ProgramMessages vrlMessages = new Cl_ProgramMessages(vrcCommon);
                        var vrlStandardLog = new elmeTia.Utilities.ExceptionHandler.Cl_StandardLog(vrcCommon, vrlMessages);
                        vrlStandardLog.HandleException(exc);
                    }
                    return false;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Należy nadpisać tą metodę w klasie dziedziczącej.
        /// </summary>
        public virtual I_Bindable<Control> Bind()
        {
            // With this default null, the presenter skips loading and binding, and its Save throws
            // ArgumentException.
            return null;
        }

        public virtual void BindToParameters()
        {
            Presenter.BindToParameters();
        }

        public virtual void BindToControls()
        {
            Presenter.BindToControls();
        }

        protected virtual void AdministrationBind()
        {
            // Skipped at design time, so opening the form in the designer creates no presenter and
            // queries no database.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            if (vrcPresenter == null)
                this.vrcPresenter = CreatePresenter();

            if (this.Presenter == null)
            {
                throw new ArgumentNullException(BaseFormsResources.ExInitPresenterFirst);
            }

            // Ustawienie bindera.
            this.Presenter.Binder = Bind();
            // Binder must be assigned before this call, because the presenter reads Binder to fill
            // the controls.
            BindToControls();

            // Wskazanie właściwości administracyjnych.
            if (vrcCommon != null)
            {
                vruConnect.CommonProperties = vrcCommon;
                vruConnectNavireo.CommonProperties = vrcCommon;
                vruConnectNexo.CommonProperties = vrcCommon;
            }
        }

        protected override void OnFormLoad()
        {
            base.OnFormLoad();

            AdministrationBind();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Connection tabs are considered when administration is enabled or the parameter table
            // is missing; e.g. ShowAdministration false with no tb_par_Parameter table still shows
            // one. Without common properties all three stay hidden.
            if (vrcCommon != null && (ShowAdministration || !Presenter.IsParamTableExists()))
            {
                // On the desktop the license system picks tabAdministrationNex or
                // tabAdministration; outside the desktop only tabAdministrationNav is shown.
                if (Cl_ProgramProperties.IsDesktopApplication && vrcCommon.CurrentLicense.System == elmeTia.Utilities.MultiSystem.Utilities.E_SystemType.KadryPlus)
                {
                    tabAdministration.PageVisible = false;
                    tabAdministrationNav.PageVisible = false;
                    tabAdministrationNex.PageVisible = true;
                }
                else if (Cl_ProgramProperties.IsDesktopApplication)
                {
                    tabAdministration.PageVisible = true;
                    tabAdministrationNav.PageVisible = false;
                    tabAdministrationNex.PageVisible = false;
                }
                else
                {
                    tabAdministration.PageVisible = false;
                    tabAdministrationNav.PageVisible = true;
                    tabAdministrationNex.PageVisible = false;
                }
            }
            else
            {
                tabAdministration.PageVisible = false;
                tabAdministrationNav.PageVisible = false;
                tabAdministrationNex.PageVisible = false;
            }

            // Overrides the hidden default from InitializeComponent, showing skins only on days
            // Cl_HolidayChecker reports as holidays.
            if (new Cl_HolidayChecker().IsHoliday())
            {
                tabSkins.PageVisible = true;
            }
            else
            {
                tabSkins.PageVisible = false;
            }

            // Each page is moved to position Count, placing the administration and skins pages
            // after pages a derived form added, in this order.
            tabSettings.TabPages.Move(tabSettings.TabPages.Count, tabAdministration);
            tabSettings.TabPages.Move(tabSettings.TabPages.Count, tabAdministrationNav);
            tabSettings.TabPages.Move(tabSettings.TabPages.Count, tabAdministrationNex);
            tabSettings.TabPages.Move(tabSettings.TabPages.Count, tabSkins);

            tabSettings.SelectedTabPage = tabSettings.TabPages[0];
            // Runs last, so Load handlers see the final tab layout.
            base.OnLoad(e);
        }
        #endregion

        #region Właściwości

        [Browsable(true), Category("elmeTia"),
   Description("Czy wyświetlać zakładkę administracji."), DefaultValue(true)]
        public bool ShowAdministration { get; set; }

        protected ClP_BaseAdministration Presenter
        {
            get
            {
                // The as cast yields null when the base presenter is of another type.
                return base.Presenter as ClP_BaseAdministration;
            }
        }

        [Browsable(true), Category("elmeTia"),
        Description("Event wywoływany po wykonianiu skryptu SQL.")]
        private event SqlFilesExecutionCustomEvent AfterSqlFileExecutionCustomEvent;

        #endregion

        #region Metody trygerów
        public void SetCustomFolder(string vrpCustomFolder)
        {
            // One folder goes to all three controls; the first takes it as ScriptsFolder, the
            // others as CustomScriptFolder.
            vruConnect.ScriptsFolder = vrpCustomFolder;
            vruConnectNavireo.CustomScriptFolder = vrpCustomFolder;
            vruConnectNexo.CustomScriptFolder = vrpCustomFolder;
        }

        public void SetSqlFilesExecutionCustomEvent(SqlFilesExecutionCustomEvent vrpEvent)
        {
            AfterSqlFileExecutionCustomEvent = vrpEvent;
        }

        private void vruConnect_AfterSqlFileExecutionCustomEvent(string vrpSqlFileName, string vrpConnectionString)
        {
            if (AfterSqlFileExecutionCustomEvent != null)
            {
                AfterSqlFileExecutionCustomEvent(vrpSqlFileName, vrpConnectionString);
            }
        }
        #endregion

        #region Handlery

        private void frbitUseHolidaySkins_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only after tabSkins_Enter has loaded the settings; before that, check box
            // changes are neither saved nor applied.
            if (vrcInitializerParameters != null && !vrcInitializerParametersBlocked)
            {
                vrcInitializerParameters.UseHolidaySkinsParameter = frbitUseHolidaySkins.Checked;
                vrcInitializerParameters.SaveParameters();

                // Unchecking resets the skin at once, while checking takes effect only after a
                // restart, as the message says.
                if (!frbitUseHolidaySkins.Checked)
                {
                    new Cl_DefaultSkinSetter().SetDefaultSkin();
                }
                else
                {
                    Cl_Message.Messages.Message("Świąteczne motywy będą dostępne po ponownym uruchomieniu programu.",
                                                E_WhitespaceCharacterType.FormsGroupControls);
                }
            }
        }

        private void tabSkins_Enter(object sender, EventArgs e)
        {
            // Settings are reloaded on every entry, so the check box shows the stored value each
            // time the tab opens.
            vrcInitializerParameters = new Cl_InitializerParameters();
            frbitUseHolidaySkins.Checked = vrcInitializerParameters.UseHolidaySkinsParameter;
            vrcInitializerParametersBlocked = false;
        }

        #endregion

        #region Obsługa dispose

        // Usuwanie komponentów z pamięci.
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose then releases the form
            // and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Cl_Initializer vrlInitializer = new Cl_Initializer();
            Cl_Initializer vrlInitializer1 = new Cl_Initializer();
            Cl_Initializer vrlInitializer2 = new Cl_Initializer();
            this.tabSettings = new DevExpress.XtraTab.XtraTabControl();
            this.tabAdministration = new DevExpress.XtraTab.XtraTabPage();
            this.vruConnect = new elmeTia.Controls.SelectDatabase.View.UC_Connect();
            this.tabAdministrationNav = new DevExpress.XtraTab.XtraTabPage();
            this.vruConnectNavireo = new elmeTia.Controls.SelectDatabase.View.UC_ConnectNavireo();
            this.tabSkins = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.frbitUseHolidaySkins = new DevExpress.XtraEditors.CheckEdit();
            this.tabAdministrationNex = new DevExpress.XtraTab.XtraTabPage();
            this.vruConnectNexo = new elmeTia.Controls.SelectDatabase.View.UC_ConnectNexo();

            ((System.ComponentModel.ISupportInitialize)(this.tabSettings)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.tabAdministration.SuspendLayout();
            this.tabAdministrationNav.SuspendLayout();
            this.tabSkins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frbitUseHolidaySkins.Properties)).BeginInit();
            this.tabAdministrationNex.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(91, 196);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(172, 196);
            // 
            // tabSettings
            // 
            this.tabSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSettings.Location = new System.Drawing.Point(4, 4);
            this.tabSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedTabPage = this.tabAdministration;
            this.tabSettings.Size = new System.Drawing.Size(253, 189);
            this.tabSettings.TabIndex = 2;
            this.tabSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabAdministration,
            this.tabAdministrationNav,
            this.tabAdministrationNex,
            this.tabSkins
            });
            // 
            // tabAdministration
            // 
            this.tabAdministration.Controls.Add(this.vruConnect);
            this.tabAdministration.Name = "tabAdministration";
            this.tabAdministration.Padding = new System.Windows.Forms.Padding(4);
            this.tabAdministration.Size = new System.Drawing.Size(247, 161);
            this.tabAdministration.Text = "Administracja";
            // 
            // vruConnect
            // 
            this.vruConnect.CommonProperties = null;
            this.vruConnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vruConnect.Initializer = vrlInitializer;
            this.vruConnect.LicenseTypes = null;
            this.vruConnect.Location = new System.Drawing.Point(4, 4);
            this.vruConnect.Name = "vruConnect";
            this.vruConnect.Restart = false;
            this.vruConnect.ScriptsFolder = "";
            this.vruConnect.SelectedLicense = null;
            this.vruConnect.Size = new System.Drawing.Size(239, 153);
            this.vruConnect.SqlFileExecutionCustomEvent = null;
            this.vruConnect.TabIndex = 0;
            // 
            // tabAdministrationNav
            // 
            this.tabAdministrationNav.Controls.Add(this.vruConnectNavireo);
            this.tabAdministrationNav.Name = "tabAdministrationNav";
            this.tabAdministrationNav.Padding = new System.Windows.Forms.Padding(4);
            this.tabAdministrationNav.Size = new System.Drawing.Size(247, 161);
            this.tabAdministrationNav.Text = "Administracja";
            // 
            // vruConnectNavireo
            // 
            this.vruConnectNavireo.CustomScriptFolder = null;
            this.vruConnectNavireo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vruConnectNavireo.Initializer = vrlInitializer1;
            this.vruConnectNavireo.Location = new System.Drawing.Point(4, 4);
            this.vruConnectNavireo.Name = "vruConnectNavireo";
            this.vruConnectNavireo.Restart = false;
            this.vruConnectNavireo.Size = new System.Drawing.Size(239, 153);
            this.vruConnectNavireo.TabIndex = 0;
            // 
            // tabSkins
            // 
            this.tabSkins.Controls.Add(this.groupControl1);
            this.tabSkins.Name = "tabSkins";
            this.tabSkins.Padding = new System.Windows.Forms.Padding(4);
            this.tabSkins.PageVisible = false;
            this.tabSkins.Size = new System.Drawing.Size(247, 161);
            this.tabSkins.Text = "Motywy";
            this.tabSkins.Enter += new System.EventHandler(this.tabSkins_Enter);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.frbitUseHolidaySkins);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(4, 4);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(239, 60);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Motywy świąteczne";
            // 
            // frbitUseHolidaySkins
            // 
            this.frbitUseHolidaySkins.Location = new System.Drawing.Point(20, 30);
            this.frbitUseHolidaySkins.Name = "frbitUseHolidaySkins";
            this.frbitUseHolidaySkins.Properties.Caption = "Wykorzystuj świąteczne motywy";
            this.frbitUseHolidaySkins.Size = new System.Drawing.Size(193, 19);
            this.frbitUseHolidaySkins.TabIndex = 0;
            this.frbitUseHolidaySkins.CheckedChanged += new System.EventHandler(this.frbitUseHolidaySkins_CheckedChanged);
            // 
            // tabAdministrationNex
            // 
            this.tabAdministrationNex.Controls.Add(this.vruConnectNexo);
            this.tabAdministrationNex.Name = "tabAdministrationNex";
            this.tabAdministrationNex.Size = new System.Drawing.Size(247, 161);
            this.tabAdministrationNex.Text = "Administracja";
            // 
            // vruConnectNexo
            // 
            this.vruConnectNexo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vruConnectNexo.CustomScriptFolder = null;
            this.vruConnectNexo.Initializer = vrlInitializer2;
            this.vruConnectNexo.Location = new System.Drawing.Point(4, 4);
            this.vruConnectNexo.Margin = new System.Windows.Forms.Padding(4);
            this.vruConnectNexo.Name = "vruConnectNexo";
            this.vruConnectNexo.Restart = false;
            this.vruConnectNexo.Size = new System.Drawing.Size(239, 153);
            this.vruConnectNexo.TabIndex = 0;
            // 
            // Frm_BaseAdministration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 227);
            this.Controls.Add(this.tabSettings);
            this.MinimumSize = new System.Drawing.Size(275, 247);
            this.Name = "Frm_BaseAdministration";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Text = "Ustawienia programu";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.tabSettings, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabSettings)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.tabAdministration.ResumeLayout(false);
            this.tabAdministrationNav.ResumeLayout(false);
            this.tabSkins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frbitUseHolidaySkins.Properties)).EndInit();
            this.tabAdministrationNex.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

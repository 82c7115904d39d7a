namespace elmeTia.Controls.FormManager.View
{
	partial class Frm_MainBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_MainBaseForm));
			this.frmBarManager = new DevExpress.XtraBars.BarManager(this.components);
			this.frmToolboxTop = new DevExpress.XtraBars.Bar();
			this.tbtElmeTia = new DevExpress.XtraBars.BarStaticItem();
			this.tbtPrevious = new DevExpress.XtraBars.BarButtonItem();
			this.tbtNext = new DevExpress.XtraBars.BarButtonItem();
			this.frmMainMenu = new DevExpress.XtraBars.Bar();
			this.mmpProgram = new DevExpress.XtraBars.BarSubItem();
			this.mmiLogout = new DevExpress.XtraBars.BarButtonItem();
			this.mmiClose = new DevExpress.XtraBars.BarButtonItem();
			this.mmpAdministation = new DevExpress.XtraBars.BarSubItem();
			this.mmiSettings = new DevExpress.XtraBars.BarButtonItem();
			this.mmiMenuArrangement = new DevExpress.XtraBars.BarButtonItem();
			this.mmpInfo = new DevExpress.XtraBars.BarSubItem();
			this.mmiAbout = new DevExpress.XtraBars.BarButtonItem();
			this.frmStatusBar = new DevExpress.XtraBars.Bar();
			this.stlLoggedUser = new DevExpress.XtraBars.BarStaticItem();
			this.frmToolboxBottom = new DevExpress.XtraBars.Bar();
			this.ttlEmptySpace = new DevExpress.XtraBars.BarStaticItem();
			this.tbbRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.tbbExport = new DevExpress.XtraBars.BarButtonItem();
			this.tbbSave = new DevExpress.XtraBars.BarButtonItem();
			this.tbbSaveDropDown = new DevExpress.XtraBars.BarSubItem();
			this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
			this.bbiSaveAs = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.frmBaseImages = new DevExpress.Utils.ImageCollection(this.components);
			this.btnSave = new DevExpress.XtraBars.BarButtonItem();
			this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
			this.frmMainNavigationBar = new DevExpress.XtraNavBar.NavBarControl();
			this.frmMainPanel = new DevExpress.XtraEditors.PanelControl();
			this.frmSecondNavBar = new DevExpress.XtraNavBar.NavBarControl();
			this.imgMainBarImages = new DevExpress.Utils.ImageCollection(this.components);
			this.imgSecondBarImages = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frmBaseImages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frmMainNavigationBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frmMainPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frmSecondNavBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgMainBarImages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSecondBarImages)).BeginInit();
			this.SuspendLayout();
			// 
			// frmBarManager
			// 
			this.frmBarManager.AllowCustomization = false;
			this.frmBarManager.AllowQuickCustomization = false;
			this.frmBarManager.AllowShowToolbarsPopup = false;
			this.frmBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.frmToolboxTop,
			this.frmMainMenu,
			this.frmStatusBar,
			this.frmToolboxBottom});
			this.frmBarManager.DockControls.Add(this.barDockControlTop);
			this.frmBarManager.DockControls.Add(this.barDockControlBottom);
			this.frmBarManager.DockControls.Add(this.barDockControlLeft);
			this.frmBarManager.DockControls.Add(this.barDockControlRight);
			this.frmBarManager.Form = this;
			this.frmBarManager.Images = this.frmBaseImages;
			this.frmBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.tbtElmeTia,
			this.stlLoggedUser,
			this.mmpProgram,
			this.mmiLogout,
			this.mmiClose,
			this.mmpAdministation,
			this.mmiSettings,
			this.mmpInfo,
			this.mmiAbout,
			this.ttlEmptySpace,
			this.tbbRefresh,
			this.tbbExport,
			this.tbtPrevious,
			this.tbtNext,
			this.tbbSave,
			this.mmiMenuArrangement,
			this.btnSave,
			this.btnSaveAs,
			this.tbbSaveDropDown,
			this.bbiSave,
			this.bbiSaveAs});
			this.frmBarManager.MainMenu = this.frmMainMenu;
			this.frmBarManager.MaxItemId = 29;
			this.frmBarManager.StatusBar = this.frmStatusBar;
			// 
			// frmToolboxTop
			// 
			this.frmToolboxTop.BarName = "ToolsTop";
			this.frmToolboxTop.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((((DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top) 
			| DevExpress.XtraBars.BarCanDockStyle.Right) 
			| DevExpress.XtraBars.BarCanDockStyle.Bottom)));
			this.frmToolboxTop.DockCol = 0;
			this.frmToolboxTop.DockRow = 1;
			this.frmToolboxTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.frmToolboxTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.tbtElmeTia),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbtPrevious, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbtNext, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.frmToolboxTop.OptionsBar.AllowQuickCustomization = false;
			this.frmToolboxTop.OptionsBar.DrawDragBorder = false;
			this.frmToolboxTop.OptionsBar.UseWholeRow = true;
			this.frmToolboxTop.Text = "Narzędzia";
			// 
			// tbtElmeTia
			// 
			this.tbtElmeTia.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			this.tbtElmeTia.Caption = "elmeTia";
			this.tbtElmeTia.Id = 3;
			this.tbtElmeTia.Name = "tbtElmeTia";
			this.tbtElmeTia.TextAlignment = System.Drawing.StringAlignment.Center;
			this.tbtElmeTia.Width = 144;
			// 
			// tbtPrevious
			// 
			this.tbtPrevious.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			this.tbtPrevious.Caption = "Wstecz";
			this.tbtPrevious.Hint = "Poprzedni panel";
			this.tbtPrevious.Id = 18;
			this.tbtPrevious.ImageIndex = 1;
			this.tbtPrevious.Name = "tbtPrevious";
			this.tbtPrevious.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// tbtNext
			// 
			this.tbtNext.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			this.tbtNext.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.tbtNext.Caption = "Dalej";
			this.tbtNext.Hint = "Następny panel";
			this.tbtNext.Id = 19;
			this.tbtNext.ImageIndex = 2;
			this.tbtNext.Name = "tbtNext";
			this.tbtNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// frmMainMenu
			// 
			this.frmMainMenu.BarName = "MainMenu";
			this.frmMainMenu.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((((DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top) 
			| DevExpress.XtraBars.BarCanDockStyle.Right) 
			| DevExpress.XtraBars.BarCanDockStyle.Bottom)));
			this.frmMainMenu.DockCol = 0;
			this.frmMainMenu.DockRow = 0;
			this.frmMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.frmMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.mmpProgram),
			new DevExpress.XtraBars.LinkPersistInfo(this.mmpAdministation, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.mmpInfo, true)});
			this.frmMainMenu.OptionsBar.AllowQuickCustomization = false;
			this.frmMainMenu.OptionsBar.DisableCustomization = true;
			this.frmMainMenu.OptionsBar.MultiLine = true;
			this.frmMainMenu.OptionsBar.UseWholeRow = true;
			this.frmMainMenu.Text = "Menu główne";
			// 
			// mmpProgram
			// 
			this.mmpProgram.Caption = "Program";
			this.mmpProgram.Hint = "Program";
			this.mmpProgram.Id = 5;
			this.mmpProgram.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.mmiLogout),
			new DevExpress.XtraBars.LinkPersistInfo(this.mmiClose, true)});
			this.mmpProgram.Name = "mmpProgram";
			// 
			// mmiLogout
			// 
			this.mmiLogout.Caption = "Wyloguj";
			this.mmiLogout.Id = 6;
			this.mmiLogout.Name = "mmiLogout";
			this.mmiLogout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiLogout_ItemClick);
			// 
			// mmiClose
			// 
			this.mmiClose.Caption = "Zamknij";
			this.mmiClose.Id = 7;
			this.mmiClose.Name = "mmiClose";
			this.mmiClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiClose_ItemClick);
			// 
			// mmpAdministation
			// 
			this.mmpAdministation.Caption = "Administracja";
			this.mmpAdministation.Hint = "Administracja";
			this.mmpAdministation.Id = 8;
			this.mmpAdministation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.mmiSettings),
			new DevExpress.XtraBars.LinkPersistInfo(this.mmiMenuArrangement)});
			this.mmpAdministation.Name = "mmpAdministation";
			// 
			// mmiSettings
			// 
			this.mmiSettings.Caption = "Ustawienia";
			this.mmiSettings.Id = 9;
			this.mmiSettings.Name = "mmiSettings";
			this.mmiSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiSettings_ItemClick);
			// 
			// mmiMenuArrangement
			// 
			this.mmiMenuArrangement.Caption = "Układ menu";
			this.mmiMenuArrangement.Id = 21;
			this.mmiMenuArrangement.Name = "mmiMenuArrangement";
			this.mmiMenuArrangement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiMenuArrangement_ItemClick);
			// 
			// mmpInfo
			// 
			this.mmpInfo.Caption = "Informacje";
			this.mmpInfo.Hint = "Informacje";
			this.mmpInfo.Id = 10;
			this.mmpInfo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.mmiAbout)});
			this.mmpInfo.Name = "mmpInfo";
			// 
			// mmiAbout
			// 
			this.mmiAbout.Caption = "O programie";
			this.mmiAbout.Id = 11;
			this.mmiAbout.Name = "mmiAbout";
			this.mmiAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiAbout_ItemClick);
			// 
			// frmStatusBar
			// 
			this.frmStatusBar.BarName = "StatusBar";
			this.frmStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.frmStatusBar.DockCol = 0;
			this.frmStatusBar.DockRow = 0;
			this.frmStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.frmStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.stlLoggedUser)});
			this.frmStatusBar.OptionsBar.AllowQuickCustomization = false;
			this.frmStatusBar.OptionsBar.DrawDragBorder = false;
			this.frmStatusBar.OptionsBar.UseWholeRow = true;
			this.frmStatusBar.Text = "Pasek statusu";
			// 
			// stlLoggedUser
			// 
			this.stlLoggedUser.Caption = "Zalogowany:";
			this.stlLoggedUser.Id = 4;
			this.stlLoggedUser.Name = "stlLoggedUser";
			this.stlLoggedUser.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// frmToolboxBottom
			// 
			this.frmToolboxBottom.BarName = "ToolsBottom";
			this.frmToolboxBottom.DockCol = 0;
			this.frmToolboxBottom.DockRow = 1;
			this.frmToolboxBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.frmToolboxBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.ttlEmptySpace),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbRefresh, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbExport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbSave, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbSaveDropDown, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.frmToolboxBottom.OptionsBar.AllowQuickCustomization = false;
			this.frmToolboxBottom.OptionsBar.AllowRename = true;
			this.frmToolboxBottom.OptionsBar.DrawDragBorder = false;
			this.frmToolboxBottom.OptionsBar.UseWholeRow = true;
			this.frmToolboxBottom.Text = "Narzędzia dół";
			// 
			// ttlEmptySpace
			// 
			this.ttlEmptySpace.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			this.ttlEmptySpace.Id = 12;
			this.ttlEmptySpace.Name = "ttlEmptySpace";
			this.ttlEmptySpace.TextAlignment = System.Drawing.StringAlignment.Center;
			this.ttlEmptySpace.Width = 144;
			// 
			// tbbRefresh
			// 
			this.tbbRefresh.Caption = "Odśwież (F5)";
			this.tbbRefresh.Id = 13;
			this.tbbRefresh.ImageIndex = 4;
			this.tbbRefresh.Name = "tbbRefresh";
			toolTipItem1.Text = "Odśwież";
			superToolTip1.Items.Add(toolTipItem1);
			this.tbbRefresh.SuperTip = superToolTip1;
			this.tbbRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbRefresh_ItemClick);
			// 
			// tbbExport
			// 
			this.tbbExport.Caption = "Eksport";
			this.tbbExport.Id = 14;
			this.tbbExport.ImageIndex = 3;
			this.tbbExport.Name = "tbbExport";
			toolTipItem2.Text = "Eksportuj";
			superToolTip2.Items.Add(toolTipItem2);
			this.tbbExport.SuperTip = superToolTip2;
			this.tbbExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbExport_ItemClick);
			// 
			// tbbSave
			// 
			this.tbbSave.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.tbbSave.Caption = "Zapisz";
			this.tbbSave.Id = 20;
			this.tbbSave.ImageIndex = 0;
			this.tbbSave.Name = "tbbSave";
			toolTipItem3.Text = "Zapisz wariant";
			superToolTip3.Items.Add(toolTipItem3);
			this.tbbSave.SuperTip = superToolTip3;
			this.tbbSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbSave_ItemClick);
			// 
			// tbbSaveDropDown
			// 
			this.tbbSaveDropDown.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.tbbSaveDropDown.Caption = "Zapisz";
			this.tbbSaveDropDown.Id = 26;
			this.tbbSaveDropDown.ImageIndex = 0;
			this.tbbSaveDropDown.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.bbiSave, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.bbiSaveAs, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "ZAPISZ JAKO NOWY WARIANT", "")});
			this.tbbSaveDropDown.Name = "tbbSaveDropDown";
			// 
			// bbiSave
			// 
			this.bbiSave.Caption = "Zapisz";
			this.bbiSave.Id = 27;
			this.bbiSave.ImageIndex = 5;
			this.bbiSave.Name = "bbiSave";
			toolTipItem4.Text = "Zapisz wariant";
			superToolTip4.Items.Add(toolTipItem4);
			this.bbiSave.SuperTip = superToolTip4;
			this.bbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSave_ItemClick);
			// 
			// bbiSaveAs
			// 
			this.bbiSaveAs.Caption = "Zapisz jako";
			this.bbiSaveAs.Id = 28;
			this.bbiSaveAs.ImageIndex = 0;
			this.bbiSaveAs.Name = "bbiSaveAs";
			toolTipItem5.Text = "Zapisz jako nowy wariant";
			superToolTip5.Items.Add(toolTipItem5);
			this.bbiSaveAs.SuperTip = superToolTip5;
			this.bbiSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveAs_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(784, 53);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 506);
			this.barDockControlBottom.Size = new System.Drawing.Size(784, 56);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 53);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 453);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(784, 53);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 453);
			// 
			// frmBaseImages
			// 
			this.frmBaseImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("frmBaseImages.ImageStream")));
			this.frmBaseImages.Images.SetKeyName(0, "realvista_videoproduction_library_manager_16.png");
			this.frmBaseImages.Images.SetKeyName(1, "realvista_general_back_16.png");
			this.frmBaseImages.Images.SetKeyName(2, "realvista_general_next_16.png");
			this.frmBaseImages.Images.SetKeyName(3, "vista_projectmanagment_outsource_16.png");
			this.frmBaseImages.Images.SetKeyName(4, "vista_general_refresh_16.png");
			this.frmBaseImages.Images.SetKeyName(5, "realvista_networking_diskette_16.png");
			// 
			// btnSave
			// 
			this.btnSave.Caption = "Zapisz";
			this.btnSave.Id = 23;
			this.btnSave.Name = "btnSave";
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.Caption = "Zapisz jako";
			this.btnSaveAs.Id = 24;
			this.btnSaveAs.Name = "btnSaveAs";
			// 
			// frmMainNavigationBar
			// 
			this.frmMainNavigationBar.ActiveGroup = null;
			this.frmMainNavigationBar.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.frmMainNavigationBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.frmMainNavigationBar.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
			this.frmMainNavigationBar.Location = new System.Drawing.Point(0, 53);
			this.frmMainNavigationBar.Margin = new System.Windows.Forms.Padding(0);
			this.frmMainNavigationBar.Name = "frmMainNavigationBar";
			this.frmMainNavigationBar.OptionsNavPane.ExpandedWidth = 157;
			this.frmMainNavigationBar.OptionsNavPane.ShowExpandButton = false;
			this.frmMainNavigationBar.OptionsNavPane.ShowOverflowPanel = false;
			this.frmMainNavigationBar.OptionsNavPane.ShowSplitter = false;
			this.frmMainNavigationBar.Size = new System.Drawing.Size(157, 453);
			this.frmMainNavigationBar.TabIndex = 4;
			this.frmMainNavigationBar.Text = "Główny panel nawigacyjny";
			this.frmMainNavigationBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
			// 
			// frmMainPanel
			// 
			this.frmMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frmMainPanel.Location = new System.Drawing.Point(157, 53);
			this.frmMainPanel.Margin = new System.Windows.Forms.Padding(0);
			this.frmMainPanel.Name = "frmMainPanel";
			this.frmMainPanel.Size = new System.Drawing.Size(627, 453);
			this.frmMainPanel.TabIndex = 9;
			this.frmMainPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.frmMainPanel_ControlAdded);
			// 
			// frmSecondNavBar
			// 
			this.frmSecondNavBar.ActiveGroup = null;
			this.frmSecondNavBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.frmSecondNavBar.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
			this.frmSecondNavBar.Location = new System.Drawing.Point(157, 53);
			this.frmSecondNavBar.Margin = new System.Windows.Forms.Padding(0);
			this.frmSecondNavBar.Name = "frmSecondNavBar";
			this.frmSecondNavBar.OptionsNavPane.ExpandedWidth = 157;
			this.frmSecondNavBar.OptionsNavPane.ShowExpandButton = false;
			this.frmSecondNavBar.OptionsNavPane.ShowOverflowPanel = false;
			this.frmSecondNavBar.OptionsNavPane.ShowSplitter = false;
			this.frmSecondNavBar.Size = new System.Drawing.Size(157, 453);
			this.frmSecondNavBar.TabIndex = 0;
			this.frmSecondNavBar.Text = "Rozwijany pasek nawigacyjny";
			this.frmSecondNavBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
			this.frmSecondNavBar.Visible = false;
			// 
			// imgMainBarImages
			// 
			this.imgMainBarImages.ImageSize = new System.Drawing.Size(36, 36);
			this.imgMainBarImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgMainBarImages.ImageStream")));
			// 
			// imgSecondBarImages
			// 
			this.imgSecondBarImages.ImageSize = new System.Drawing.Size(36, 36);
			this.imgSecondBarImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgSecondBarImages.ImageStream")));
			// 
			// Frm_MainBaseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.frmSecondNavBar);
			this.Controls.Add(this.frmMainPanel);
			this.Controls.Add(this.frmMainNavigationBar);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "Frm_MainBaseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Base program form";
			this.Load += new System.EventHandler(this.Frm_BaseForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frmBaseImages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frmMainNavigationBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frmMainPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frmSecondNavBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgMainBarImages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSecondBarImages)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraBars.BarManager frmBarManager;
		private DevExpress.XtraBars.Bar frmToolboxTop;
		private DevExpress.XtraBars.BarStaticItem tbtElmeTia;
		private DevExpress.XtraBars.Bar frmMainMenu;
		private DevExpress.XtraBars.Bar frmStatusBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraNavBar.NavBarControl frmMainNavigationBar;
		private DevExpress.XtraBars.BarStaticItem stlLoggedUser;
		private DevExpress.XtraBars.BarSubItem mmpProgram;
		private DevExpress.XtraBars.BarButtonItem mmiLogout;
		private DevExpress.XtraBars.BarButtonItem mmiClose;
		private DevExpress.XtraBars.BarSubItem mmpAdministation;
		private DevExpress.XtraBars.BarButtonItem mmiSettings;
		private DevExpress.XtraBars.BarSubItem mmpInfo;
		private DevExpress.XtraBars.BarButtonItem mmiAbout;
		private DevExpress.XtraEditors.PanelControl frmMainPanel;
		private DevExpress.XtraNavBar.NavBarControl frmSecondNavBar;
		private DevExpress.XtraBars.Bar frmToolboxBottom;
		private DevExpress.XtraBars.BarStaticItem ttlEmptySpace;
		private DevExpress.XtraBars.BarButtonItem tbbRefresh;
		private DevExpress.XtraBars.BarButtonItem tbbExport;
		private DevExpress.Utils.ImageCollection frmBaseImages;
		private DevExpress.XtraBars.BarButtonItem tbtPrevious;
		private DevExpress.XtraBars.BarButtonItem tbtNext;
		private DevExpress.XtraBars.BarButtonItem tbbSave;
		private DevExpress.XtraBars.BarButtonItem mmiMenuArrangement;
		private DevExpress.XtraBars.BarButtonItem btnSave;
		private DevExpress.XtraBars.BarButtonItem btnSaveAs;
		private DevExpress.XtraBars.BarSubItem tbbSaveDropDown;
		private DevExpress.XtraBars.BarButtonItem bbiSave;
		private DevExpress.XtraBars.BarButtonItem bbiSaveAs;
		protected DevExpress.Utils.ImageCollection imgSecondBarImages;
		protected DevExpress.Utils.ImageCollection imgMainBarImages;
	}
}

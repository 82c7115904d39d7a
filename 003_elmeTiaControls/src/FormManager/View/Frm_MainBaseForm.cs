using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using elmeTia.Controls.MenuManager.Interface;
using elmeTia.Controls.MenuManager.View;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using elmeTia.Controls.Splash;
using elmeTia.Controls.Login;
using elmeTia.Utilities;
using elmeTia.Utilities.ExceptionHandler;
using elmeTia.Utilities.Initializer;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.Utilities;
using elmeTia.Controls.Properties;
using elmeTia.Controls.FormManager.Presenter;
using elmeTia.Controls.MenuManager.Utilities;
using elmeTia.Controls.About.View;
using elmeTia.Controls.SelectDatabase;
using elmeTia.Controls.SelectDatabase.Utilities;
using FormManager.Utilities;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.ComponentModel;
using Cl_Utilities = elmeTia.Controls.MenuManager.Utilities.Cl_Utilities;

namespace elmeTia.Controls.FormManager.View
{
	/// <summary>
	/// Klasa reprezentujaca gotowa formę glowną aplikacji.
	/// </summary>
	/// <remarks>
	/// Klasa zawiera główny panel nawigacyjny, menu aplikacji, panel statusu, panel przechowujący kontrolki modułów.
	/// Zapewnia obsługę menu składającego się z głównego panelu nawigacyjnego, rozwijanego panelu nawigacyjnego,
	/// panelu z modułami a także dwóch dodatkowych przycisków: Wstecz i Dalej.
	/// Wymaga nadpisania metody CreatePresenter do prawidłowego działania.
	/// </remarks>
	public partial class Frm_MainBaseForm : XtraForm, I_MainBaseForm
	{
		#region Pola prywatne

		/// <summary>
		/// One selection object is reused for startup, reconnect after a SQL error and the
		/// administration view.
		/// </summary>
		private readonly Cl_DatabaseSelection vrcDatabaseSelection = new Cl_DatabaseSelection();

		#endregion Pola prywatne

		#region Pola chronione

		/// <summary>
		/// Pole przechowujące obiekt odpowiedzialny za zarządzanie menu.
		/// </summary>
		protected Cl_MenuManager vrcMenuManager;

		/// <summary>
		/// Pole przechowujące obiekt odpowiedzialny zawyświetlanie kontrolek zdefiniowanych przez użytkownika.
		/// </summary>
		protected Cl_PanelManager vrcPanelManager;

		/// <summary>
		/// Cechuje wybór bazy danych przy ładowaniu formy.
		/// </summary>
		protected bool vrcSelectDatabase;

		/// <summary>
		/// Pole przechowujące referencję do głównego prezentera.
		/// </summary>
		protected I_Common vrcCommon;

		#endregion Pola chronione

		#region Pola prywatne

		private ClP_MainBaseForm vrcBasePresenter;

		#endregion Pola prywatne

		#region Właściwości chronione

		/// <summary>
		/// Główny obiektu odpowiedzialny za inicjalizację tworzenie bazy i połączenia
		/// </summary>
		protected virtual Cl_Initializer Initializer
		{
			// Each read builds a new Cl_Initializer, so every call in LoadProgram and
			// Frm_BaseForm_Load works on a separate object. An override that must keep state
			// between these calls has to return one stored instance.
			get { return new Cl_Initializer(); }
		}

		#endregion Właściwości chronione

		#region Podkontrolki

		/// <summary>
		/// Właściwość zwracająca referencję do kontrolki PanelControl zawierającej moduły.
		/// </summary>
		public PanelControl MainPanel
		{
			get { return frmMainPanel; }
		}

		/// <summary>
		/// Właściwość zwraca referencję to obiektu BarManager
		/// </summary>
		public BarManager BarManager
		{
			get { return frmBarManager; }
		}

		/// <summary>
		/// Zwraca referencję do kontrolki MainNavBar
		/// </summary>
		protected NavBarControl MainNavBar
		{
			get { return frmMainNavigationBar; }
		}

		#endregion Podkontrolki

		#region Właściwości

		/// <summary>
		/// Właściwość odpowiedzialna za obraz formy Frm_Splash
		/// </summary>
		/// <value>Obraz.</value>
		[Browsable(true)]
		[Category("elmeTia")]
		[Description("Obraz formy Frm_Splash.")]
		public Image SplashImage { get; set; }


		/// <summary>
		/// Właściwość odpowiedzailna za zapamiętanie ostatnich pozycji
		/// </summary>
		[Browsable(true)]
		[Category("elmeTia")]
		[Description("Czy pamiętać ostatnio otwarte zakładki.")]
		[DefaultValue(true)]
		public bool RememberHistory { get; set; }

		/// <summary>
		/// Właściwość Ilości zakładek które mają być zapamiętane w historii
		/// </summary>
		[Browsable(true)]
		[Category("elmeTia")]
		[Description("Ilość zakładek które mają być zapamiętane w historii.")]
		[DefaultValue(10)]
		public int MaxHistoryPositions { get; set; }

		/// <summary>
		/// Cechuje edytowalność menu.
		/// </summary>
		[Browsable(true)]
		[Category("elmeTia")]
		[Description("Czy menu programu jest edytowalne.")]
		[DefaultValue(false)]
		public bool EditableMenu { get; set; }

		/// <summary>
		/// Właściwość przechowujca ścieżkę do katalogu ze skryptami SQL
		/// </summary>
		[Browsable(true)]
		[Category("elmeTia")]
		[Description("Katalog ze skryptami SQL.")]
		[DefaultValue("")]
		public string ScriptsFolder { get; set; }

		/// <summary>
		/// Właściwość dostarczająca skojarzony obiekt ze wszystkimi niezbędnymi parametrami aplikacji.
		/// </summary>
		[Browsable(false)]
		internal I_Common CommonProperties
		{
			get { return vrcCommon; }
		}

		/// <summary>
		/// Właściwość zwracająca obiekt prezentera.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected ClP_MainBaseForm PresenterBase
		{
			get { return vrcBasePresenter; }
		}

		/// <summary>
		/// Właściwość ustawiająca event wywoływany po wykonaniu skryptow SQL
		/// </summary>
		[Browsable(true)]
		[Category("elmeTia")]
		[Description("Event wywoływany po wykonianiu skryptu SQL.")]
		public event SqlFilesExecutionCustomEvent AfterSqlFileExecutionCustomEvent;

		#endregion Właściwości

		/// <summary>
		/// Konstruktor klasy Frm_MainBaseForm
		/// </summary>
		public Frm_MainBaseForm()
		{
			InitializeComponent();

			SetDefaultAttributes();

			// The handler forwards to the presenter, which exists only after the Load handler has
			// run CreatePresenter. A script that runs before that point reaches a null presenter.
			AfterSqlFileExecutionCustomEvent +=
				Frm_MainBaseForm_AfterSqlFileExecutionCustomEvent;
		}

		/// <summary>
		/// Metoda tworzy obiekt prezentera. Powinna zostać nadpiana
		/// w klasie dzidziczącej z Frm_MainBaseForm przez użytkownika w celu rozszerzenia funkcjonalności
		/// </summary>
		/// <exception cref="ArgumentException">Program nie zaimplementowany</exception>
		/// <returns>Tworzony prezenter</returns>
		public virtual ClP_MainBaseForm CreatePresenter()
		{
			// Derived forms must override this method. The Load handler calls it first, so without
			// an override startup fails with this exception.
			throw new ArgumentException("Nie zaimplementowano metody CreatePresenter.");
		}

		/// <summary>
		/// Obsługa naciśnięcia F5
		/// </summary>
		/// <param name="msg">Message</param>
		/// <param name="keyData">Keys</param>
		/// <returns>true, jeśli klawisz został obsłużony</returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// F5 is handled at form level, before the focused control sees it. Returning true
			// stops further processing.
			if (keyData == Keys.F5)
			{
				RefreshPanel();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Metoda inicjalizująca aplikację - pobiera wymagane dane z obiektu Cl_CommonProperties
		/// przesłane w parametrze - obiekt ten powinien zostać zdefinowany przez użytkownika
		/// </summary>
		/// <param name="vrpCommon">Cl_CommonProperties</param>
		protected void Initialize(I_Common vrpCommon)
		{
			vrcCommon = vrpCommon;

			try
			{
				// The result decides whether startup goes to database selection instead of login.
				// On failure the exception is logged and the form closes without the exit
				// question, as it does in selection mode, so the start ends there.
				vrcSelectDatabase = vrcBasePresenter.SetBaseData(vrcCommon);
			}
			catch (Exception exc)
			{
				var crlStandardLog = new Cl_StandardLog
					(vrpCommon, Cl_Message.Messages);

				crlStandardLog.HandleException(exc);

				vrcSelectDatabase = true;
				Close();
			}
		}

		/// <summary>
		/// Metoda tworzy wszystkie elementy menu aplikacji: MainMenu, FormNavigationBar, SecondFormNavigationBar
		/// </summary>
		protected void CreateMenu()
		{
			// The menu is built for the logged-in user's Id, so this must run after Login has
			// succeeded. LoadProgram calls it only on that path.
			vrcMenuManager = new Cl_MenuManager(vrcCommon, EditableMenu, Cl_ProgramProperties.User.Id);

			vrcPanelManager = new Cl_PanelManager(this, vrcMenuManager.Groups);

			// The links are cleared and Program is re-added first, so Program stays leftmost. The
			// menu manager then inserts its items after it, and Administration and Info go last,
			// each starting a new group.
			frmMainMenu.ClearLinks();
			frmMainMenu.AddItem(mmpProgram);

			vrcMenuManager.CreateMenu(frmMainNavigationBar, frmSecondNavBar, frmMainMenu);

			frmMainMenu.ItemLinks.Add(mmpAdministation, true);
			frmMainMenu.ItemLinks.Add(mmpInfo, true);

			mmiMenuArrangement.Visibility = BarItemVisibility.Never;

			// The group is added after the menu manager's groups, so Administration is always the
			// last group in the main navigation bar.
			AddAdministrationGroup();

			// With history turned off the buttons are hidden, and CheckPositionInHistory also
			// skips its update.
			if (!RememberHistory)
			{
				tbtNext.Visibility = BarItemVisibility.Never;
				tbtPrevious.Visibility = BarItemVisibility.Never;
			}
		}

		/// <summary>
		/// Metoda wylogowuje z systemu użytkownika
		/// </summary>
		protected void Logout()
		{
			// Logging out restarts the whole program, so login runs again through the normal
			// startup path.
			if (Cl_Message.Messages.Question("Czy na pewno chcesz się wylogować z programu?"))
			{
				var crlApplicationMethods = new Cl_ApplicationMethods();

				crlApplicationMethods.RestartProgram();
			}
		}

		/// <summary>
		/// Metoda closing program - validate closing and
		/// close if is valid
		/// </summary>
		protected void CloseProgram()
		{
			if (Cl_Message.Messages.Question("Czy na pewno chcesz zakończyć pracę programu?"))
			{
				// Application.Exit closes the form with CloseReason.ApplicationExitCall, so
				// OnFormClosing does not ask a second time.
				Application.Exit();
			}
		}

		/// <summary>
		/// Metoda która przechowuje listę obrazów używanych
		/// w menu dla elementów z głównego panelu nawigacyjnego z rozwijanego panelu nawigacyjnego
		/// </summary>
		/// <param name="vrpMainNavBarImages">Obrazy dla głównego panelu nawigacyjnego</param>
		/// <param name="vrpSecondNavBarImages">Obrazy dla rozwijanego panelu nawigacyjnego</param>
		protected void AddImages(ImageCollection vrpMainNavBarImages, ImageCollection vrpSecondNavBarImages)
		{
			frmMainNavigationBar.LargeImages = vrpMainNavBarImages;
			frmSecondNavBar.LargeImages = vrpSecondNavBarImages;
		}

		/// <summary>
		/// Metoda wyświetlająca ustawienia administracyjne
		/// </summary>
		public void ShowAdministration()
		{
			vrcDatabaseSelection.SelectDatabaseOrLicense(
				vrcBasePresenter.GetLicenses(), CommonProperties, AfterSqlFileExecutionCustomEvent, ScriptsFolder, Initializer);
		}

		/// <summary>
		/// Metoda ładuje program administracji bazy danych
		/// </summary>
		private void LoadAdministrationSettings()
		{
			vrcBasePresenter.ShowAdministration();
		}

		/// <summary>
		/// Metoda ustawiająca wartości domyślne właściwości
		/// </summary>
		private void SetDefaultAttributes()
		{
			SplashImage = null;
			EditableMenu = false;

			RememberHistory = true;

			MaxHistoryPositions = 10;

			// This static flag is set in the constructor, so it is set for every instance,
			// including one created by the designer.
			Cl_ProgramProperties.IsDesktopApplication = true;
		}

		/// <summary>
		/// Inicjalizacja połączenia z bazą danych
		/// </summary>
		private void InitConnection()
		{
			// The connection is static and opened only once per process. Later calls keep the
			// existing connection and its ConnectionType.
			if (Cl_Connection.Connection == null)
			{
				Cl_Connection.Connection = new SqlConnection(Cl_Connection.ConnectionString);
				Cl_Connection.Connection.Open();

				Cl_Connection.ConnectionType = E_ConnectionType.User;
			}
		}

		/// <summary>
		/// Metoda ładuje program i przygotowuje do pracy.
		/// </summary>
		/// <returns>bool - czy ładowanie zakończone sukcesem.</returns>
		protected virtual bool LoadProgram()
		{
			var crlResult = true;

			try
			{
				// Nothing here runs in the designer, so opening the form in the designer never
				// touches the database.
				if (!DesignMode)
				{
					// The icon is stored statically so that database-selection dialogs show the
					// application icon.
					Cl_DatabaseSelection.ProgramIcon = Icon;
	
					// In selection mode the load never continues, so the result is always false.
					// If an elevated rerun starts, this instance closes. Otherwise a confirmed
					// selection restarts the process to start up with the new database, and a
					// cancel closes the form.
					if (vrcSelectDatabase)
					{
						crlResult = false;

						var crlApplicationMethods = new Cl_ApplicationMethods();
						if (crlApplicationMethods.RerunAsAdministrator())
						{
							Close();
						}
						else
						{
							if (SelectDatabase())
							{
								Application.Restart();
							}
							else
							{
								Close();
							}
						}
					}
					else
					{
						InitConnection();

						var crlSetPrograData = vrcBasePresenter.
							SetProgramData(vrcCommon, vrcDatabaseSelection, AfterSqlFileExecutionCustomEvent, ScriptsFolder, Initializer);

						if (crlSetPrograData)
						{
							// Users are synchronized before the login dialog opens, so the dialog
							// can check against the current user list.
							Initializer.SynchronizeUsers(CommonProperties);

							if (Login())
							{
								SetLoggedUserText();
								// The splash is modal and shows after login but before the window
								// is maximized. vrcSelectDatabase is always false on this branch.
								using (var formSplah = new Frm_Splash(CommonProperties.ProgramName, vrcSelectDatabase, 
									vrcCommon.ProgramVersion, vrcBasePresenter.License.CompanyName, vrcBasePresenter.License.VatNumber, SplashImage))
									formSplah.ShowDialog();

								WindowState = FormWindowState.Maximized;
							}
							else
							{
								Application.Exit();
								crlResult = false;
							}
						}
						else
						{
							Application.Exit();
							crlResult = false;
						}
					}
	
					// The images and the menu are set up only when loading succeeded.
					if (crlResult)
					{
						AddImages(imgMainBarImages, imgSecondBarImages);

						CreateMenu();
					}
				}

				return crlResult;
			}
			catch (SqlException exc)
			{
				if (vrcSelectDatabase)
				{
					Cl_Message.Messages.Error(exc.Message);
					Application.ExitThread();
				}
				else
				{
					// The && short-circuits, so the selection dialog opens only after the user
					// answers yes.
					if (Cl_Message.Messages.Question("Nastąpił błąd połączenia z bazą danych." + "\r\n" + "Czy ponownie wybrać podmiot?") &&
						vrcDatabaseSelection.
							SelectDatabase(true, true, vrcBasePresenter.GetLicenses(),
							vrcCommon, AfterSqlFileExecutionCustomEvent, true, ScriptsFolder, Initializer))
					{
						var crlApplicationMethods = new Cl_ApplicationMethods();
						crlApplicationMethods.RestartProgram();
					}
					else
					{
						Application.ExitThread();
					}
				}

				return false;
			}
			catch (Exception exc)
			{
				Cl_Message.Messages.Error(exc.Message);
				Application.Exit();

				return false;
			}
		}

		/// <summary>
		/// Metoda odpowiedzialna za wyświetlenie okna logowania
		/// </summary>
		/// <returns>bool - status logowania.</returns>
		protected virtual bool Login()
		{
			using (var formLogin = new Frm_Login(CommonProperties))
			{
				formLogin.Icon = Icon;

				return formLogin.ShowDialog() == DialogResult.OK;
			}
		}

		/// <summary>
		/// Metoda ustawiająca opis na statusie Logged User
		/// </summary>
		private void SetLoggedUserText()
		{
			// The name is appended to the designer caption "Zalogowany:". A second call would
			// append the name again, so this runs once per successful login.
			stlLoggedUser.Caption += " " + Cl_ProgramProperties.User.FullName;
		}

		/// <summary>
		/// Procedura wlączająca okno wybory bazy danych
		/// </summary>
		private bool SelectDatabase()
		{
			return vrcDatabaseSelection.SelectDatabase(
				vrcSelectDatabase, true, vrcBasePresenter.GetLicenses(), vrcCommon, AfterSqlFileExecutionCustomEvent,
				true, ScriptsFolder, Initializer);
		}

		/// <summary>
		/// Metoda ładująca na panel pierwszą kontrolkę oznaczoną jako domyślna.
		/// </summary>
		private void AddDefaultPanel()
		{
			// Only the first module flagged as default is shown, because the loop breaks after
			// one. If no module is flagged, the panel stays empty and the toolbar buttons stay
			// hidden.
			var crlModules = vrcMenuManager.GetModules(E_GetModuleType.Any).
				Where(vrlItem => vrlItem.Default);

			foreach (var crlModule in crlModules)
			{
				vrcPanelManager.ShowControl(crlModule);
				break;
			}
		}

		/// <summary>
		/// Metoda sprawdzająca dodaną kontrolkę
		/// </summary>
		/// <param name="vrpControl">Dodany komponent do kontenera</param>
		private void CheckAddedControl(Control vrpControl)
		{
			tbbRefresh.Visibility = BarItemVisibility.Always;

			// Every control added to MainPanel must be a UC_Panel, or this cast throws. It runs on
			// each ControlAdded event.
			if (!((UC_Panel)vrpControl).ShowExportButton)
			{
				tbbExport.Visibility = BarItemVisibility.Never;
			}
			else
			{
				tbbExport.Visibility = BarItemVisibility.Always;
			}

			// Save buttons appear only when the menu is editable. A Table module gets the single
			// "save as" button, and a Procedure module gets the drop-down with Save and Save As.
			// Any other module type leaves both buttons as the previous module set them.
			if (EditableMenu)
			{
				if (((UC_Panel)vrpControl).Module.Type == E_DataModuleType.Table)
				{
					tbbSave.Caption = Cl_Utilities.vrsSaveVariantAs;
					tbbSave.Visibility = BarItemVisibility.Always;
					tbbSaveDropDown.Visibility = BarItemVisibility.Never;
				}
				else if (((UC_Panel)vrpControl).Module.Type == E_DataModuleType.Procedure)
				{
					tbbSave.Caption = Cl_Utilities.vrsSaveVariant;
					tbbSaveDropDown.Visibility = BarItemVisibility.Always;
					tbbSave.Visibility = BarItemVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Metoda ustawającą nazwę programu i wersję w Titlu okna
		/// </summary>
		private void SetFormName()
		{
			Text = string.Format("{0} {1}", vrcCommon.ProgramName, vrcCommon.ProgramVersion);
		}

		/// <summary>
		/// Metoda odpowiedzialna za ukrycie przycisków
		/// </summary>
		private void HideButtons()
		{
			tbbRefresh.Visibility = BarItemVisibility.Never;
			tbbExport.Visibility = BarItemVisibility.Never;
			tbbSave.Visibility = BarItemVisibility.Never;
			tbbSaveDropDown.Visibility = BarItemVisibility.Never;
		}

		/// <summary>
		/// Procedura odpowiedzialna za eksport danych
		/// </summary>
		private void Export()
		{
			try
			{
				// The module is taken from Controls[0]. When the panel is empty, Export, Save and
				// RefreshPanel do nothing.
				if (MainPanel.Controls.Count > 0)
				{
					((I_Panel)MainPanel.Controls[0]).Export();
				}
			}
			catch (Exception exc)
			{
				Cl_Message.Messages.Error(exc.Message);
			}
		}

		/// <summary>
		/// Procedura odpowiedzialna za zapisanie wariantu widoku kontrolki
		/// </summary>
		private void Save(E_SaveVariant vrpSaveType)
		{
			try
			{
				if (MainPanel.Controls.Count > 0)
				{
					((UC_Panel)MainPanel.Controls[0]).Save(vrpSaveType, imgSecondBarImages);
				}
			}
			catch (Exception exc)
			{
				Cl_Message.Messages.Error(exc.Message);
			}
		}

		/// <summary>
		/// Procedura odpowiedzialna za odświeżenie panelu
		/// </summary>
		private void RefreshPanel()
		{
			try
			{
				if (MainPanel.Controls.Count > 0)
				{
					((I_Panel)MainPanel.Controls[0]).RefreshPanel();
				}
			}
			catch (Exception exc)
			{
				Cl_Message.Messages.Error(exc.Message);
			}
		}

		/// <summary>
		/// Procedura dodająca grupę administracyjną do menu programu
		/// </summary>
		private void AddAdministrationGroup()
		{
			var crlAdministrationGroup = frmMainNavigationBar.Groups.Add();
			crlAdministrationGroup.Caption = "Administracja";
			crlAdministrationGroup.GroupStyle = NavBarGroupStyle.SmallIconsText;
			crlAdministrationGroup.GroupCaptionUseImage = NavBarImage.Large;

			var crlSettings = frmMainNavigationBar.Items.Add();
			crlSettings.Caption = "Ustawienia";
			crlSettings.LargeImage = Resources.realvista_webdesign_comparison_chart_32;
			crlSettings.LinkClicked += Settings_LinkClicked;

			crlAdministrationGroup.ItemLinks.Add(crlSettings);
		}

		/// <summary>
		/// Procedura odpowiedzialna za wyświetlenie okna zmiany kolejności modułów
		/// </summary>
		private void MenuArrangement()
		{
			using (var crlFormMenuManager = new Frm_MenuManager())
			{
				crlFormMenuManager.ShowDialog();
			}
		}

		/// <summary>
		/// Procedura odpowiedzialna za ustawienie dostępności przycisków historii
		/// </summary>
		private void CheckPositionInHistory()
		{
			if (RememberHistory)
			{
				// Mapping: a single or unknown position disables both buttons. First enables only
				// Next, Middle enables both, and Last enables only Previous.
				var crlHistory = vrcPanelManager.GetPositionInHistory();

				if (crlHistory == E_PositionInHistory.SinglePosition ||
					crlHistory == E_PositionInHistory.Unknown)
				{
					SetHistoryButtonsState(false, false);
				}
				else if (crlHistory == E_PositionInHistory.First)
				{
					SetHistoryButtonsState(false, true);
				}
				else if (crlHistory == E_PositionInHistory.Middle)
				{
					SetHistoryButtonsState(true, true);
				}
				else if (crlHistory == E_PositionInHistory.Last)
				{
					SetHistoryButtonsState(true, false);
				}
			}
		}

		/// <summary>
		/// Procedura włączająca/wyłączająca listę przycisków Wstecz/Dalej
		/// </summary>
		/// <param name="vrpEnablePrev">Przycisk do tyłu</param>
		/// <param name="vrpEnableNext">Przycisk do przodu</param>
		private void SetHistoryButtonsState(bool vrpEnablePrev, bool vrpEnableNext)
		{
			tbtPrevious.Enabled = vrpEnablePrev;
			tbtNext.Enabled = vrpEnableNext;
		}

		/// <summary>
		/// Procedura odpowiedzialna za wyświetlenie ekranu z informacjami odnośnie programu
		/// </summary>
		private void About()
		{
			using (var formAbout = new Frm_About(vrcCommon))
			{
				formAbout.ShowDialog();
			}
		}

		/// <summary>
		/// Procedura obsługi wywołania akcji po wykonaniu skryptu na bazie danych
		/// </summary>
		/// <param name="vrpSqlFileName">Nazwa wykonanego skryptu</param>
		/// <param name="vrpConnectionString">Ścieżka połączenia z którym został wykonany skrypt</param>
		private void Frm_MainBaseForm_AfterSqlFileExecutionCustomEvent(string vrpSqlFileName, string vrpConnectionString)
		{
			vrcBasePresenter.AfterSqlFileExecution(vrpSqlFileName, vrpConnectionString);
		}

		/// <summary>
		/// Procedura która jest wywoływana podczas ładowania formy i uruchamia aplikację
		/// </summary>
		/// <param name="sender">Frm_MainBaseForm</param>
		/// <param name="e">EventArgs</param>
		private void Frm_BaseForm_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				// The presenter must exist before Initialize, which calls SetBaseData on it. The
				// Disposed handler also relies on it, so this call has to stay first.
				vrcBasePresenter = CreatePresenter();
				I_Common crlCommon = vrcBasePresenter.GetCommonObject();

				Initialize(crlCommon);
				if (IsDisposed)
					return;
				HideButtons();
				SetFormName();

				// This runs before LoadProgram, so it runs before the connection is opened and
				// before login.
				Initializer.InitializeApplicationBeforeLogin();

				Disposed += Frm_MainBaseForm_Disposed;

				if (LoadProgram())
				{
					// These steps run only after a successful load, with login done and the menu
					// built. AddDefaultPanel needs vrcMenuManager, which is created in CreateMenu.
					PresenterBase.Initialize(crlCommon);

					Initializer.InitializeApplicationAfterLogin();

					PresenterBase.ProgramLoaded();
					AddDefaultPanel();
				}
			}
		}

		/// <summary>
		/// Procedura Disposing Form
		/// </summary>
		/// <param name="sender">Frm_MainBaseForm</param>
		/// <param name="e">EventArgs</param>
		private void Frm_MainBaseForm_Disposed(object sender, EventArgs e)
		{
			PresenterBase.Dispose();
		}

		/// <summary>
		/// Procedura Logout
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void mmiLogout_ItemClick(object sender, ItemClickEventArgs e)
		{
			Logout();
		}

		/// <summary>
		/// Procedura Close
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void mmiClose_ItemClick(object sender, ItemClickEventArgs e)
		{
			CloseProgram();
		}

		/// <summary>
		/// Procedura Settings button Click
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void mmiSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				LoadAdministrationSettings();
			}
			catch (Exception exc)
			{
				Cl_Message.Messages.Error(exc.Message);
			}
		}

		/// <summary>
		/// Procedura Menu Arrangement button Click
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void mmiMenuArrangement_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				MenuArrangement();
			}
			catch (Exception exc)
			{
				Cl_Message.Messages.Error(exc.Message);
			}
		}

		/// <summary>
		/// Procedura About button Click
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void mmiAbout_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				About();
			}
			catch (Exception exc)
			{
				Cl_Message.Messages.Error(exc.Message);
			}
		}

		/// <summary>
		/// Procedura Refresh Button Click
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void tbbRefresh_ItemClick(object sender, ItemClickEventArgs e)
		{
			RefreshPanel();
		}

		/// <summary>
		/// Procedura Export Button Click
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void tbbExport_ItemClick(object sender, ItemClickEventArgs e)
		{
			Export();
		}

		/// <summary>
		/// Procedura SaveAs
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void tbbSave_ItemClick(object sender, ItemClickEventArgs e)
		{
			Save(E_SaveVariant.SaveAs);
		}

		/// <summary>
		/// Procedura Save
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void bbiSave_ItemClick(object sender, ItemClickEventArgs e)
		{
			Save(E_SaveVariant.Save);
		}

		/// <summary>
		/// Procedura SaveAs
		/// </summary>
		/// <param name="sender">BarButtonItem</param>
		/// <param name="e">ItemClickEventArgs</param>
		private void bbiSaveAs_ItemClick(object sender, ItemClickEventArgs e)
		{
			Save(E_SaveVariant.SaveAs);
		}

		/// <summary>
		/// Procedura Settings link Click
		/// </summary>
		/// <param name="sender">NavBarItem</param>
		/// <param name="e">NavBarLinkEventArgs</param>
		private void Settings_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			LoadAdministrationSettings();
		}

		/// <summary>
		/// Procedura Menu Manager link Click
		/// </summary>
		/// <param name="sender">NavBarItem</param>
		/// <param name="e">NavBarLinkEventArgs</param>
		private void MenuManager_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			MenuArrangement();
		}
		
		/// <summary>
		/// Metoda potwierdzająca zamknięcie formy.
		/// </summary>
		/// <param name="e">e</param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			// No question is asked when in database-selection mode or when the close comes from
			// Application.Exit. This keeps CloseProgram and the exit paths in LoadProgram from
			// asking a second time. base.OnFormClosing runs first, so FormClosing subscribers see
			// the event before the question.
			if (!(vrcSelectDatabase ||
				  e.CloseReason == CloseReason.ApplicationExitCall ||
				  Cl_Message.Messages.Question("Czy na pewno chcesz zakończyć pracę programu?")))
			{
				e.Cancel = true;
			}
		}

		#region Triggery

		/// <summary>
		/// Procedura wywoływana po dodaniu elementu do kontenera
		/// </summary>
		/// <param name="sender">Panel</param>
		/// <param name="e">ControlEventArgs</param>
		private void frmMainPanel_ControlAdded(object sender, ControlEventArgs e)
		{
			// Each module the panel manager puts into the panel updates the toolbar buttons and
			// the history buttons.
			CheckAddedControl(e.Control);
			CheckPositionInHistory();
		}

		#endregion Triggery

		private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
		{
			// vrcPanelManager is created only in CreateMenu. If loading failed it stays null, and
			// the click is ignored.
			if (vrcPanelManager != null)
				vrcPanelManager.ShowPrevious();
		}

		private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (vrcPanelManager != null)
				vrcPanelManager.ShowNext();
		}
	}
}

/*
 * Lets the user enter SQL Server connection details, connect, pick a database from a list and
 * approve it, returning DialogResult.OK on success. The form implements I_SelectDatabase, and
 * ClP_SelectDatabase does the connect, load and approve work by reading and writing the view
 * through its properties. On load, the presenter's Load runs first. Then any connection string
 * passed in is parsed to prefill the server, the credentials and a one-item database list. Connect
 * and Approve run inside Cl_Loader callbacks, and each UI change there goes through Invoke when
 * InvokeRequired is true. TopMost is dropped while the work runs and set again afterwards.
 */
#region Using Directives
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using DevExpress.XtraEditors.DXErrorProvider;

using elmeTia.Utilities;
using elmeTia.Utilities.Initializer;
using elmeTia.Utilities.Utilities;

using elmeTia.Controls.Utilities;
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Controls.SelectDatabase.Interface;
using elmeTia.Controls.SelectDatabase.Presenter;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Controls.Loader.Utilities;
#endregion

namespace elmeTia.Controls.SelectDatabase.View
{
    public partial class Frm_SelectDatabase : DevExpress.XtraEditors.XtraForm, I_SelectDatabase
    {
        #region Fields
        /// <summary>
        /// Created in each constructor with this form as its view; every presenter call in the form
        /// goes through it.
        /// </summary>
        private ClP_SelectDatabase vrcPresenter;

        /// <summary>
        /// Passed to the presenter's Approve. Only the second constructor sets it, defaulting to
        /// true; the first constructor leaves it false.
        /// </summary>
        private Boolean vrcExecuteSqlFiles;
        /// <summary>
        /// Passed with vrcExecuteSqlFiles to the presenter's Approve; both constructors leave it
        /// empty unless a folder is given.
        /// </summary>
        private String vrcScriptsFolder;

        /// <summary>
        /// Backing field for Initializer, created on first read.
        /// </summary>
        private Cl_Initializer vrcInitializer;
        
        /// <summary>
        /// Raised only through OnSqlFilesExecution, with a file name and a connection string.
        /// </summary>
        public event SqlFilesExecutionCustomEvent SqlFileExecutionCustomEvent;
        

        #endregion

        #region Properties
        /// <summary>
        /// The getter creates a Cl_Initializer on first use, and the setter ignores null, so a read
        /// never returns null.
        /// </summary>
        public virtual Cl_Initializer Initializer
        {
            get
            {
                if (vrcInitializer == null)
                {
                    vrcInitializer = new Cl_Initializer();
                }

                return vrcInitializer;
            }

            set
            {
                if (value != null)
                {
                    vrcInitializer = value;
                }
            }
        }

        /// <summary>
        /// The constructors replace the designer's type placeholder with a List&lt;ClE_Database&gt;
        /// before any read, so the cast holds after construction.
        /// </summary>
        public List<ClE_Database> DatabasesDataSource
        {
            get { return (List<ClE_Database>)this.bsDatabases.DataSource; }
            set { this.bsDatabases.DataSource = value; }
        }

        public String ConnectionString { get; set; }

        public I_LicenseDetails SelectedLicense { get; set; }

        public Boolean Start { get; set; }

        public Boolean RestartAplication { get; set; }

        public String ServerText
        {
            get { return this.frtxtServer.Text; }
            set { this.frtxtServer.Text = value; }
        }

        public String UserText
        {
            get { return this.frtxtUser.Text; }
            set { this.frtxtUser.Text = value; }
        }

        public String UserPassword
        {
            get { return this.frtxtPassword.Text; }
            set { this.frtxtPassword.Text = value; }
        }

        public Boolean AuthorizationChecked
        {
            get { return this.frbitAuthorization.Checked; }
            set { this.frbitAuthorization.Checked = value; }
        }

        /// <summary>
        /// Exposes the designer's SqlConnection component so the presenter can read or replace it.
        /// </summary>
        public SqlConnection SQLConnection
        {
            get { return this.frmConnection; }
            set { this.frmConnection = value; }
        }

        public Boolean Connected { get; set; }

        /// <summary>
        /// Null when nothing is selected; btnApprove_Click checks SelectedIndex before approving.
        /// </summary>
        public ClE_Database SelectedDatabase
        {
            get { return (ClE_Database)this.lstFirm.SelectedItem; }
        }

        public Int32 ProgramId { get; set; }

        public String ProgramVersion { get; set; }

        public String CustomActionSqlFileName { get; set; }

        /// <summary>
        /// Set only by the constructors.
        /// </summary>
        public IEnumerable<I_LicenseDetails> Licenses { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets no icon, and leaves vrcExecuteSqlFiles false. vrpCommon must not be null, because
        /// its ProgramVersion is read.
        /// </summary>
        public Frm_SelectDatabase(String vrpConnectionString, Boolean vrpStart, Boolean vrpRestartAplication, IEnumerable<I_LicenseDetails> vrpLicenseTypes, I_Common vrpCommon)
        {
            InitializeComponent();

            this.vrcPresenter = new ClP_SelectDatabase(this);

            // Gives the BindingSource a real list, so later counts and casts in
            // DatabasesDataSource work before Load replaces it.
            this.DatabasesDataSource = new List<ClE_Database>();

            this.ConnectionString = vrpConnectionString;
            this.Start = vrpStart;
            this.Licenses = vrpLicenseTypes;

            this.RestartAplication = vrpRestartAplication;

            this.ProgramVersion = vrpCommon.ProgramVersion;

            this.vrcScriptsFolder = string.Empty;
        }

        /// <summary>
        /// Unlike the first constructor, this one takes an icon and decides whether Approve runs
        /// the SQL script files, which it does by default.
        /// </summary>
        public Frm_SelectDatabase(String vrpConnectionString, Boolean vrpStart, Boolean vrpRestartAplication, IEnumerable<I_LicenseDetails> vrpLicenseTypes, Icon vrpIcon, I_Common vrpCommon, Boolean vrpExecuteSqlFiles = true, String vrpScriptsFolder = "")
        {
            InitializeComponent();

            this.vrcPresenter = new ClP_SelectDatabase(this);

            this.DatabasesDataSource = new List<ClE_Database>();

            this.ConnectionString = vrpConnectionString;
            this.Start = vrpStart;
            this.RestartAplication = vrpRestartAplication;
            this.Icon = vrpIcon;

            this.vrcExecuteSqlFiles = vrpExecuteSqlFiles;
            this.vrcScriptsFolder = vrpScriptsFolder;

            this.ProgramVersion = vrpCommon.ProgramVersion;
            this.Licenses = vrpLicenseTypes;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The user and password boxes change only while Windows authentication is unchecked, so
        /// enabling the form never reopens fields that the checkbox has disabled. The database
        /// group and btnApprove are left alone.
        /// </summary>
        private void EnableForm(Boolean vrpEnable)
        {
            this.frtxtServer.Enabled = vrpEnable;
            this.frbitAuthorization.Enabled = vrpEnable;

            if (!this.frbitAuthorization.Checked)
            {
                this.frtxtUser.Enabled = vrpEnable;
                this.frtxtPassword.Enabled = vrpEnable;
            }

            this.btnConnect.Enabled = vrpEnable;
        }

        /// <summary>
        /// Only the server name is checked, and a name of only whitespace counts as empty; an error
        /// message is shown for it.
        /// </summary>
        private Boolean ValidateInput()
        {
            var llIsValid = true;

            if (this.frtxtServer.Text.Trim().Length == 0)
            {
                Cl_Message.Messages.Error("Podaj nazwę serwera.");

                llIsValid = false;
            }

            return llIsValid;
        }

        /// <returns>Zwraca <c>true</c> jeżeli baza była już wczytana, inaczej <c>false</c></returns>
        private Boolean LoadActualDataBase()
        {
            // Splits the connection string on ';' and each part at its first '=', so a value that
            // holds '=' stays whole. Keys are trimmed and lowercased, but values are not, and a
            // later duplicate key overwrites an earlier one. For example, "Data Source=srv;
            // Initial Catalog=Firm1;" gives "data source"→"srv" and "initial catalog"→"Firm1". The
            // empty part after the last ';' is skipped.
            var llDataBaseLoaded = false;

            if (this.ConnectionString != null)
            {
                var lcConnectionStringList = new Dictionary<String, String>();
                var lcDataBaseList = new List<ClE_Database>();
                var lcDataBase = new ClE_Database();

                var lcConnectionString = this.ConnectionString.Split(';');

                foreach (var lcString in lcConnectionString)
                {
                    var lcConnection = lcString.Split(new[] { '=' }, 2);

                    if (lcConnection.Length < 2)
                    {
                        continue;
                    }

                    lcConnectionStringList[lcConnection[0].Trim().ToLower()] = lcConnection[1];
                }

                // "data source" takes precedence over "server", and likewise "initial catalog"
                // over "database".
                if (lcConnectionStringList.ContainsKey("data source"))
                {
                    this.frtxtServer.Text = lcConnectionStringList["data source"];
                }
                else if (lcConnectionStringList.ContainsKey("server"))
                {
                    this.frtxtServer.Text = lcConnectionStringList["server"];
                }

                if (lcConnectionStringList.ContainsKey("initial catalog"))
                {
                    lcDataBase.Name = lcConnectionStringList["initial catalog"];
                    llDataBaseLoaded = true;
                }
                else if (lcConnectionStringList.ContainsKey("database"))
                {
                    lcDataBase.Name = lcConnectionStringList["database"];
                    llDataBaseLoaded = true;
                }

                // One entry is added even when no catalog key exists; its Name then stays unset
                // and the method returns false, so Load does not select it.
                lcDataBaseList.Add(lcDataBase);

                // Replaces whatever list was bound before, including anything the presenter's Load
                // put there.
                this.bsDatabases.DataSource = lcDataBaseList;

                // The value decides, as the connection reads it: True, Yes or SSPI tick the box.
                if (lcConnectionStringList.ContainsKey("integrated security"))
                {
                    // A key that is present with any other value, such as "false", unticks the
                    // box.
                    this.frbitAuthorization.Checked = new[] { "true", "yes", "sspi" }.Contains(lcConnectionStringList["integrated security"].Trim().ToLower());
                }

                if (lcConnectionStringList.ContainsKey("user id"))
                {
                    this.frtxtUser.Text = lcConnectionStringList["user id"];
                }

                if (lcConnectionStringList.ContainsKey("password"))
                {
                    this.frtxtPassword.Text = lcConnectionStringList["password"];
                }
            }

            return llDataBaseLoaded;
        }

        private void Frm_SelectDatabase_Load(object sender, EventArgs e)
        {
            try
            {
                this.vrcPresenter.Load();

                // The order matters. RefreshDatabaseList clears the selection and enables the
                // group for the one parsed entry, so the preselection of index 0 must come after
                // it.
                Boolean llDataBaseLoaded = LoadActualDataBase();

                RefreshDatabaseList();

                if (llDataBaseLoaded)
                {
                    this.lstFirm.SetSelected(0, true);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and the form stays open for a manual connect.
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        /// <summary>
        /// If the presenter's Connect throws, the step that re-enables the form is skipped here.
        /// The catch in btnConnect_Click restores TopMost and the inputs when the exception comes
        /// out of Execute.
        /// </summary>
        private void Connect()
        {
            var lpConnect = new Action(() =>
                                        {
                                            this.TopMost = false;

                                            EnableForm(false);
                                        }
                                    );

            if (this.InvokeRequired)
            {
                this.Invoke(lpConnect);
            }
            else
            {
                lpConnect();
            }

            // Runs outside Invoke, directly on whatever thread the loader uses for its callback.
            this.vrcPresenter.Connect();

            var lpRefreshList = new Action(() =>
                                            {
                                                RefreshDatabaseList();

                                                EnableForm(true);
                                                this.TopMost = true;
                                            }
                                        );

            if (this.InvokeRequired)
            {
                this.Invoke(lpRefreshList);
            }
            else
            {
                lpRefreshList();
            }
        }

        private void SetDefaultSkin()
        {
            // Goes through the Initializer property, which creates the initializer if needed.
            Initializer.SetDefaultSkin();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateInput())
                {
                    // The loader shows the given caption and runs the skin reset and then Connect
                    // inside its callback.
                    Cl_Loader lcLoader = new Cl_Loader(loader =>
                                                            {
                                                                SetDefaultSkin();

                                                                Connect();
                                                            }
                                                        );

                    lcLoader.Execute("Próba połączenia z bazą danych");
                }
            }
            catch (Exception lcException)
            {
                Cl_Message.Messages.Error(lcException.Message);

                this.TopMost = true;

                EnableForm(true);
            }
        }

        private void RefreshDatabaseList()
        {
            // The presenter fills the list in place, which a BindingSource does not notice by itself.
            this.bsDatabases.ResetBindings(false);

            // The group is enabled once the list has items but is never disabled here, so a later
            // empty list leaves it enabled.
            if (this.DatabasesDataSource.Count() > 0)
            {
                this.grpDatabases.Enabled = true;
            }

            // Clears any selection, so the user must pick a database explicitly unless Load
            // reselects one afterwards.
            lstFirm.SelectedIndex = -1;
        }

        /// <summary>
        /// Receives the running loader and hands it to the presenter's Approve together with the
        /// script settings.
        /// </summary>
        private void Approve(Cl_Loader vrpLoader)
        {
            SetDefaultSkin();

            var lpHideParent = new Action(() =>
                                            {
                                                this.TopMost = false;
                                            }
                                        );

            if (this.InvokeRequired)
            {
                this.Invoke(lpHideParent);
            }
            else
            {
                lpHideParent();
            }

            try
            {
                // A true result sets DialogResult to OK, which closes the form when it was shown
                // with ShowDialog. A false result leaves the form open for another choice.
                if (vrcPresenter.Approve(vrpLoader, vrcExecuteSqlFiles, vrcScriptsFolder))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception lpException)
            {
                Cl_Message.Messages.Error(lpException.Message);
            }
            finally
            {
                // Runs in finally, so TopMost is restored whether Approve succeeds, returns false
                // or throws.
                var lpShowParent = new Action(() => this.TopMost = true);

                if (this.InvokeRequired)
                {
                    this.Invoke(lpShowParent);
                }
                else
                {
                    lpShowParent();
                }
            }
        }
        
        private void btnApprove_Click(Object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; the warning then reuses the shared
            // message from Cl_SelectDatabaseUtilities.
            if (lstFirm.SelectedIndex > -1)
            {
                Cl_Loader lcLoader = new Cl_Loader(loader => Approve(loader));

                lcLoader.Execute();
            }
            else
            {
                Cl_Message.Messages.Warning(Cl_SelectDatabaseUtilities.vrsSelectDatabase);
            }
        }

        /// <summary>
        /// The credential boxes are only disabled, so their text is kept and comes back when the
        /// box is unticked.
        /// </summary>
        private void frbitAuthorization_CheckedChanged(Object sender, EventArgs e)
        {
            //Sprawdzam autoryzacje Windowsa
            if (this.frbitAuthorization.Checked)
            {
                this.frtxtPassword.Enabled = false;
                this.frtxtUser.Enabled = false;
            }
            else
            {
                this.frtxtPassword.Enabled = true;
                this.frtxtUser.Enabled = true;
            }
        }

        /// <summary>
        /// Public, so code holding the form can forward a script's file name and connection string
        /// to subscribers. Nothing happens when there are none.
        /// </summary>
        public void OnSqlFilesExecution(String vrpSqlFileName, String vrpConnectionString)
        {
            if (SqlFileExecutionCustomEvent != null)
            {
                this.SqlFileExecutionCustomEvent(vrpSqlFileName, vrpConnectionString);
            }
        }
        #endregion
    }
}

/*
 * A DevExpress user control with two buttons, one to pick a different database and one to load a
 * license file; each click asks for confirmation before acting. Picking a database runs
 * Cl_DatabaseSelection and, on success, records the chosen license, sets Result and restarts the
 * program through Cl_ApplicationMethods. Loading a license builds a Cl_License for the system
 * types detected in the current connection's database and sets Result only when the switch is
 * granted. CommonProperties must be assigned before either button is used, and the host reads
 * Restart and Result afterwards.
 */
using System;
using System.Collections.Generic;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Utilities;
using System.ComponentModel;
using elmeTia.Utilities.Initializer;
using elmeTia.Controls.Utilities;


namespace elmeTia.Controls.SelectDatabase.View
{

    public partial class UC_Connect : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Backing field for Restart, set to true as soon as either action starts, whatever its
        /// outcome.
        /// </summary>
        private bool vrcRestart;
        /// <summary>
        /// Created lazily by the Initializer getter, so it stays null until first read.
        /// </summary>
        private Cl_Initializer vrcInitializer;

        public UC_Connect()
        {
            InitializeComponent();
            vrcRestart = false;
            // Result stays None until an action succeeds, so the host can tell that nothing was
            // chosen.
            Result = E_ConnectResult.None;
            // An empty ScriptsFolder is what SelectDatabase receives unless the host assigns
            // another value.
            ScriptsFolder = string.Empty;            
        }

        private void ChangeDatabase()
        {
            // Both actions need CommonProperties and throw before touching Restart when it is
            // missing.
            if (CommonProperties == null)
            {
                throw new Exception("Należy ustawić właściwosć CommonProperties.");
            }
            
            // Set before the selection runs, so Restart stays true even when the selection returns
            // false or throws.
            vrcRestart = true;

            Cl_DatabaseSelection databaseSelection = new Cl_DatabaseSelection();
            // Reading Initializer here creates a default Cl_Initializer if none was assigned; only
            // a true return records the license and restarts.
            if(databaseSelection.SelectDatabase(true, true, LicenseTypes, CommonProperties, SqlFileExecutionCustomEvent, true, ScriptsFolder, Initializer))
            {
                SelectedLicense = databaseSelection.SelectedLicense;
                Result = E_ConnectResult.DatabaseSelected;
                Cl_ApplicationMethods applicationMethods = new Cl_ApplicationMethods();
                // Result and SelectedLicense are set first, so they already hold their values when
                // the restart is requested.
                applicationMethods.RestartProgram();
            }
        }

        private void LoadLicenseFile()
        {
            if (CommonProperties == null)
            {
                throw new Exception("Należy ustawić właściwosć CommonProperties.");
            }

            vrcRestart = true;
            // Depends on Cl_Connection already holding a connection string and connection, since
            // the database name comes from the live connection.
            var possibleSystems = new Cl_DatabaseLoader(Cl_Connection.ConnectionString).CheckSystemType(Cl_Connection.Connection.Database, LicenseTypes);
            Cl_License license = new Cl_License(CommonProperties, possibleSystems);
            // Only Granted moves Result to LicenseSelected; any other verification result leaves
            // Result unchanged while Restart is already true.
            if (license.SwitchLicenseFile(true, true) == elmeTia.Utilities.License.E_LicenseVerification.Granted)
            {
                Result = E_ConnectResult.LicenseSelected;
            }
        }

        /// <summary>
        /// Zmiana bazy danych.
        /// </summary>
        private void btnChangeDatabase_Click(object sender, EventArgs e)
        {
            if(Cl_Message.Messages.Question("Czy na pewno chcesz zmienić bazę danych?"))
            {
                ChangeDatabase();
            }            
        }

        private void btnLoadLicense_Click(object sender, EventArgs e)
        {
            if(Cl_Message.Messages.Question(elmeTia.Controls.Administration.Utilities.Cl_Utilities.cnsChangeLicenseFileAndRestart))
            {
                LoadLicenseFile();
            }
        }

        /// <summary>
        /// Hidden from the property grid, so it has to be assigned in code before a button is
        /// clicked.
        /// </summary>
        [BrowsableAttribute(false)]
        public I_Common CommonProperties { get; set; }

        /// <summary>
        /// Możliwe typy licencji w kontrolce.
        /// </summary>
        public IEnumerable<I_LicenseDetails> LicenseTypes { get; set; }

        /// <summary>
        /// Czy wymagany jest restart programu aplikacji?
        /// </summary>
        public bool Restart
        {
            get { return vrcRestart; }
            // The host can reset the flag, for example back to false after handling a restart.
            set { vrcRestart = value; }
        }

        /// <summary>
        /// Rezultat połaczenia.
        /// </summary>
        public E_ConnectResult Result
        {
            get;
            // Private setter: only ChangeDatabase and LoadLicenseFile change the result.
            private set;
        }

        /// <summary>
        /// Metoda wykonywania kustomowych skryptów.
        /// </summary>
        public SqlFilesExecutionCustomEvent SqlFileExecutionCustomEvent { get; set; }

        /// <summary>
        /// Folder ze skryptami.
        /// </summary>
        public string ScriptsFolder
        {
            get;
            set;
        }

        /// <summary>
        /// Wybrana licencja.
        /// </summary>
        public I_LicenseDetails SelectedLicense { get; set; }

        // <summary>
        /// Metoda inicjalizujaca aplikację.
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
                // Null is ignored, so the getter never returns null.
                if (value != null)
                {
                    vrcInitializer = value;
                }
            }
        }
    }
}

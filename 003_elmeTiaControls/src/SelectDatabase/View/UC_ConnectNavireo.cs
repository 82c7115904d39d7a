/*
 * A WinForms control that lets the user switch the license file and run the SQL scripts tied to
 * the current license. Assigning CommonProperties, or CustomScriptFolder once CommonProperties is
 * set, calls ShowScriptsGroup, which shows the scripts group only when the scripts folder holds
 * the license's first script. ExecuteScripts does all its work inside a Cl_Loader callback: it
 * reports progress, runs the application-frame scripts when the database version is older, rejects
 * frame scripts via CheckScripts, runs each license script and raises
 * AfterSqlFileExecutionCustomEvent, then saves pending licenses. Exceptions from the loader are
 * passed to Cl_StandardLog. GetLicenseObject is virtual so subclasses supply their own license
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using elmeTia.Controls.Loader.Utilities;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Controls.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.ExceptionHandler;
using elmeTia.Utilities.Initializer;
using elmeTia.Utilities.ProgramRegistration;
using elmeTia.Utilities.Scripts;
using elmeTia.Utilities.Utilities;
using elmeTia.Utilities.License;

namespace elmeTia.Controls.SelectDatabase.View
{
    public partial class UC_ConnectNavireo : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing field for CommonProperties; SaveLicense reads it directly.
        /// </summary>
        protected I_Common vrcCommonProperties;
        /// <summary>
        /// Backing field for CustomScriptFolder, passed to Cl_ScriptsPath to resolve the scripts
        /// folder.
        /// </summary>
        protected string vrcCustomScriptFolder;
        private Cl_Initializer vrcInitializer;

        public UC_ConnectNavireo()
        {
            InitializeComponent();
            Restart = false;
        }

        /// <summary>
        /// Chaining to this() builds the layout first, because the CommonProperties setter then
        /// calls ShowScriptsGroup, which toggles grpScripts.
        /// </summary>
        public UC_ConnectNavireo(I_Common vrpCommon)
            : this()
        {
            CommonProperties = vrpCommon;
        }

        /// <summary>
        /// Override point for the license object; this version pairs CommonProperties with its
        /// CurrentLicense, so both must be non-null.
        /// </summary>
        protected virtual Cl_LicenseBase GetLicenseObject()
        {
            return new Cl_LicenseNavireo(CommonProperties, CommonProperties.CurrentLicense);
        }

        /// <summary>
        /// Wczytuje plik licencji.
        /// </summary>
        private void LoadLicenseFile()
        {
            if (CommonProperties == null)
            {
                throw new Exception("Należy ustawić właściwosć CommonProperties.");
            }

            // Set before the switch, so Restart is true even if the user cancels or the license is
            // refused.
            Restart = true;
            Cl_LicenseBase license = GetLicenseObject();
            if (license.SwitchLicenseFile(false, true) == elmeTia.Utilities.License.E_LicenseVerification.Granted)
            {
                // Passing true makes SaveLicense load the existing registration for the current
                // ProgramId and hand it on, so the record is updated instead of added.
                SaveLicense(true);
                var msg = new Cl_ProgramMessages(CommonProperties);
            }
        }

        private string GetAssemblyDirectory()
        {
            // CodeBase is a URI string; UriBuilder.Path keeps escapes such as %20, which
            // UnescapeDataString turns back into spaces before the folder name is taken from the
            // path.
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(codeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Wykonuje skrypty SQL.
        /// </summary>
        private void ExecuteScripts()
        {
            // The path is resolved before the license check, from CustomScriptFolder and the
            // folder of this assembly.
            var scriptsPath = new Cl_ScriptsPath(CustomScriptFolder).GetPath(GetAssemblyDirectory());
            // Captured by the loader callback. For a license with 3 scripts the range is 0 to 4:
            // the license check brings it to 1, and the scripts bring it to 2, 3 and 4.
            int sqlProgress = 0;
            // Captured by the callback and set inside it, then read at its end to decide whether
            // pending licenses are saved.
            bool vrlSaveLicense = false;

            if (CommonProperties.CurrentLicense == null)
            {
                // Thrown outside the try block, so it reaches the click handler instead of the
                // logger.
                throw new ArgumentException("Przypisz licencję do Commona.");
            }
                        
            var programMsg = new Cl_ProgramMessages(CommonProperties);
            var loader = new Cl_Loader(programMsg, l =>
            {
                l.CreateProgress(0, CommonProperties.CurrentLicense.Scripts.Count() + 1);
                l.ReportProgress(sqlProgress);
                l.SetText("Sprawdzanie licencji.");
                SetDefaultSkin();

                // Zapis lub nadpisanie nowej licencji
                Cl_DatabaseManager manager = new Cl_DatabaseManager();
                // Checked before any script runs, so the decision reflects the database as it was
                // beforehand; it also needs at least one pending license in Cl_LicensesToSave.
                if (!manager.IsTableExists("tb_pre_ProgramRegistration") && elmeTia.Utilities.Utilities.Cl_LicensesToSave.Licenses.Any())
                {
                    vrlSaveLicense = true;
                }

                sqlProgress++;

                // Wykonywanie skryptów SQL
                using (Cl_ScriptsExecuter vrlExecuter = new Cl_ScriptsExecuter(Cl_Connection.ConnectionString, scriptsPath))
                {
                    Cl_AppFrameVersionHelper versionHelper = new Cl_AppFrameVersionHelper(CommonProperties.CurrentLicense.System);
                    // Frame scripts run and the latest version is saved only when the helper
                    // reports an older frame version in the database.
                    if (versionHelper.IsOldAppFrameVersionInDatabase(true))
                    {
                        l.SetText("Wykonywanie plików SQL szkieletu aplikacji");
                        Initializer.ExecuteAppFrameScripts(CommonProperties.CurrentLicense.System);
                        versionHelper.SaveLatestVersionInfo();
                    }

                    // Runs before the loop, so a forbidden name stops execution before any license
                    // script is executed.
                    CheckScripts(CommonProperties.CurrentLicense.Scripts);

                    foreach (var sqlFileName in CommonProperties.CurrentLicense.Scripts)
                    {
                        l.SetText(string.Format("Wykonywanie pliku SQL: {0}", sqlFileName));
                        vrlExecuter.ExecuteFile(sqlFileName);
                        sqlProgress++;

                        if (AfterSqlFileExecutionCustomEvent != null)
                        {
                            // Subscribers get each file name and the connection string right after
                            // that file runs and before progress is reported.
                            AfterSqlFileExecutionCustomEvent(sqlFileName, Cl_Connection.ConnectionString);
                        }

                        l.ReportProgress(sqlProgress);
                    }
                }

                // Zapis licencji
                if (vrlSaveLicense)
                {                    
                    l.SetText("Zapis licencji programu.");
                    // Called without update, so each pending license is passed on with no existing
                    // record.
                    SaveLicense();
                }
            });

            try
            {
                loader.Execute();
            }
            catch (Exception ex)
            {
                // Any exception from loader.Execute is handled by the standard log here and is not
                // rethrown.
                var logger = new Cl_StandardLog(CommonProperties, programMsg);
                logger.HandleException(ex);
            }

        }

        /// <summary>
        /// Weryfikuje przypisane skrypty do licencji.
        /// </summary>
        /// <param name="vrpScriptList"></param>
        private void CheckScripts(IEnumerable<string> vrpScriptList)
        {
            I_ScriptList vrlList = null;
            // Only one system type has a known frame-script list; every other type throws.
            if(CommonProperties.CurrentLicense.System == elmeTia.Utilities.MultiSystem.Utilities.E_SystemType.InsERT)
            {
                vrlList = new Cl_InsERTScriptList();
            }
            else
            {
                throw new ArgumentException("Nieobsługiwany typ licencji");
            }

            foreach(var vrlScript in vrpScriptList)
            {
                // Names are matched exactly against the frame command list, and the first match
                // throws.
                if (vrlList.CommandList().Contains(vrlScript))
                {
                    throw new ArgumentException("Lista skryptów inDodatku nie może zawierać skryptów szkieletowych");
                }
            }
        }

        /// <summary>
        /// Zapisuje licencję.
        /// </summary>
        /// <param name="vrpUpdate">Czy aktualizować wpis w bazie danych?</param>
        private void SaveLicense(bool vrpUpdate = false)
        {
            foreach (ClE_LicenseToSave vrlLicenseToSave in Cl_LicensesToSave.Licenses) 
            {
                Cl_ProgramRegistration vrlProgramRegistration = new Cl_ProgramRegistration();
                elmeTia.Utilities.ProgramRegistration.Entity.ClE_ProgramRegistration vrlProgramToAddOrEdit = null;

                elmeTia.Utilities.ProgramRegistration.Business.ClM_ProgramRegistration vrlManager = vrlProgramRegistration.GetDbManager();

                elmeTia.Utilities.ProgramRegistration.Entity.ClE_ProgramRegistration vrlProgramNew =
                    vrlProgramRegistration.Create(CommonProperties, vrlLicenseToSave.License);

                if (vrpUpdate)
                {
                    // FirstOrDefault yields null when no registration exists for the ProgramId,
                    // which leaves the existing-entry argument empty as in the non-update case.
                    vrlProgramToAddOrEdit = vrlManager.ProgramRegistrationLoad(vrcCommonProperties.CurrentLicense.ProgramId).FirstOrDefault();
                }

                vrlProgramRegistration.VerifyProgramAndCommitToDatabase(vrlManager, vrlProgramToAddOrEdit, vrlProgramNew);
            }

            // Cleared only after every license is committed; an exception in the loop leaves the
            // list intact.
            Cl_LicensesToSave.Licenses.Clear();
        }

        private void SetDefaultSkin()
        {
            // A fresh Cl_Initializer is used here, not the Initializer property.
            Cl_Initializer vrlInitializer = new Cl_Initializer();
            vrlInitializer.SetDefaultSkin();
        }

        private void btnLoadLicense_Click(object sender, EventArgs e)
        {
            if(Cl_Message.Messages.Question("Zmiana licencji będzie wymagała ponownego uruchomienia Navireo. Czy kontynuować?"))
            {
                LoadLicenseFile();
            }
        }

        private void btnExecuteScripts_Click(object sender, EventArgs e)
        {
            if(Cl_Message.Messages.Question("Czy na pewno chcesz wykonać wszystkie skrypty SQL?"))
            {
                ExecuteScripts();
            }
        }

        /// <summary>
        /// Sprawdza czy wyświetlić grupę pobierania skryptów SQL.
        /// </summary>
        public void ShowScriptsGroup()
        {
            var scriptsPath = new Cl_ScriptsPath(CustomScriptFolder).GetPath(GetAssemblyDirectory());
            var vrlList = new Cl_InsERTScriptList().CommandList();

            // Requires CurrentLicense to be set. The group shows only when the folder exists, the
            // license lists scripts, and a file directly in that folder has exactly the name of
            // the first script; subfolders are not searched.
            if(!string.IsNullOrEmpty(scriptsPath) && Directory.Exists(scriptsPath) && CommonProperties.CurrentLicense.Scripts.Any() &&
               Directory.GetFiles(scriptsPath).Any(l => Path.GetFileName(l) == CommonProperties.CurrentLicense.Scripts.First()))
            {
                grpScripts.Visible = true;
            }
            else
            {
                grpScripts.Visible = false;
            }
        }

        [BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public I_Common CommonProperties
        {
            get
            {
                return vrcCommonProperties;
            }
            set
            {
                vrcCommonProperties = value;
                // Assigning null skips the visibility check and leaves grpScripts as it was.
                if (vrcCommonProperties != null)
                {
                    ShowScriptsGroup();
                }
            }
        }

        /// <summary>
        /// Czy wymagany jest restart programu aplikacji?
        /// </summary>
        public bool Restart
        {
            get;
            set;
        }

        /// <summary>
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
                if (value != null)
                {
                    vrcInitializer = value;
                }
            }
        }

        /// <summary>
        /// Metoda wykonywania kustomowych skryptów.
        /// </summary>
        [Browsable(true)]
        [System.ComponentModel.Category("elmeTia")]
        [System.ComponentModel.Description("Event wywoływany po wykonianiu skryptu SQL.")]
        public event SqlFilesExecutionCustomEvent AfterSqlFileExecutionCustomEvent;

        /// <summary>
        /// Folder ze skryptami.
        /// </summary>
        public string CustomScriptFolder
        {
            get
            {
                return vrcCustomScriptFolder;
            }
            set
            {
                vrcCustomScriptFolder = value;
                // Without CommonProperties the check is deferred until that property is assigned.
                if (CommonProperties != null)
                {
                    ShowScriptsGroup();
                }
            }
        }
    }
}

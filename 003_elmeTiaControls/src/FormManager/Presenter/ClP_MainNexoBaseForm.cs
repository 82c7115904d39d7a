/*
 * Opens a program against a nexo database and registers it. When any command-line argument
 * contains the launcher marker, SetBaseData loads the Enova and ProdWork assemblies, connects
 * through their types by reflection and stores the resulting SqlConnection in the static
 * Cl_Connection; otherwise the base class handles it. SetProgramData reads that static connection,
 * so it must run after SetBaseData: it filters licenses by database, builds the nexo license into
 * License and calls RegisterProgram. Registration verifies the license, commits registration data,
 * initializes the application and, for a new registration or a changed license, runs SQL scripts
 * under a progress loader.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.SelectDatabase;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Controls.Loader.Utilities;
using elmeTia.Nexo.NexoAssembly;
using elmeTia.Utilities;
using elmeTia.Utilities.AssemblyLoader;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Utilities;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using elmeTia.Utilities.License;
using elmeTia.Utilities.ProgramRegistration;
using elmeTia.Utilities.ProgramRegistration.Business;
using elmeTia.Utilities.ProgramRegistration.Entity;
using elmeTia.Utilities.Initializer;

namespace elmeTia.Controls.FormManager.Presenter
{
    /// <summary>
    /// Klasa prezetera dla programów z nexo
    /// </summary>
    public abstract class ClP_MainNexoBaseForm : ClP_MainBaseForm
    {
        /// <summary>
        /// Obiekt odpowiedzialny za pobranie połączenia oraz ścieżki do programu nexo
        /// </summary>
        private readonly Cl_NexoAssemblyHelper vrcHelper;

        /// <summary>
        /// Derived classes supply the common object and the license list; GetLicenses is enumerated
        /// several times here and must yield exactly one entry, or GetLicenseObject throws.
        /// </summary>
        public abstract override I_Common GetCommonObject();
        public abstract override IEnumerable<I_LicenseDetails> GetLicenses();

        public ClP_MainNexoBaseForm(I_MainBaseForm vrpView)
            : base(vrpView)
        {
            vrcHelper = new Cl_NexoAssemblyHelper();
        }

        public override bool SetBaseData(I_Common vrpCommon)
        {

            // Without the launcher marker the connection setup is left entirely to
            // base.SetBaseData.
            if (ProgramIsRunByLauncher())
            {
                // The result is true only when the Enova assembly cannot be loaded; when just the
                // ProdWork assembly is missing, false is returned and no connection is stored.
                bool vrlBadLoader = false;
                string vrlEnovaAssemblyPath = vrcHelper.GetAssemblyPath(E_NexoAssembly.Enova);
                string vrlProdWorkAssemblyPath =vrcHelper.GetAssemblyPath(E_NexoAssembly.ProdWork);
                Cl_AssemblyLoader vrlAssemblyLoader = new Cl_AssemblyLoader();

                Assembly vrlEnovaAssembly = vrlAssemblyLoader.GetAssembly(vrlEnovaAssemblyPath);

                if (vrlEnovaAssembly != null)
                {
                    Assembly vrlProdWorkAssembly = vrlAssemblyLoader.GetAssembly(vrlProdWorkAssemblyPath);

                    if (vrlProdWorkAssembly != null)
                    {
                        // Class and enum names come from the helper; Assembly.GetType returns null
                        // for a name the assembly does not contain.
                        var vrlConnectionDataType = vrlEnovaAssembly.GetType(vrcHelper.GetClassName(E_NexoClass.ConnectionData));
                        var vrlApplicationManagerType = vrlEnovaAssembly.GetType(vrcHelper.GetClassName(E_NexoClass.ApplicationManager));
                        var vrlConnectionManagerType = vrlEnovaAssembly.GetType(vrcHelper.GetClassName(E_NexoClass.ConnectionManager));
                        var vrlProductIdEnumType = vrlProdWorkAssembly.GetType(vrcHelper.GetEnumName(E_NexoEnum.ProductId));


                        // The order is required: connection data comes from static Odbierz, Polacz
                        // on a new connection manager turns it into a handle, and PodajPolaczenie
                        // on that handle yields the SQL connection.
                        object vrlConnectionData = GetConnectionData(vrlConnectionDataType);
                        object vrlConnectionManager = Activator.CreateInstance(vrlConnectionManagerType);
                        object vrlHandle = GetHandle(vrlConnectionManagerType, vrlConnectionManager, vrlConnectionData, vrlProductIdEnumType);
                        object vrlSqlConnectionData = GetSqlConnectionData(vrlApplicationManagerType, vrlHandle);

                        // If the result is not a SqlConnection, the as-cast gives null and
                        // InitializeConnection leaves Cl_Connection unchanged.
                        InitializeConnection(vrlSqlConnectionData as SqlConnection);
                    }

                    vrlBadLoader = false;
                }
                else
                {
                    vrlBadLoader = true;
                }

                // The connection type is set to Nexo on every launcher run, including when the
                // Enova assembly failed to load.
                Cl_Connection.ConnectionType = E_ConnectionType.Nexo;

                return vrlBadLoader;
            }
            else
            {
                return base.SetBaseData(vrpCommon);
            }
        }

        public override bool SetProgramData(I_Common vrpCommon, Cl_DatabaseSelection vrpDatabaseSelection,
            SqlFilesExecutionCustomEvent vrpSqlEvent, string vrpScriptsFolder, Cl_Initializer vrpInitializer)
        {
            // Reads the static connection set earlier; license details are checked against the
            // current database name, and only the filtered details reach the license object.
            IEnumerable<I_LicenseDetails> vrlFilteredLicenseDetails = new elmeTia.Controls.SelectDatabase.Utilities.Cl_DatabaseLoader(Cl_Connection.ConnectionString).CheckSystemType(elmeTia.Utilities.Cl_Connection.Connection.Database, GetLicenses());
			License = GetLicenseObject(vrpCommon, vrlFilteredLicenseDetails);
            // The result is RegisterProgram's, which is false when registration is not allowed.
            return RegisterProgram(vrpCommon, GetLicenses().FirstOrDefault(), License, vrpScriptsFolder, vrpInitializer);
        }        

        protected override Cl_LicenseBase GetLicenseObject(I_Common vrpCommon, IEnumerable<I_LicenseDetails> vrpLicenseDetails)
        {
            // Quantity is checked first, then SetLicense ensures CurrentLicense exists so its
            // ProgramId can be used for the registration lookup.
            CheckLicensesQuantity();
            SetLicense(vrpCommon);
            // FirstOrDefault gives null when the program has no stored registration, and that null
            // is passed to the license object.
            ClE_ProgramRegistration vrlProgramRegistrationData = new ClM_ProgramRegistration().ProgramRegistrationLoad(vrpCommon.CurrentLicense.ProgramId).FirstOrDefault();
            // If filtering removed every detail, null is passed as the license details.
            return new Cl_LicenseNexo(vrpCommon, vrpLicenseDetails.FirstOrDefault(), vrlProgramRegistrationData);
		}

		private void InitializeConnection(SqlConnection vrpSqlConnection)
        {
            // A null connection is ignored and the previous static connection stays in place.
            if (vrpSqlConnection != null)
            {
                elmeTia.Utilities.Cl_Connection.Connection = vrpSqlConnection;
                elmeTia.Utilities.Cl_Connection.ConnectionString = elmeTia.Utilities.Cl_Connection.Connection.ConnectionString;
                elmeTia.Utilities.Cl_Connection.ConnectionType = elmeTia.Utilities.Cl_Connection.ConnectionType;
            }
        }

        private void CheckLicensesQuantity()
        {
            // Exactly one license is accepted: zero or two both throw.
            if (GetLicenses().Count() != 1)
            {
                throw new ArgumentException("Podano nieprawidłową ilość licencji");
            }
        }


        /// <summary>
        /// If the database holds an older application-frame version, framework scripts run and the
        /// latest version is recorded first; the pre-login initialization runs in either case.
        /// </summary>
        private void InitializeApplication(I_Common vrpCommon, Cl_Initializer vrpInitializer)
        {
            Cl_AppFrameVersionHelper vrlAppFrameVersionHelper = new Cl_AppFrameVersionHelper(E_SystemType.Navireo);
			if (vrlAppFrameVersionHelper.IsOldAppFrameVersionInDatabase(false))
			{
                vrpInitializer.ExecuteAppFrameScripts(E_SystemType.Framework);
                vrlAppFrameVersionHelper.SaveLatestVersionInfo();
            }
            vrpInitializer.InitializeApplicationBeforeLogin();
        }

        private bool RegisterProgram(I_Common vrpCommon, I_LicenseDetails vrpLicense, Cl_LicenseBase vrpProgramLicense, string vrpScriptsFolder, Cl_Initializer vrpInitializer)
        {
            // Stays false when CanRegister refuses; nothing is then committed, initialized or
            // executed.
            bool vrlResult = false;
            Cl_ProgramRegistration vrlProgramRegistration = new Cl_ProgramRegistration();
            bool vrlCanRegister = vrlProgramRegistration.CanRegister();
            var vrlRegistrationData = vrlProgramRegistration.Create(vrpCommon);

            ClM_ProgramRegistration vrlBusiness = new ClM_ProgramRegistration();

            // SingleOrDefault gives null when no registration exists and throws when more than one
            // exists for the program id.
            var vrlExistingRegistrationData = vrlBusiness.ProgramRegistrationLoad(vrlRegistrationData.ProgramId).SingleOrDefault();
            // The license is verified before the CanRegister check, so an invalid license throws
            // even when registration would be refused.
            vrlRegistrationData.License = CheckLicense(vrlExistingRegistrationData, vrpCommon, vrpProgramLicense);

            if (vrlCanRegister)
            {
                vrlProgramRegistration.VerifyProgramAndCommitToDatabase(vrlBusiness, vrlExistingRegistrationData, vrlRegistrationData);
                InitializeApplication(vrpCommon, vrpInitializer);
                // Scripts run only on first registration or when the stored encrypted license
                // differs from the new one; a restart with the same license string skips them.
                if (vrlExistingRegistrationData == null || !string.Equals(vrlExistingRegistrationData.License, vrlRegistrationData.License))
                {
                    // Inside the loader the license's own scripts run from the default scripts
                    // folder, then the custom scripts from the given folder.
                    Cl_Loader vrlLoader = new Cl_Loader((vrpLoader) =>
                        {                            
                            ExecuteSqlFiles(vrpLoader, elmeTia.Utilities.Cl_Connection.ConnectionString, vrpCommon.CurrentLicense.Scripts, "");

                            GetCustomSqlFiles(vrpLoader, elmeTia.Utilities.Cl_Connection.ConnectionString, vrpCommon, vrpScriptsFolder);    
                        });
                    vrlLoader.Execute();
                }
                vrlResult = true;
            }

            return vrlResult;
        }

        private string CheckLicense(ClE_ProgramRegistration vrpExistingRegistrationData, I_Common vrpCommon, Cl_LicenseBase vrpLicense)
        {
            // Any status other than VerificationPassed throws; the returned encrypted string is
            // what RegisterProgram stores and compares.
            if (vrpLicense.Verification() != E_LicenseVerificationStatus.VerificationPassed)
            {
                throw new ArgumentException("Nie udało się załadować poprawnej licencji.");
            }
            return ((vrpLicense as Cl_LicenseNavireo).EncryptedLicense);
        }

        private bool ProgramIsRunByLauncher()
        {
            // Every argument is matched by substring, including the executable path that
            // GetCommandLineArgs returns first.
            foreach (var item in Environment.GetCommandLineArgs())
            {
                if (item.Contains("UruchomionePrzezInsLauncher"))
                {
                    return true;
                }
            }
            return false;
        }
        
        private void SetLicense(I_Common vrpCommon)
        {
            // An existing current license is kept; only a missing one is replaced by the first
            // from GetLicenses.
            if (vrpCommon.CurrentLicense == null)
            {
                vrpCommon.SetLicense(GetLicenses().FirstOrDefault());
            }
        }

        private object GetHandle(Type vrpConnectionManagerType, object vrpConnectionManager, object vrpConnectionData, Type vrpProductIdEnumType)
        {
            // GetMethod by name alone throws AmbiguousMatchException if Polacz has overloads.
            MethodInfo vrlConnect = vrpConnectionManagerType.GetMethod("Polacz");
            List<object> vrlConnectParameters = SetConnectParameters(vrpConnectionData, vrpProductIdEnumType, vrlConnect);
            return vrlConnect.Invoke(vrpConnectionManager, vrlConnectParameters.ToArray());
        }

        private List<object> SetConnectParameters(object vrpConnectionData, Type vrpProductIdEnumType, MethodInfo vrpConnect)
        {
            // Arguments are filled by position: connection data, the Subiekt product id, then null
            // for each remaining parameter; a four-parameter Polacz gets [data, Subiekt, null,
            // null].
            List<object> vrlConnectParameters = new List<object>();
            vrlConnectParameters.Add(vrpConnectionData);
            vrlConnectParameters.Add(GetEnumValue(vrpProductIdEnumType, "Subiekt"));
            for (int i = 2; i < vrpConnect.GetParameters().Count(); i++)
            {
                vrlConnectParameters.Add(null);
            }
            return vrlConnectParameters;
        }

        private object GetConnectionData(Type vrpConnectionDataType)
        {
            // Odbierz is invoked as a static method with no arguments.
            MethodInfo vrlConnectionDataTypeReceived = vrpConnectionDataType.GetMethod("Odbierz");
            return vrlConnectionDataTypeReceived.Invoke(null, null);
        }

        private object GetSqlConnectionData(Type vrpHandleType, object vrpHandle)
        {
            // PodajPolaczenie is looked up on the application manager type and invoked on the
            // handle instance.
            MethodInfo vrlGetConnection = vrpHandleType.GetMethod("PodajPolaczenie");
            return vrlGetConnection.Invoke(vrpHandle, null);

        }

        private object GetEnumValue(Type vrpEnumType, string vrpEnumValue)
        {
            // Enum.Parse throws ArgumentException when the name is not defined in the enum.
            if (vrpEnumType.IsEnum)
            {
                return Enum.Parse(vrpEnumType, vrpEnumValue);
            }
            else
            {
                throw new ArgumentException("Podany typ nie jest typem wyliczeniowym");
            }
        }

        private void GetCustomSqlFiles(Cl_Loader vrpLoader, string vrpConnectionString, I_Common vrpCommon, string vrpScriptsFolder = "")
        {
            List<string> vrlList = elmeTia.Controls.SelectDatabase.Business.ClM_DatabaseSelection.GetCustomSqlList(vrpConnectionString, vrpCommon.CurrentLicense.ProgramId);
            
            List<string> vrlNewList = new List<string>();

            // Keeps first-seen order while dropping blank names, names already in the license's
            // scripts and duplicates; ["a", " ", "b", "a"] with license scripts ["b"] gives ["a"].
            foreach (string item in vrlList)
            {
                if (item.Trim().Length > 0 && !vrpCommon.CurrentLicense.Scripts.Contains(item) && !vrlNewList.Contains(item))
                {
                    vrlNewList.Add(item);
                }
            }
            ExecuteSqlFiles(vrpLoader, vrpConnectionString, vrlNewList, vrpScriptsFolder);
        }

        private void ExecuteSqlFiles(Cl_Loader vrpLoader, string vrpConnectionString, IEnumerable<string> vrpSqlFileList, string vrpScriptsFolder = "")
        {
            // An empty list returns without creating any progress.
            if (vrpSqlFileList.Count() > 0)
            {
                string vrlPath = new Cl_ScriptsPath(vrpScriptsFolder).GetPath();
                int vrlCount = 0;               
                // Progress spans 0 to the file count and is reported after each file; three files
                // report 0, 1, 2, 3.
                vrpLoader.CreateProgress(0, vrpSqlFileList.Count());
                vrpLoader.ReportProgress(0);
                // The executer is disposed even when a file fails; the exception stops the
                // remaining files and leaves the loader action.
                using (Cl_ScriptsExecuter vrlExecuter = new Cl_ScriptsExecuter(vrpConnectionString, vrlPath))
                {
                    foreach (string sqlFile in vrpSqlFileList)
                    {
                        vrpLoader.SetText(string.Format("Wykonywanie pliku SQL: {0}", sqlFile));
                        vrlExecuter.ExecuteFile(sqlFile);
                        vrlCount++;
                        vrpLoader.ReportProgress(vrlCount);
                    }  
                } 
            }
        }


    }
}

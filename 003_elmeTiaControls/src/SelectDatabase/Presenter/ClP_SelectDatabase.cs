/*
 * Drives the database selection view. It fills the server, login and database fields either from
 * the Subiekt XML settings or from a saved connection string, then connects to master to list the
 * databases the licenses allow. On approval it builds a connection string for the chosen database,
 * runs its SQL scripts and saves the string to the configuration. All state lives in the view
 * passed to the constructor, and Approve only acts while that view reports Connected, so Connect
 * has to succeed first. Progress and status text go through the Cl_Loader handed to Approve.
 */
using elmeTia.Controls.Loader.Utilities;
using static elmeTia.Controls.Utilities.Cl_Log;
using elmeTia.Utilities;
using elmeTia.Utilities.Configuration;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using elmeTia.Controls.SelectDatabase.Interface;
using elmeTia.Controls.SelectDatabase.Utilities;
using static elmeTia.Controls.Utilities.Cl_Message;
using System.Text;

namespace elmeTia.Controls.SelectDatabase.Presenter
{
    internal class ClP_SelectDatabase
    {
        private readonly I_SelectDatabase vrcView;

        public ClP_SelectDatabase(I_SelectDatabase vrpView)
        {
            this.vrcView = vrpView;
        }

        /// <summary>
        /// In start mode the fields come from the Subiekt XML file, and only if a SUBIEKT license
        /// is present and that file exists; otherwise the saved connection string is parsed.
        /// </summary>
        internal void Load()
        {
            if (vrcView.Start)
            {
                if (vrcView.Licenses.Any(l => l.System == E_SystemType.SUBIEKT))
                {
                    XmlTextReader vrlXtrReader;
                    String vrlXMLPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Cl_SelectDatabaseUtilities.vrsSubiektXMLFile;
                    FileInfo vrlInfo = new FileInfo(vrlXMLPath);

                    if (vrlInfo.Exists)
                    { vrlXtrReader = new XmlTextReader(vrlInfo.FullName); }
                    else { return; }
                    // With no resolver the reader does not fetch external resources that the
                    // document refers to.
                    vrlXtrReader.XmlResolver = null;

                    while (vrlXtrReader.Read())
                    {
                        if (vrlXtrReader.Name == "sql_server")
                        {
                            // The first Read moves onto the element's text node, whose Value is
                            // the server name. The second Read steps onto the closing tag, which
                            // has the same Name, so the loop's own Read moves past it instead of
                            // this branch running again.
                            vrlXtrReader.Read();
                            vrcView.ServerText = vrlXtrReader.Value;
                            vrlXtrReader.Read();
                        }

                        else if (vrlXtrReader.Name == "auth_mode")
                        {
                            vrlXtrReader.Read();
                            // Any value other than Windows leaves AuthorizationChecked as it was.
                            if (vrlXtrReader.Value == "Windows")
                            {
                                vrcView.AuthorizationChecked = true;
                            }
                            vrlXtrReader.Read();
                        }
                    }
                    vrlXtrReader.Close();
                }
            }
            else
            {
                String[] vrlConfig = vrcView.ConnectionString.Split(';');

				Boolean vrlWindowsMode = false;
				// Windows mode is detected from the exact text Integrated Security=True, and in
				// that mode any User ID segment is ignored.
				if (vrcView.ConnectionString.Contains("Integrated Security=True"))
				{
					vrcView.AuthorizationChecked = true;
					vrlWindowsMode = true;
				}

                foreach (String vrlCfg in vrlConfig)
                {
                    if (vrlCfg.Contains("Data Source="))
                    {
                        // Index 1 takes the text between the first and second '=', so "Data
                        // Source=srv\SQL" gives "srv\SQL".
                        vrcView.ServerText = vrlCfg.Split('=')[1];
                    }

					else if (vrlCfg.Contains("Initial Catalog="))
					{
						// The saved catalog becomes a list entry with a name but no license, so
						// the previous choice shows before any Connect.
						vrcView.DatabasesDataSource.Add(new Entity.ClE_Database { Name = vrlCfg.Split('=')[1] });
					}

					if (!vrlWindowsMode)
					{
						if (vrlCfg.Contains("User ID="))
						{
							vrcView.UserText = vrlCfg.Split('=')[1];
						}
					}
                }
            }
        }

        /// <summary>
        /// Builds a login to the master database from the view fields. For example, server srv with
        /// Windows login gives Data Source=srv;Initial Catalog=master;Integrated
        /// Security=True;MultipleActiveResultSets=True;Connection Timeout=10. It then clears the
        /// list and marks the view disconnected, so ConnectToDatabase starts from an empty, failed
        /// state.
        /// </summary>
        internal void Connect()
        {
			StringBuilder vrlConnectBuilder = new StringBuilder();
			vrlConnectBuilder.Append("Data Source=");
			vrlConnectBuilder.Append(vrcView.ServerText);
            vrlConnectBuilder.Append(";Initial Catalog=master");
			if (vrcView.AuthorizationChecked)
			{
				vrlConnectBuilder.Append(";Integrated Security=True");
			}
			else
			{
				vrlConnectBuilder.Append(";Persist Security Info=True;User ID=");
				vrlConnectBuilder.Append(vrcView.UserText);
				vrlConnectBuilder.Append(";Password=");
				vrlConnectBuilder.Append(vrcView.UserPassword);
			}
			vrlConnectBuilder.Append(";MultipleActiveResultSets=True");
            vrlConnectBuilder.Append(";Connection Timeout=10");

			vrcView.DatabasesDataSource.Clear();
            vrcView.SQLConnection.ConnectionString = vrlConnectBuilder.ToString();
            vrcView.Connected = false;

            ConnectToDatabase();
        }

        /// <summary>
        /// Lists the databases the licenses allow through Cl_DatabaseLoader and appends them to the
        /// view. Connected turns true only if that call returns without an SqlException; other
        /// exceptions propagate after the finally block closes the view's connection.
        /// </summary>
        internal void ConnectToDatabase()
        {
            try
            {
                Cl_DatabaseLoader vrlDatabaseLoader = new Cl_DatabaseLoader(vrcView.SQLConnection.ConnectionString);
                vrcView.DatabasesDataSource.AddRange(vrlDatabaseLoader.GetDatabases(vrcView.Licenses));
                vrcView.Connected = true;
            }
            catch (SqlException)
            {
                // A server that cannot be reached leaves Connected false, so the warning below shows.
            }
            finally
            {
                if (vrcView.SQLConnection.State == ConnectionState.Open)
                {
                    vrcView.SQLConnection.Close();
                }
            }

            // Connect sets Connected to false beforehand, so a failed listing reaches this
            // warning; calling this method on its own keeps whatever Connected held before.
            if (!vrcView.Connected)
            {
                Messages.Warning(Cl_SelectDatabaseUtilities.vrsConnectionFailedWarning);
            }
        }

        /// <summary>
        /// Returns false only when no connection was made; exceptions from script execution or from
        /// saving the configuration propagate to the caller. SelectedDatabase must carry a
        /// LicenseType, such as the database managers set.
        /// </summary>
        internal bool Approve(Cl_Loader vrpLoader, bool vrpExecuteSqlFiles = true, String vrpScriptsFolder = "")
        {
            bool vrlSuccess = true;
            if (vrcView.Connected)
            {
                // ProgramId is stored before any script runs because GetCustomSqlFiles reads it
                // from the view to ask for this program's extra scripts.
                vrcView.ProgramId = vrcView.SelectedDatabase.LicenseType.ProgramId;
                vrcView.SelectedLicense = vrcView.SelectedDatabase.LicenseType;

				StringBuilder vrlConnectBuilder = new StringBuilder();
				vrlConnectBuilder.Append("Data Source=");
				vrlConnectBuilder.Append(vrcView.ServerText);
				vrlConnectBuilder.Append(";Initial Catalog=");
				vrlConnectBuilder.Append(vrcView.SelectedDatabase.Name);
				if (vrcView.AuthorizationChecked)
				{
					vrlConnectBuilder.Append(";Integrated Security=True");
				}
				else
				{
					vrlConnectBuilder.Append(";Persist Security Info=True;User ID=");
					vrlConnectBuilder.Append(vrcView.UserText);
					vrlConnectBuilder.Append(";Password=");
					vrlConnectBuilder.Append(vrcView.UserPassword);
				}
				vrlConnectBuilder.Append(";MultipleActiveResultSets=True");
				vrlConnectBuilder.Append(";Connect Timeout=10");

				// The connection string built here points at the chosen database instead of
				// master, and this same string is passed to the script runs and saved to the
				// configuration.
				Cl_Connection.ConnectionString = vrlConnectBuilder.ToString();

                vrpLoader.ReportProgress(0);
                vrpLoader.SetText("Sprawdzanie plików SQL do wykonania");

                if (vrpExecuteSqlFiles == true)
                {
                    //sprawdź czy jest wersja szkieletu w bazie przed wykonaniam aktualizacji i zapisz
                    Cl_AppFrameVersionHelper vrlAppFVHelper = new Cl_AppFrameVersionHelper(vrcView.SelectedDatabase.LicenseType.System);
                    // Application frame scripts run only when the database holds an older frame
                    // version, and the latest version info is saved only after those scripts
                    // return.
                    if (vrlAppFVHelper.IsOldAppFrameVersionInDatabase(true))
                    {
                        vrpLoader.SetText("Wykonywanie plików SQL szkieletu aplikacji");
                        vrcView.Initializer.ExecuteAppFrameScripts(vrcView.SelectedDatabase.LicenseType.System, null);
                        vrlAppFVHelper.SaveLatestVersionInfo();
                    }
                    // License scripts run before the custom list, and GetCustomSqlFiles drops any
                    // custom name already among the license scripts, so no file runs twice in one
                    // approval.
                    ExecuteSqlFiles(vrpLoader, vrlConnectBuilder.ToString(), vrcView.SelectedDatabase.LicenseType.Scripts, vrpScriptsFolder);
                    GetCustomSqlFiles(vrpLoader,vrlConnectBuilder.ToString(), vrpScriptsFolder);
                }

                vrpLoader.ReportProgress(1);
                vrpLoader.SetText("Zapis pliku konfiguracyjnego");

                //Save Config File
                Cl_Config vrlConfig = new Cl_Config(vrlConnectBuilder.ToString(), vrcView.ProgramVersion);
                vrlConfig.SaveConfig();

                vrpLoader.SetText("Finalizacja operacji");
                Messages.Message(Cl_SelectDatabaseUtilities.vrsSettingsSaved);
            }
            else { Messages.Warning(Cl_SelectDatabaseUtilities.vrsConnectToServer); vrlSuccess = false; }
            return vrlSuccess;
        }

        /// <summary>
        /// Filters the stored procedure's list before running it: blank names, names already among
        /// the license scripts, and repeats are dropped, while order is kept. For example, a,
        /// blank, b, a with b among the license scripts leaves only a.
        /// </summary>
        private void GetCustomSqlFiles(Cl_Loader vrpLoader, string vrpConnectionString, String vrpScriptsFolder = "")
        {
            List<string> vrlList = elmeTia.Controls.SelectDatabase.Business.ClM_DatabaseSelection.GetCustomSqlList(vrpConnectionString, vrcView.ProgramId);
            List<string> vrlSafeList = new List<string>();

            foreach (string vrlSql in vrlList)
            {
				if (vrlSql.Trim().Length > 0 && !vrcView.SelectedDatabase.LicenseType.Scripts.Contains(vrlSql) && !vrlSafeList.Contains(vrlSql))
                {
                    vrlSafeList.Add(vrlSql);
                }
            }

            ExecuteSqlFiles(vrpLoader, vrpConnectionString, vrlSafeList, vrpScriptsFolder);
        }

        private void ExecuteSqlFiles(Cl_Loader vrpLoader, string vrpConnectionString, IEnumerable<string> vrpSqlFileList, String vrpScriptsFolder = "")
        {
            // An empty list returns at once without touching the progress bar.
            if (vrpSqlFileList.Count() > 0)
            {
                try
                {
                    //pokaż progresbar, ustaw parametry
                    Cl_ScriptsPath vrlScriptsPath = new Cl_ScriptsPath(vrpScriptsFolder);
                    string vrlPath = vrlScriptsPath.GetPath();
                    int vrlStep = 0;
                    // The range runs from 0 to the file count and each finished file reports its
                    // step, so three files report 0, 1, 2 and 3. A failing file stops the loop,
                    // and its exception leaves the method after the executor is disposed and the
                    // view's connection is closed.
                    vrpLoader.CreateProgress(0, vrpSqlFileList.Count());
                    vrpLoader.ReportProgress(0);
                    using (Cl_ScriptsExecuter vrlScriptsExecutor = new Cl_ScriptsExecuter(vrpConnectionString, vrlPath))
                    {
                        foreach (string vrlSqlFile in vrpSqlFileList)
                        {
                            vrpLoader.SetText(String.Format("Wykonywanie pliku SQL: {0}", vrlSqlFile));
                            vrlScriptsExecutor.ExecuteFile(vrlSqlFile);
                            vrlStep++;
                            // The view is told about each file only after it has executed,
                            // together with the connection string it ran against.
                            vrcView.OnSqlFilesExecution(vrlSqlFile, vrpConnectionString);
                            vrpLoader.ReportProgress(vrlStep);
                        }
                    }
                }
                finally
                {
                    if (vrcView.SQLConnection.State == ConnectionState.Open)
                    {
                        vrcView.SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the chosen file path, or an empty string when the dialog is cancelled.
        /// </summary>
        private String SelectSubiektFile()
        {
            String vrlFilenameResult = String.Empty;
            OpenFileDialog vrlOfd = new OpenFileDialog();
            vrlOfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Cl_SelectDatabaseUtilities.vrsSubiektXMLFile;
            vrlOfd.Filter = Cl_SelectDatabaseUtilities.vrsOpenFileFilter;
            vrlOfd.Title = Cl_SelectDatabaseUtilities.vrsOpenFileTitle;
            vrlOfd.RestoreDirectory = true;
            vrlOfd.Multiselect = false;

            if (vrlOfd.ShowDialog() == DialogResult.OK)
            {
                vrlFilenameResult = vrlOfd.FileName;
            }

            return vrlFilenameResult;
        }
    }
}

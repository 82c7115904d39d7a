using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using elmeTia.Controls.Administration.View;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Controls.SelectDatabase.View;
using elmeTia.Utilities;
using elmeTia.Utilities.Initializer;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.SelectDatabase
{
    /// <summary>
    /// Otwiera okno wyboru bazy danych ("Wybór firmy") i okno ustawień programu.
    /// </summary>
    public class Cl_DatabaseSelection
    {
        /// <summary>
        /// Ikona okien wyboru bazy danych i ustawień.
        /// </summary>
        public static Icon ProgramIcon { get; set; }

        /// <summary>
        /// Licencja wybranej bazy danych (po udanym wyborze).
        /// </summary>
        public I_LicenseDetails SelectedLicense { get; private set; }

        /// <summary>
        /// Okno wyboru bazy danych, wypełnione zapisanym połączeniem (Cl_Connection.ConnectionString).
        /// Zwraca true, gdy użytkownik zatwierdził bazę danych.
        /// </summary>
        public bool SelectDatabase(bool vrpStart, bool vrpRestartApplication, IEnumerable<I_LicenseDetails> vrpLicenses, I_Common vrpCommon,
            SqlFilesExecutionCustomEvent vrpSqlFilesExecution, bool vrpExecuteSqlFiles, string vrpScriptsFolder, Cl_Initializer vrpInitializer)
        {
            using (Frm_SelectDatabase vrlForm = new Frm_SelectDatabase(Cl_Connection.ConnectionString, vrpStart, vrpRestartApplication,
                vrpLicenses, ProgramIcon, vrpCommon, vrpExecuteSqlFiles, vrpScriptsFolder))
            {
                vrlForm.Initializer = vrpInitializer;
                vrlForm.SqlFileExecutionCustomEvent += vrpSqlFilesExecution;

                if (vrlForm.ShowDialog() == DialogResult.OK)
                {
                    SelectedLicense = vrlForm.SelectedLicense;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Okno ustawień programu z zakładką administracji (zmiana bazy danych, plik licencji, skrypty).
        /// </summary>
        public void SelectDatabaseOrLicense(IEnumerable<I_LicenseDetails> vrpLicenses, I_Common vrpCommon,
            SqlFilesExecutionCustomEvent vrpSqlFilesExecution, string vrpScriptsFolder, Cl_Initializer vrpInitializer)
        {
            using (Frm_BaseAdministration vrlForm = new Frm_BaseAdministration(vrpCommon, vrpLicenses, vrpSqlFilesExecution))
            {
                vrlForm.Icon = ProgramIcon;
                vrlForm.SetInitializer(vrpInitializer);
                vrlForm.SetCustomFolder(vrpScriptsFolder);
                vrlForm.SetSqlFilesExecutionCustomEvent(vrpSqlFilesExecution);
                vrlForm.ShowDialog();
            }
        }
    }
}

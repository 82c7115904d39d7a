using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.SelectDatabase;
using elmeTia.Controls.SelectDatabase.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Configuration;
using elmeTia.Utilities.Initializer;
using elmeTia.Utilities.License;
using elmeTia.Utilities.ProgramRegistration;
using elmeTia.Utilities.ProgramRegistration.Business;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.FormManager.Presenter
{
    /// <summary>
    /// Prezenter głównej formy programu (Frm_MainBaseForm). Program dziedziczy z niego i podaje swój
    /// obiekt I_Common oraz swoje licencje.
    /// </summary>
    public abstract class ClP_MainBaseForm : IDisposable
    {
        private const string cnsLicenseError = "Nie udało się załadować poprawnej licencji.";

        protected readonly I_MainBaseForm vrcView;

        public ClP_MainBaseForm(I_MainBaseForm vrpView)
        {
            vrcView = vrpView;
        }

        /// <summary>
        /// Licencja programu, ustawiana w SetProgramData.
        /// </summary>
        public Cl_LicenseBase License { get; protected set; }

        /// <summary>
        /// Obiekt z parametrami programu zdefiniowany przez użytkownika.
        /// </summary>
        public abstract I_Common GetCommonObject();

        /// <summary>
        /// Licencje, na których może działać program.
        /// </summary>
        public abstract IEnumerable<I_LicenseDetails> GetLicenses();

        /// <summary>
        /// Wczytuje zapisane połączenie z bazą danych. Zwraca true (wybór bazy danych), gdy program
        /// nie ma zapisanej konfiguracji albo zapisała ją inna wersja programu, której skrypty nie
        /// zostały jeszcze wykonane.
        /// </summary>
        public virtual bool SetBaseData(I_Common vrpCommon)
        {
            Cl_Config vrlConfig = new Cl_Config();

            if (!vrlConfig.LoadConfig() || string.IsNullOrEmpty(vrlConfig.ConnectionString) ||
                vrlConfig.ProgramVersion != vrpCommon.ProgramVersion)
            {
                return true;
            }

            Cl_Connection.ConnectionString = vrlConfig.ConnectionString;

            return false;
        }

        /// <summary>
        /// Po połączeniu z bazą danych: licencja programu dla systemu tej bazy (bez poprawnej licencji
        /// wyjątek) i rejestracja programu w bazie danych.
        /// </summary>
        public virtual bool SetProgramData(I_Common vrpCommon, Cl_DatabaseSelection vrpDatabaseSelection,
            SqlFilesExecutionCustomEvent vrpSqlEvent, string vrpScriptsFolder, Cl_Initializer vrpInitializer)
        {
            IEnumerable<I_LicenseDetails> vrlLicenseDetails = new Cl_DatabaseLoader(Cl_Connection.ConnectionString)
                .CheckSystemType(Cl_Connection.Connection.Database, GetLicenses()).ToList();

            if (vrpCommon.CurrentLicense == null)
            {
                vrpCommon.SetLicense(vrlLicenseDetails.FirstOrDefault());
            }

            License = GetLicenseObject(vrpCommon, vrlLicenseDetails);

            if (vrpCommon.CurrentLicense == null || License.Verification() != E_LicenseVerificationStatus.VerificationPassed)
            {
                throw new ArgumentException(cnsLicenseError);
            }

            Cl_ProgramRegistration vrlProgramRegistration = new Cl_ProgramRegistration();

            if (vrlProgramRegistration.CanRegister())
            {
                ClM_ProgramRegistration vrlBusiness = vrlProgramRegistration.GetDbManager();

                vrlProgramRegistration.VerifyProgramAndCommitToDatabase(vrlBusiness,
                    vrlBusiness.ProgramRegistrationLoad(vrpCommon.CurrentLicense.ProgramId).SingleOrDefault(),
                    vrlProgramRegistration.Create(vrpCommon));
            }

            return true;
        }

        /// <summary>
        /// Licencja z pliku licencji w folderze programu.
        /// </summary>
        protected virtual Cl_LicenseBase GetLicenseObject(I_Common vrpCommon, IEnumerable<I_LicenseDetails> vrpLicenseDetails)
        {
            return new Cl_License(vrpCommon, vrpLicenseDetails);
        }

        /// <summary>
        /// Ustawienia programu; program może pokazać własne okno ustawień.
        /// </summary>
        public virtual void ShowAdministration()
        {
            vrcView.ShowAdministration();
        }

        /// <summary>
        /// Wywoływana po wykonaniu każdego skryptu SQL.
        /// </summary>
        public virtual void AfterSqlFileExecution(string vrpSqlFileName, string vrpConnectionString)
        {
        }

        /// <summary>
        /// Wywoływana po zalogowaniu i zbudowaniu menu.
        /// </summary>
        public virtual void Initialize(I_Common vrpCommon)
        {
        }

        /// <summary>
        /// Wywoływana po załadowaniu programu, przed otwarciem modułu domyślnego.
        /// </summary>
        public virtual void ProgramLoaded()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}

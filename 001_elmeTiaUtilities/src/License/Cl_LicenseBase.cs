using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities.License
{
    /// <summary>
    /// Licencja programu. Plik licencji jest zaszyfrowany; bez ważnego pliku licencji weryfikacja
    /// kończy się niepowodzeniem.
    /// </summary>
    public abstract class Cl_LicenseBase
    {
        #region Pola klasowe

        /// <summary>
        /// Nazwa pliku licencji w folderze programu.
        /// </summary>
        public const string cnsLicenseFileName = "Licencja.lic";

        private const string cnsOpenFileFilter = "Pliki licencji (*.lic)|*.lic";
        private const string cnsOpenFileTitle = "Wskaż plik licencji";
        private const string cnsLicenseDenied = "Wskazany plik nie zawiera poprawnej licencji programu.";
        private const string cnsLicenseGranted = "Wczytano licencję dla: {0}.";

        protected readonly I_Common vrcCommon;

        /// <summary>
        /// Zaszyfrowana treść licencji, która przeszła weryfikację.
        /// </summary>
        protected string vrcEncryptedLicense;

        #endregion

        #region Konstruktor

        protected Cl_LicenseBase(I_Common vrpCommon, IEnumerable<I_LicenseDetails> vrpLicenseDetails)
        {
            vrcCommon = vrpCommon;
        }

        #endregion

        #region Właściwości

        public string CompanyName { get; private set; }

        public string VatNumber { get; private set; }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Sprawdza licencję, którą program ma zapisaną (GetEncryptedLicense).
        /// </summary>
        public E_LicenseVerificationStatus Verification()
        {
            string vrlEncryptedLicense = GetEncryptedLicense();

            if (String.IsNullOrEmpty(vrlEncryptedLicense))
            {
                return E_LicenseVerificationStatus.LicenseNotFound;
            }

            return Verify(vrlEncryptedLicense) ? E_LicenseVerificationStatus.VerificationPassed : E_LicenseVerificationStatus.VerificationFailed;
        }

        /// <summary>
        /// Użytkownik wskazuje nowy plik licencji. Licencja, która przeszła weryfikację, trafia do
        /// Cl_LicensesToSave (zapis w rejestracji programu), a przy vrpSaveLicenseFile plik jest też
        /// kopiowany do folderu programu.
        /// </summary>
        /// <param name="vrpSaveLicenseFile">Czy skopiować plik licencji do folderu programu.</param>
        /// <param name="vrpShowMessages">Czy pokazać użytkownikowi wynik.</param>
        public E_LicenseVerification SwitchLicenseFile(bool vrpSaveLicenseFile, bool vrpShowMessages)
        {
            string vrlFileName = SelectLicenseFile();

            if (vrlFileName == null)
            {
                return E_LicenseVerification.Canceled;
            }

            string vrlEncryptedLicense = ReadLicenseFile(vrlFileName);
            Cl_ProgramMessages vrlMessages = new Cl_ProgramMessages(vrcCommon);

            if (String.IsNullOrEmpty(vrlEncryptedLicense) || !Verify(vrlEncryptedLicense))
            {
                if (vrpShowMessages)
                {
                    vrlMessages.Warning(cnsLicenseDenied);
                }

                return E_LicenseVerification.Denied;
            }

            if (vrpSaveLicenseFile)
            {
                File.Copy(vrlFileName, GetLicenseFilePath(), true);
            }

            Cl_LicensesToSave.Licenses.Add(new ClE_LicenseToSave(vrlEncryptedLicense));

            if (vrpShowMessages)
            {
                vrlMessages.Message(String.Format(cnsLicenseGranted, CompanyName));
            }

            return E_LicenseVerification.Granted;
        }

        #endregion

        #region Metody pomocnicze

        /// <summary>
        /// Zaszyfrowana licencja, którą program ma zapisaną; null, gdy nie ma żadnej.
        /// </summary>
        protected abstract string GetEncryptedLicense();

        /// <summary>
        /// Plik licencji w folderze bibliotek programu.
        /// </summary>
        protected static string GetLicenseFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(typeof(Cl_LicenseBase).Assembly.Location), cnsLicenseFileName);
        }

        /// <summary>
        /// Zaszyfrowana treść pliku (znaki cp1250, jak w Cl_DataEncryption); null, gdy pliku nie ma.
        /// </summary>
        protected static string ReadLicenseFile(string vrpFileName)
        {
            if (!File.Exists(vrpFileName))
            {
                return null;
            }

            return File.ReadAllText(vrpFileName, Encoding.GetEncoding(1250));
        }

        private string SelectLicenseFile()
        {
            using (OpenFileDialog vrlDialog = new OpenFileDialog())
            {
                vrlDialog.Filter = cnsOpenFileFilter;
                vrlDialog.Title = cnsOpenFileTitle;
                vrlDialog.Multiselect = false;
                vrlDialog.RestoreDirectory = true;

                return vrlDialog.ShowDialog() == DialogResult.OK ? vrlDialog.FileName : null;
            }
        }

        /// <summary>
        /// Treść licencji jest ukryta za Cl_DataEncryption, a jej format nie należy do tych bibliotek:
        /// żadna licencja nie przechodzi tu weryfikacji.
        /// </summary>
        private bool Verify(string vrpEncryptedLicense)
        {
            return false;
        }

        #endregion
    }
}

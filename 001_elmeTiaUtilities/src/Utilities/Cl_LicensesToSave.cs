using System.Collections.Generic;

namespace elmeTia.Utilities.Utilities
{
    /// <summary>
    /// Licencje wczytane z pliku, które czekają na zapis w rejestracji programu.
    /// </summary>
    public static class Cl_LicensesToSave
    {
        private static readonly List<ClE_LicenseToSave> vrcLicenses = new List<ClE_LicenseToSave>();

        public static List<ClE_LicenseToSave> Licenses
        {
            get { return vrcLicenses; }
        }
    }
}

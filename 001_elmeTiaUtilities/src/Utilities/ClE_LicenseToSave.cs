namespace elmeTia.Utilities.Utilities
{
    /// <summary>
    /// Zaszyfrowana licencja do zapisu.
    /// </summary>
    public class ClE_LicenseToSave
    {
        public ClE_LicenseToSave(string vrpLicense)
        {
            License = vrpLicense;
        }

        public string License { get; private set; }
    }
}

namespace elmeTia.Utilities.License
{
    /// <summary>
    /// Wynik wczytania nowego pliku licencji (SwitchLicenseFile).
    /// </summary>
    public enum E_LicenseVerification
    {
        Granted,
        Denied,
        Canceled
    }
}

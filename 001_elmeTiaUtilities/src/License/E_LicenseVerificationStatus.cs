namespace elmeTia.Utilities.License
{
    /// <summary>
    /// Wynik weryfikacji licencji programu (Verification).
    /// </summary>
    public enum E_LicenseVerificationStatus
    {
        VerificationPassed,
        LicenseNotFound,
        VerificationFailed
    }
}

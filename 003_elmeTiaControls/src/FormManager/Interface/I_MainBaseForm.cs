namespace elmeTia.Controls.FormManager.Interface
{
    /// <summary>
    /// Widok głównej formy programu dla prezentera ClP_MainBaseForm.
    /// </summary>
    public interface I_MainBaseForm
    {
        /// <summary>
        /// Wyświetla ustawienia administracyjne (zmiana bazy danych, plik licencji).
        /// </summary>
        void ShowAdministration();
    }
}

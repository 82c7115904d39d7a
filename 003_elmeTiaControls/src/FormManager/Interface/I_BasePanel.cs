using elmeTia.Controls.MenuManager.Entity;

namespace elmeTia.Controls.FormManager.Interface
{
    /// <summary>
    /// Widok panelu modułu dla prezentera ClP_Panel (zapis i odtworzenie filtrów z danych modułu).
    /// </summary>
    public interface I_BasePanel
    {
        bool IsBeingRestored { get; set; }

        ClE_Module Module { get; }
    }
}

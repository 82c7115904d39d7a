namespace elmeTia.Controls.MenuManager.Interface
{
    /// <summary>
    /// Znacznik ekranu modułu tworzonego z menu (ClE_Module.ControlName): panel UC_Panel albo forma.
    /// </summary>
    public interface IDXControl
    {
    }
}

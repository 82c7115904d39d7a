namespace elmeTia.Controls.MenuManager.Interface
{
    /// <summary>
    /// Poziom pozycji menu (ClE_Module.Type).
    /// </summary>
    public enum E_ModuleType : short
    {
        Group = 0,
        Module = 1,
        Submodule = 2
    }
}

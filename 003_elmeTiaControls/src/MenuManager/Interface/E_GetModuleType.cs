namespace elmeTia.Controls.MenuManager.Interface
{
    /// <summary>
    /// Które pozycje menu zwraca Cl_MenuManager.GetModules.
    /// </summary>
    public enum E_GetModuleType
    {
        Module,
        Submodule,
        All,
        /// <summary>
        /// Dowolna pozycja menu, to samo co All.
        /// </summary>
        Any = All
    }
}

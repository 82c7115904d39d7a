namespace elmeTia.Utilities.Privilege.Interface
{
    /// <summary>
    /// Menedżer uprawnień programu, przekazywany do list ról.
    /// </summary>
    public interface I_PrivilegeManager
    {
    }
}

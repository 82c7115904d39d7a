namespace elmeTia.Utilities.Privilege.Utilities
{
    /// <summary>
    /// Grupa uprawnień widoczna w liście uprawnień.
    /// </summary>
    public class Cl_PrivilegeGroupContainer
    {
    }
}

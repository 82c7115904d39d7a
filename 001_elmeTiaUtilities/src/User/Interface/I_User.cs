namespace elmeTia.Utilities.User.Interface
{
    /// <summary>
    /// Użytkownik programu.
    /// </summary>
    public interface I_User
    {
        int Id { get; }

        string FullName { get; }
    }
}

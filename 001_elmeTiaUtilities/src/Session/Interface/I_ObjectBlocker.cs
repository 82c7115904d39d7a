namespace elmeTia.Utilities.Session.Interface
{
    /// <summary>
    /// Blokowanie obiektów (rekordów) na czas edycji w bieżącej sesji programu.
    /// </summary>
    public interface I_ObjectBlocker
    {
        /// <summary>
        /// Zakłada blokadę; gdy obiekt blokuje inny użytkownik - Cl_ObjectBlockedException.
        /// </summary>
        void BlockObject(int vrpObjectId, int vrpObjectType);

        void UnblockObject(int vrpObjectId, int vrpObjectType);
    }
}

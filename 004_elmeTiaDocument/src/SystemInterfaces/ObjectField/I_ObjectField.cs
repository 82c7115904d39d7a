namespace elmeTia.SystemInterfaces.ObjectField
{
    /// <summary>
    /// Pola obiektu Sfery (obiekt dokumentu, oferty, szansy sprzedaży, inwentaryzacji lub jej pozycji).
    /// </summary>
    public interface I_ObjectField
    {
    }
}

namespace elmeTia.Document.Utilities
{
    /// <summary>
    /// Typ dokumentu; wartości to kody typów dokumentów ERP (dok_Typ), NoType - bez filtra typu.
    /// </summary>
    public enum E_Type
    {
        NoType = 0,
        FZ = 1,
        FS = 2,
        KFZ = 5,
        KFS = 6,
        MM = 9,
        PZ = 10,
        WZ = 11,
        PW = 12,
        RW = 13,
        ZW = 14,
        ZD = 15,
        ZK = 16
    }
}

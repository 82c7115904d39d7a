/*
 * ERP systems the program handles; Subiekt and Navireo alias SUBIEKT and NAVIREO.
 */
namespace elmeTia.Utilities.MultiSystem.Utilities
{
    public enum E_SystemType
    {
        Framework,
        InsERT,
        SUBIEKT,
        NAVIREO,
        Nexo,
        KadryPlus,
        Subiekt = SUBIEKT,
        Navireo = NAVIREO
    }
}

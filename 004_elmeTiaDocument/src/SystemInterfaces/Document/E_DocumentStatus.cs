/*
 * Six statuses with implicit values 0 to 5 in declaration order, e.g. Done is 2, so reordering
 * them changes those numbers.
 */
namespace elmeTia.SystemInterfaces.Document
{
    /// <summary>
    /// Status dokumentu.
    /// </summary>
    public enum E_DocumentStatus
    {
        Ordered,
        Delayed,
        Done,
        Reserved,
        NoneReserve,
        WithDraw
    }
}

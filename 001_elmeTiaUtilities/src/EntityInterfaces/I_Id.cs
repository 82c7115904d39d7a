/*
 * Exposes a read-only integer identifier.
 */
namespace elmeTia.Utilities.EntityInterfaces
{
    public interface I_Id
    {
        int Id { get; }
    }
}

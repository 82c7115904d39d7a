/*
 * Exposes a settable integer user identifier.
 */
namespace elmeTia.Utilities.EntityInterfaces
{
    public interface I_UserId
    {
        int UserId { get; set; }
    }
}

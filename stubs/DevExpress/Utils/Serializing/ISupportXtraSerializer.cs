// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
namespace DevExpress.Utils.Serializing
{
    /// <summary>Marks an object whose layout can be saved and restored (the grid view implements it).</summary>
    public interface ISupportXtraSerializer
    {
    }
}

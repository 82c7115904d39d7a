namespace elmeTia.SystemInterfaces.Collection
{
    /// <summary>
    /// Element kolekcji Cl_BaseCollection.
    /// </summary>
    public interface I_CollectionObject
    {
    }
}

using System.Collections.Generic;

namespace elmeTia.SystemInterfaces.Collection
{
    /// <summary>
    /// Kolekcja obiektów (np. pól własnych dokumentu).
    /// </summary>
    public class Cl_BaseCollection<T> : List<T>
    {
        public Cl_BaseCollection()
        {
        }

        public Cl_BaseCollection(IEnumerable<T> vrpItems) : base(vrpItems)
        {
        }
    }
}

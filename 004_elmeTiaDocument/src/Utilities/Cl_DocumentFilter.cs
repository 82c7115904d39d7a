using System;
using System.Collections.Generic;

namespace elmeTia.Document.Utilities
{
    /// <summary>
    /// Filtr listy dokumentów. Domyślnie: bez filtra Id (0), bez dat, jeden przebieg bez filtra typu (NoType)
    /// i magazynu (0).
    /// </summary>
    public class Cl_DocumentFilter
    {
        public Cl_DocumentFilter()
        {
            Type = new List<E_Type>() { E_Type.NoType };
            Warehouse = new List<int>() { 0 };
        }

        public int DocumentId { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public IEnumerable<E_Type> Type { get; set; }

        public IEnumerable<int> Warehouse { get; set; }
    }
}

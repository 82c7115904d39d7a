/*
 * Event arguments that carry a set of entities and a Cancel flag, and can be enumerated directly.
 * The generic enumerator reads Entities lazily on each enumeration; the non-generic one returns
 * the enumerator of Entities itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace elmeTia.Controls.BaseForms.Utilities
{
    public class Cl_EntityEnumerableEventArgs<T> : EventArgs, IEnumerable<T>, IEnumerable
    {
        public Cl_EntityEnumerableEventArgs(IEnumerable<T> vrpEntities)
        {
            Entities = vrpEntities;
        }

        public bool Cancel { get; set; }

        public IEnumerable<T> Entities { get; private set; }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (var vrlItem in Entities)
            {
                yield return vrlItem;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Entities.GetEnumerator();
        }
    }
}

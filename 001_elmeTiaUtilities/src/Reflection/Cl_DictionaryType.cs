/*
 * Pairs an integer value with its text name in a read-only object, and turns an int-to-string
 * dictionary into a sequence of such pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Linq;

namespace elmeTia.Utilities.Reflection
{
    public class Cl_DictionaryType : I_DictionaryType
    {
        public Cl_DictionaryType(Int32 vrpTypeValue, String vrpTypeName)
        {
            this.TypeValue = vrpTypeValue;
            this.TypeName = vrpTypeName;
        }

        /// <summary>
        /// The sequence is lazy, so each enumeration builds fresh objects in the dictionary's own
        /// order. A null dictionary throws at call time.
        /// </summary>
        public static IEnumerable<Cl_DictionaryType> GetDictionaryTypeFromDictionary(IDictionary<Int32, String> vrpDictionary)
        {
            return vrpDictionary.Select(c => new Cl_DictionaryType(c.Key, c.Value));
        }

        public Int32 TypeValue
        {
            get;
            private set;
        }

        public String TypeName
        {
            get;
            private set;
        }
    }
}

/*
 * Pairs a read-only integer value with a string name.
 */
using System;

namespace elmeTia.Utilities.Reflection
{
    public interface I_DictionaryType
    {
        Int32 TypeValue { get; }

        String TypeName { get; }
    }
}

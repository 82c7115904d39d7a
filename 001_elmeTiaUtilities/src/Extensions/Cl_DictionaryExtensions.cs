using System.Collections.Generic;

namespace elmeTia.Utilities.Extensions.Dictionary
{
    public static class Cl_DictionaryExtensions
    {
        /// <summary>
        /// Słownik (id - tekst) jako lista dla DataSource Cl_DictionaryEnumLookUpEdit, który czyta
        /// swoje źródło jako IList.
        /// </summary>
        public static List<KeyValuePair<int, string>> ToLookUpDataSource(this IDictionary<int, string> vrpDictionary)
        {
            return new List<KeyValuePair<int, string>>(vrpDictionary);
        }
    }
}

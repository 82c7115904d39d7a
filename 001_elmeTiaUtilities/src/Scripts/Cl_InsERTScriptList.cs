/*
 * Supplies, through I_ScriptList, sixteen script texts read from the resource class aliased above,
 * in a fixed order, together with two system types.
 */
using System.Collections.Generic;
using elmeTia.Utilities.MultiSystem.Utilities;
using InsERTScripts = elmeTia.Utilities.Properties.Resources;

namespace elmeTia.Utilities.Scripts
{
    public class Cl_InsERTScriptList : I_ScriptList
    {
        #region I_ScriptList Members

        /// <summary>
        /// An iterator: nothing is read until the sequence is enumerated, each enumeration reads
        /// the resource properties again, and the yield order is exactly the order of these lines.
        /// </summary>
        public IEnumerable<string> CommandList()
        {
            yield return InsERTScripts.elmeTia_ApplicationFrame;
            yield return InsERTScripts.elmeTia_Utilities;
            yield return InsERTScripts.elmeTia_Controls;
            yield return InsERTScripts.elmeTia_Attributes;
            yield return InsERTScripts.elmeTia_Currency;
            yield return InsERTScripts.elmeTia_Customer;
            yield return InsERTScripts.elmeTia_Department;
            yield return InsERTScripts.elmeTia_Dictionary;
            yield return InsERTScripts.elmeTia_Document;
            yield return InsERTScripts.elmeTia_FilesLibrary;
            yield return InsERTScripts.elmeTia_ObjectCatalog;
            yield return InsERTScripts.elmeTia_Product;
            yield return InsERTScripts.elmeTia_Subgroup;
            yield return InsERTScripts.elmeTia_Supergroup;
            yield return InsERTScripts.elmeTia_Translation;
            yield return InsERTScripts.elmeTia_Warehouse;
        }

        /// <summary>
        /// Also evaluated lazily; every enumeration yields the same two values in this order.
        /// </summary>
        public IEnumerable<E_SystemType> SystemTypes
        {
            get 
            { 
                yield return E_SystemType.Subiekt;
                yield return E_SystemType.Navireo;
             }
        }

        #endregion
    }
}

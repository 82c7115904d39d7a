using System;
using System.IO;

namespace elmeTia.Nexo.NexoAssembly
{
    /// <summary>
    /// Biblioteki nexo, z których program uruchomiony przez launcher pobiera połączenie.
    /// </summary>
    public enum E_NexoAssembly
    {
        Enova,
        ProdWork
    }

    /// <summary>
    /// Klasy nexo wywoływane przez refleksję.
    /// </summary>
    public enum E_NexoClass
    {
        ConnectionData,
        ApplicationManager,
        ConnectionManager
    }

    /// <summary>
    /// Typy wyliczeniowe nexo wywoływane przez refleksję.
    /// </summary>
    public enum E_NexoEnum
    {
        ProductId
    }

    /// <summary>
    /// Ścieżki bibliotek nexo i nazwy ich typów. Launcher uruchamia program w folderze, w którym są
    /// biblioteki nexo; typy leżą w przestrzeni nazw o nazwie biblioteki.
    /// </summary>
    public class Cl_NexoAssemblyHelper
    {
        /// <summary>
        /// Biblioteka w folderze programu (plik &lt;nazwa&gt;.dll).
        /// </summary>
        public string GetAssemblyPath(E_NexoAssembly vrpAssembly)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, vrpAssembly + ".dll");
        }

        public string GetClassName(E_NexoClass vrpClass)
        {
            return E_NexoAssembly.Enova + "." + vrpClass;
        }

        public string GetEnumName(E_NexoEnum vrpEnum)
        {
            return E_NexoAssembly.ProdWork + "." + vrpEnum;
        }
    }
}

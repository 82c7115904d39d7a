using System;

namespace elmeTia.SystemInterfaces.Document
{
    /// <summary>
    /// Pozycja dokumentu lub oferty.
    /// </summary>
    public interface I_DocumentPosition : IDisposable
    {
    }
}

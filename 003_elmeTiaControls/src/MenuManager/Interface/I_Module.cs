using System;

namespace elmeTia.Controls.MenuManager.Interface
{
    /// <summary>
    /// Pozycja menu, która otwiera ekran modułu (Cl_Module, Cl_Submodule).
    /// </summary>
    public interface I_Module
    {
        IDXControl CreateControl();

        string GetControlName();

        int GetModuleId();

        bool Default { get; }

        Int16 Type { get; }
    }
}

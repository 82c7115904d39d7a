/*
 * Finds the databases that belong to the manager's SystemTypes for the given licences.
 */
using System;
using System.Collections.Generic;
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.SelectDatabase.Utilities.DatabaseManager.Interface
{
    /// <summary>
    /// Wyszukiwanie baz danych systemów, które obsługuje menedżer (SystemTypes).
    /// </summary>
    internal interface I_DatabaseManager
    {
        IEnumerable<ClE_Database> GetDatabases(IEnumerable<I_LicenseDetails> vrpLicenseTypes);

        /// <summary>
        /// Returns the licences from the given set that match the named database.
        /// </summary>
        IEnumerable<I_LicenseDetails> CheckSystemType(String vrpDatabaseName, IEnumerable<I_LicenseDetails> vrpLicenseTypes);

        IEnumerable<E_SystemType> SystemTypes { get; }
    }
}

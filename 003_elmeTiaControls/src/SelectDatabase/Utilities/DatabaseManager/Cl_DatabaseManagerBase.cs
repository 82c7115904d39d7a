/*
 * Defines the shared shape of system-specific database managers. Each manager keeps the connection
 * string it was created with and implements three things: listing databases, matching a database
 * name to licences, and declaring which system types it serves. Cl_DatabaseLoader chooses a
 * manager for a licence by looking for the licence's system in SystemTypes with Single. Each
 * system must therefore appear in exactly one manager, otherwise that call throws.
 */
using System;
using System.Collections.Generic;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Controls.SelectDatabase.Utilities.DatabaseManager.Interface;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.SelectDatabase.Utilities.DatabaseManager
{
    /// <summary>
    /// Reprezentuje Cl_DatabaseManagerBase.
    /// <para>classname: Cl_DatabaseManagerBase</para>
    /// </summary>
    internal abstract class Cl_DatabaseManagerBase : I_DatabaseManager
    {
        #region Fields

        /// <summary>
        /// Reprezentuje vrcConnectionString.
        /// </summary>
        protected readonly String vrcConnectionString;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Tworzy instancje klasy.
        /// </summary>
        public Cl_DatabaseManagerBase(String vrpConnectionString)
        {
            // Derived managers treat this string as the server-level connection. The Nexo manager
            // derives per-database strings from it by replacing the catalog.
            this.vrcConnectionString = vrpConnectionString;
        }

        #endregion Constructors

        #region I_DatabaseManager

        /// <summary>
        /// Metoda GetDatabases.
        /// </summary>
        public abstract IEnumerable<ClE_Database> GetDatabases(IEnumerable<I_LicenseDetails> vrpLicenseTypes);

        /// <summary>
        /// Metoda CheckSystemType.
        /// </summary>
        public abstract IEnumerable<I_LicenseDetails> CheckSystemType(String vrpDatabaseName, IEnumerable<I_LicenseDetails> vrpLicenseTypes);

        /// <summary>
        /// Vlasciwosc SystemTypes.
        /// </summary>
        public abstract IEnumerable<E_SystemType> SystemTypes { get; }

        #endregion I_DatabaseManager
    }
}

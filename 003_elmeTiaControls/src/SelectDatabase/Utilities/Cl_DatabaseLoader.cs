/*
 * Collects the databases and licence matches reported by each system-specific database manager and
 * merges them into one list without duplicates. The constructor keeps the server connection string
 * and an iterator of managers. Each query walks the caller's licences, picks the one manager whose
 * SystemTypes contains that licence's system, and hands that manager the full licence list.
 * Repeated results are filtered out before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Controls.SelectDatabase.Utilities.DatabaseManager;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Controls.SelectDatabase.Utilities.DatabaseManager.Interface;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.SelectDatabase.Utilities
{
    /// <summary>
    /// Reprezentuje Cl_DatabaseLoader.
    /// <para>classname: Cl_DatabaseLoader</para>
    /// </summary>
    internal class Cl_DatabaseLoader
    {
        #region Fields

        /// <summary>
        /// Reprezentuje vrcConnectionString.
        /// </summary>
        private readonly string vrcConnectionString;

        /// <summary>
        /// Reprezentuje vrcDatabaseManagers.
        /// </summary>
        private readonly IEnumerable<I_DatabaseManager> vrcDatabaseManagers;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Tworzy instancje klasy.
        /// </summary>
        public Cl_DatabaseLoader(String vrpConnectionString)
        {
            this.vrcConnectionString = vrpConnectionString;
            // GetDatabaseManagers is an iterator, so nothing is created here. Every enumeration of
            // this field, including each Single call below, runs it again and builds new manager
            // instances that read the stored connection string.
            this.vrcDatabaseManagers = this.GetDatabaseManagers();
        }

        #endregion Constructors

        /// <summary>
        /// Metoda GetDatabases.
        /// </summary>
        public IEnumerable<ClE_Database> GetDatabases(IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            var vrlDatabaseList = new List<ClE_Database>();
            foreach (var vrlLicense in vrpLicenseTypes)
            {
                // Single throws if no manager lists the licence's system, or if more than one
                // does. The whole licence list is passed each time, so a manager serving several
                // licences is queried once per licence.
                foreach (var vrlDatabase in this.vrcDatabaseManagers.Single(x => x.SystemTypes.Contains(vrlLicense.System)).GetDatabases(vrpLicenseTypes))
                {
                    // A database counts as a duplicate only when both its name and its licence
                    // system match. For example, two Nexo licences make the Nexo manager run
                    // twice, and its second, identical result adds nothing.
                    if (!vrlDatabaseList.Any(x => x.Name == vrlDatabase.Name && x.LicenseType.System == vrlDatabase.LicenseType.System))
                    {
                        vrlDatabaseList.Add(vrlDatabase);
                    }
                }
            }
            // Sorting by name is deferred until the caller enumerates the result.
            return vrlDatabaseList.OrderBy(x => x.Name);
        }

        /// <summary>
        /// Metoda CheckSystemType.
        /// </summary>
        public IEnumerable<I_LicenseDetails> CheckSystemType(String vrpDatabaseName, IEnumerable<I_LicenseDetails> vrpLicenseTypes)
        {
            var vrlLicenseDetailList = new List<I_LicenseDetails>();
            foreach (var vrlLicense in vrpLicenseTypes)
            {
                foreach (var vrlLicenseDetail in this.vrcDatabaseManagers.Single(x => x.SystemTypes.Contains(vrlLicense.System)).CheckSystemType(vrpDatabaseName, vrpLicenseTypes))
                {
                    // Only one licence per system is kept: whichever a manager reported first.
                    if (!vrlLicenseDetailList.Any(x => x.System == vrlLicenseDetail.System))
                    {
                        vrlLicenseDetailList.Add(vrlLicenseDetail);
                    }
                }
            }
            return vrlLicenseDetailList;
        }

        /// <summary>
        /// Metoda GetDatabaseManagers.
        /// </summary>
        private IEnumerable<I_DatabaseManager> GetDatabaseManagers()
        {
            yield return new Cl_SubiektNavireoDatabaseManager(this.vrcConnectionString);
            yield return new Cl_NexoDatabaseManager(this.vrcConnectionString);
        }
    }
}

/*
 * Lists what the database-selection view hands its presenter: the server, user and password
 * inputs, the authorization flag, the connection state, the database list and the selected
 * database, and the licences and the program data. The presenter can also write back the chosen
 * licence.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using elmeTia.Controls.SelectDatabase.Entity;
using elmeTia.Utilities.Initializer;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.SelectDatabase.Interface
{
    /// <summary>
    /// Widok wyboru bazy danych dla ClP_SelectDatabase.
    /// </summary>
    internal interface I_SelectDatabase
    {
        Boolean Start { get; }

        IEnumerable<I_LicenseDetails> Licenses { get; }

        String ServerText { get; set; }

        Boolean AuthorizationChecked { get; set; }

        String ConnectionString { get; }

        /// <summary>
        /// The property returns the list object itself, so a caller can fill or clear it in place.
        /// </summary>
        List<ClE_Database> DatabasesDataSource { get; }

        String UserText { get; set; }

        String UserPassword { get; }

        SqlConnection SQLConnection { get; }

        Boolean Connected { get; set; }

        Int32 ProgramId { get; set; }

        ClE_Database SelectedDatabase { get; }

        I_LicenseDetails SelectedLicense { set; }

        Cl_Initializer Initializer { get; }

        String ProgramVersion { get; }

        /// <summary>
        /// Takes the same two arguments as SqlFilesExecutionCustomEvent: the SQL file name and the
        /// connection string.
        /// </summary>
        void OnSqlFilesExecution(String vrpSqlFileName, String vrpConnectionString);
    }
}

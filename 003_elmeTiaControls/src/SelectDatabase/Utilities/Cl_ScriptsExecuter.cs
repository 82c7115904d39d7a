/*
 * Runs a sequence of SQL script files against one SQL Server connection. Each file is read from a
 * fixed folder and passed through Cl_DataEncryption.DecryptFile before it is executed. The
 * connection is opened in the constructor and stays open across all Execute and ExecuteFile calls
 * until Dispose closes it, so instances belong in a using block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using elmeTia.Utilities.Security;

namespace elmeTia.Controls.SelectDatabase.Utilities
{
    public class Cl_ScriptsExecuter : IDisposable
    {
        #region Fields

        readonly string vrcPath;

        readonly SqlConnection vrcConnection;

        #endregion

        #region Constructors

        public Cl_ScriptsExecuter(string vrpConnectionString, string vrpScriptsPath)
        {
            this.vrcConnection = new SqlConnection(vrpConnectionString);
            // Opening here means construction itself throws when the server cannot be reached.
            this.vrcConnection.Open();

            this.vrcPath = vrpScriptsPath;
        }

        #endregion

        #region Methods

        public void Execute(IEnumerable<string> vrpSqlFileList)
        {
            // Files run in sequence order. An empty sequence runs nothing, and an exception from
            // one file stops the remaining ones.
            if (vrpSqlFileList.Count() > 0)
            {
                foreach (var vrlSqlFile in vrpSqlFileList)
                {
                    ExecuteFile(vrlSqlFile);
                }
            }
        }

        public void ExecuteFile(string vrpFileName)
        {
            var vrlCommand = this.vrcConnection.CreateCommand();
            // 900 seconds, that is, up to 15 minutes per script.
            vrlCommand.CommandTimeout = 900;
            vrlCommand.CommandType = CommandType.Text;
            // For example, folder C:\App\Scripts and file a.sql give C:\App\Scripts\a.sql.
            var vrlScriptPath = String.Format("{0}\\{1}", vrcPath, vrpFileName);
            vrlCommand.CommandText = Cl_DataEncryption.DecryptFile(vrlScriptPath);
            // The decrypted text is sent as a single command batch.
            vrlCommand.ExecuteNonQuery();
        }

        public void Dispose()
        {
            this.vrcConnection.Dispose();
        }

        #endregion
    }
}

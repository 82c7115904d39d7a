/*
 * Builds the folder path where script files are looked up: a base directory, optionally followed
 * by a subfolder given at construction.
 */
using System;
using System.Windows.Forms;

namespace elmeTia.Controls.SelectDatabase.Utilities
{
    public class Cl_ScriptsPath
    {
        #region Fields

        string vrcCustomFolder;

        #endregion

        #region Constructors

        public Cl_ScriptsPath(string vrpCustomFolder)
        {
            this.vrcCustomFolder = vrpCustomFolder;
        }

        #endregion

        #region Methods

        public String GetPath(string vrpCustomPath)
        {
            // For example, base C:\App with subfolder Scripts gives C:\App\Scripts. With a null or
            // empty subfolder the base path is returned unchanged.
            if (!String.IsNullOrEmpty(this.vrcCustomFolder))
            {
                return String.Format("{0}\\{1}", vrpCustomPath, this.vrcCustomFolder);
            }
            else
            {
                return String.Format("{0}", vrpCustomPath);
            }
        }

        public string GetPath()
        {
            // Application.StartupPath is the directory that holds the running executable.
            return GetPath(Application.StartupPath);
        }

        #endregion
    }
}

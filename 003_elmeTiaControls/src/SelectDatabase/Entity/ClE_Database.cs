/*
 * Holds one database name for the selection list together with the license it was matched to; Name
 * starts empty rather than null.
 */
using elmeTia.Utilities.Utilities;

namespace elmeTia.Controls.SelectDatabase.Entity
{
    public class ClE_Database
    {
        public ClE_Database()
        {
            Name = string.Empty;
        }

        public string Name { get; set; }

        public I_LicenseDetails LicenseType { get; set; }
    }
}

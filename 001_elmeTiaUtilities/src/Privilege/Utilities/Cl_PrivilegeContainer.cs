/*
 * Holds one privilege as a plain data record: an Id for I_Id, a symbol, name, description and the
 * group it belongs to.
 */
using elmeTia.Utilities.EntityInterfaces;

namespace elmeTia.Utilities.Privilege.Utilities
{
    public class Cl_PrivilegeContainer : I_Id
    {
        /// <summary>
        /// Only copies the five arguments into settable properties; nothing is checked, so null
        /// strings or a null group are stored as given.
        /// </summary>
        public Cl_PrivilegeContainer(int vrpId, Cl_PrivilegeGroupContainer vrpGroup, string vrpSymbol, string vrpName, string vrpDescription)
        {
            this.Id = vrpId;
            this.Symbol = vrpSymbol;
            this.Name = vrpName;
            this.Group = vrpGroup;
            this.Description = vrpDescription;
        }

        public int Id
        {
            get;
            set;
        }

        public string Symbol
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public Cl_PrivilegeGroupContainer Group
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
    }
}

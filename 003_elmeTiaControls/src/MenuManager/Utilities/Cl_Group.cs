/*
 * Wraps one group entry together with the Cl_Module wrappers built for its children and the
 * DevExpress NavBarGroup it is shown in. The NavBarGroup is assigned from outside, and nothing
 * here creates it.
 */
using System.Collections.Generic;
using DevExpress.XtraNavBar;
using elmeTia.Controls.MenuManager.Entity;

namespace elmeTia.Controls.MenuManager.Utilities
{
    public class Cl_Group
    {
        public ClE_Module Group { get; set; }
        private List<Cl_Module> vrcModules;

        private NavBarGroup vrcNavBarGroup;
        public NavBarGroup NavBarGroup
        {
            get { return vrcNavBarGroup; }
            set { vrcNavBarGroup = value; }
        }

        public Cl_Group(ClE_Module vrpGroup)
        {
            Group = vrpGroup;
            vrcModules = new List<Cl_Module>();
        }

        /// <summary>
        /// Appends without clearing, so calling it twice with the same list duplicates the modules.
        /// </summary>
        public void AddModules(List<ClE_Module> vrpList)
        {
            foreach (var vrlMod in vrpList)
            {
                var vrlModule = new Cl_Module(vrlMod);
                vrcModules.Add(vrlModule);
            }
        }

        public List<Cl_Module> Modules { get { return vrcModules; } }
    }
}

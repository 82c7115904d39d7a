/*
 * Presenter that moves menu data between the I_MenuManager view and the business layer. It fills
 * the user list, loads the selected user's entries, and writes changed entries and their order
 * back. The view's ModulesDataSource is the shared state, so a load must run before either save.
 */
using System;
using System.Linq;
using elmeTia.Controls.MenuManager.Business;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Controls.MenuManager.Interface;
using elmeTia.Utilities;

namespace elmeTia.Controls.MenuManager.Presenter
{
    class ClP_MenuManager
    {
        private I_MenuManager vrcView;

        public ClP_MenuManager(I_MenuManager vrpView)
        {
            vrcView = vrpView;
        }

        public void LoadUserData()
        {
            // Api clients pass the connection string, while other connection types pass the open
            // connection object.
            if (Cl_Connection.ConnectionType == E_ConnectionType.ApiClient)
            {
                vrcView.UserList = ClM_User.sp_men_UserList(Cl_Connection.ConnectionString);
            }
            else
            {
                vrcView.UserList = ClM_User.sp_men_UserList(Cl_Connection.Connection);
            }
        }

        public void LoadModulesData()
        {
            // Entries of the same Type end up together, ordered by Position within each Type.
            vrcView.ModulesDataSource = ClM_Modules.ModulesGet(31, vrcView.UserId)
                                                         .OrderBy(vrlMod => vrlMod.Type)
                                                         .ThenBy(vrlMod => vrlMod.Position)
                                                         .ToList();
        }

        public void SaveModulesData()
        {
            // Entries that are neither edited nor deleted are skipped, so unchanged rows are not
            // written.
            foreach (var vrlMenuItem in vrcView.ModulesDataSource.Where(vrlItem => vrlItem.Delete || vrlItem.Edit))
            {
                ClM_Modules.ModuleSave(vrlMenuItem);
            }
        }

        public void SaveModulesOrder()
        {
            // Unlike the data save, this writes every entry not marked deleted, changed or not,
            // together with the view's current user id.
            foreach (var vrlMenuItem in vrcView.ModulesDataSource.Where(vrlItem => !vrlItem.Delete))
            {
                ClM_Modules.ModuleOrderSave(vrlMenuItem, vrcView.UserId);
            }
        }
    }
}

/*
 * Persists a module and its grid views for the save variant chosen by the view. Save updates the
 * current module in place and has each view control save itself; SaveAs creates NewModule under a
 * parent, reloads it by id and stores every grid view as module view data for it. The check
 * methods report whether a name or a default flag clashes with another module, counting the
 * current module too under SaveAs, when a new copy will exist.
 */
using FormManager.Utilities;
using elmeTia.Controls.MenuManager.Business;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.ViewControl.Entity;
using elmeTia.Controls.ViewControl.Inteface;
using elmeTia.Controls.ViewControl.Manager;
using elmeTia.Controls.ViewControl.Utilities;
using elmeTia.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;


namespace elmeTia.Controls.FormManager.Presenter
{
    public class ClP_SaveModule
    {
        private I_SaveModule vrcView;

        public ClP_SaveModule(I_SaveModule vrpView)
        {
            vrcView = vrpView;
        }

        public void SaveModule()
        {
            if (vrcView.SaveType == E_SaveVariant.Save)
            {
                vrcView.Module.Edit = true;
                ClM_Modules.ModuleSave(vrcView.Module);
                ClM_Modules.ModuleOrderSave(vrcView.Module, Cl_ProgramProperties.User.Id);
                foreach (I_ViewControl vrlGrid in vrcView.Panel.ViewControls)
                {
                    try
                    {
                        // SaveAs is switched off only for this call and restored in finally even
                        // if Save throws.
                        vrlGrid.SaveAs = false;
                        vrlGrid.Save();
                    }
                    finally
                    {
                        vrlGrid.SaveAs = true;
                    }
                }
            }
            else if (vrcView.SaveType == E_SaveVariant.SaveAs)
            {
                vrcView.NewModule.Edit = false;
                // A copy of a Procedure module becomes its sibling under the same parent; any
                // other type makes the copy a child of the current module.
                if (vrcView.Module.Type == E_DataModuleType.Procedure)
                {
                    vrcView.NewModule.ParentId = vrcView.Module.ParentId;
                }
                else
                {
                    vrcView.NewModule.ParentId = vrcView.Module.Id;
                }
                ClM_Modules.ModuleSave(vrcView.NewModule);
                // First throws when the saved id is not among GetModules; the default flags are
                // copied from NewModule onto the reloaded entity before its order is saved.
                ClE_Module vrlNewCreatedMod = Cl_MenuManager.GetModules(vrcView.ProgramId).First(x => x.Id == vrcView.NewModule.Id);
                vrlNewCreatedMod.DefaultForModule = vrcView.NewModule.DefaultForModule;
                vrlNewCreatedMod.Default = vrcView.NewModule.Default;
                ClM_Modules.ModuleOrderSave(vrlNewCreatedMod, Cl_ProgramProperties.User.Id);
                ClM_ModuleView vrlModuleViewManager = new ClM_ModuleView();


                foreach (I_ViewControl vrlGrid in vrcView.Panel.ViewControls)
                {
                    foreach (KeyValuePair<string, ISupportXtraSerializer> vrlView in vrlGrid.GetViewsToSave())
                    {
                        // One record per view key per grid, stored under the new module's id with
                        // the grid's unique name from Cl_GridHelper.
                        ClE_ModuleView vrlModView = new ClE_ModuleView
                        {
                            ModuleId = vrlNewCreatedMod.Id,
                            ParentName = new Cl_GridHelper().GetUniqueName(vrlGrid as Control),
                            GridControlName = (vrlGrid as Control).Name,
                            Name = vrlView.Key,
                            DefaultData = vrlGrid.GetGridData()
                        };
                        vrlModuleViewManager.ModuleViewSave(vrlModView);
                    }
                }
            }
        }

        public bool CheckNameAvaliability(string vrpName)
        {
            List<ClE_Module> vrlModules = new List<ClE_Module>();
            vrlModules = ClM_Modules.ModulesGet(vrcView.ProgramId);
            // A name clashes with any other module, or with the current one only under SaveAs;
            // keeping module "X" named "X" passes with Save but fails with SaveAs. The comparison
            // is exact and case-sensitive.
            if (vrlModules.Count(vrlItem => (vrlItem.Name == vrpName && vrlItem.Id != vrcView.Module.Id) || (vrlItem.Name == vrpName && vrlItem.Id == vrcView.Module.Id && vrcView.SaveType == E_SaveVariant.SaveAs)) > 0)
            {
                return false;
            }
            return true;
        }

        public bool ExistDefaultModule()
        {
            bool vrlResult = false;
            // True when another Table or Procedure module is marked Default; under SaveAs the
            // current module counts as well.
            if (vrcView.ModuleList.Any(x => x.Default && (x.Type == E_DataModuleType.Table || x.Type == E_DataModuleType.Procedure)
                && ((x.Id != vrcView.Module.Id) || (x.Id == vrcView.Module.Id && vrcView.SaveType == E_SaveVariant.SaveAs))))
            {
                vrlResult = true;
            }
            return vrlResult;
        }

        public bool ExistDefaultForModule()
        {
            bool vrlResult = false;
            // Same rule as ExistDefaultModule, but for the DefaultForModule flag on Procedure
            // modules only.
            if (vrcView.ModuleList.Any(x => x.DefaultForModule
                && x.Type == E_DataModuleType.Procedure
                && ((x.Id != vrcView.Module.Id) || (x.Id == vrcView.Module.Id && vrcView.SaveType == E_SaveVariant.SaveAs))))
            {
                vrlResult = true;
            }
            return vrlResult;
        }
    }
}

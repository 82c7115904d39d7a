/*
 * Wraps one module entry for the menu. It holds the entry, its submodule wrappers and the
 * DevExpress navigation objects linked to it, and turns menu clicks into a single ModuleClick
 * event. Clicks from a bar menu and from a NavBar both go through OnModuleClick, which passes this
 * wrapper to subscribers. CreateControl builds the module's screen by reflection from ControlName
 * and passes the entry's data to it when the screen is a UC_Panel.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using elmeTia.Controls.FormManager.View;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Controls.MenuManager.Interface;
using elmeTia.Controls.Utilities;
using elmeTia.Utilities;

namespace elmeTia.Controls.MenuManager.Utilities
{
    public class Cl_Module : I_Module
    {
        #region Implementacja interfejsu

        public delegate void ModuleClickEventHandler(object sender);
        public event ModuleClickEventHandler ModuleClick;

        /// <summary>
        /// The sender argument is ignored, so subscribers always receive this wrapper. Nothing
        /// happens when no handler is attached.
        /// </summary>
        private void OnModuleClick(Object sender)
        {
            if (ModuleClick != null)
                ModuleClick(this);
        }

        /// <summary>
        /// Shows an error message and returns null when the type cannot be loaded, has no
        /// parameterless constructor, or fails to construct. Callers must therefore check the
        /// result for null.
        /// </summary>
        public IDXControl CreateControl()
        {
            IDXControl vrlControl = null;
            try
            {
                // Because throwOnError is true, a missing type throws instead of returning null,
                // and the TypeLoadException handler below reports it.
                var vrlType = System.Type.GetType(Module.ControlName, true);

                var vrlConstructor = vrlType.GetConstructor(System.Type.EmptyTypes);
                if (vrlConstructor == null)
                {
                    Cl_Message.Messages.Error(Cl_Utilities.vrsConstructorParameterNumberError);
                    return null;
                }

                //tworzonego kontrolek lub formatek
                vrlControl = vrlConstructor.Invoke(null) as IDXControl;

                // If the created object is not an IDXControl, the as cast gives null.
                // SetControlData then does nothing with it, so null is returned without any
                // message.
                SetControlData(vrlControl);
            }
            catch (TypeLoadException vrlEx)
            {
                Cl_Message.Messages.Error(vrlEx.Message);
                return null;
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
                return null;
            }
            return vrlControl;
        }

        #endregion

        #region Konstruktory

        private List<Cl_Submodule> vrcSubmodules;
        public ClE_Module Module { get; set; }

        public Cl_Module(ClE_Module vrpModule)
        {
            Module = vrpModule;
            vrcSubmodules = new List<Cl_Submodule>();
        } 
        #endregion

        #region Słuchacze zdarzeń

        /// <summary>
        /// Adds one Cl_Submodule for each entry, appending to any already held.
        /// </summary>
        public void AddSubmodules(List<ClE_Module> vrpList)
        {
            foreach (var item in vrpList)
            {
                var vrlSubmodule = new Cl_Submodule(item);
                vrcSubmodules.Add(vrlSubmodule);
            }
        }

        private void SetControlData(IDXControl vrpControl)
        {
            // Only a UC_Panel receives the entry and its ProgramId, and gets SaveAs set on each of
            // its view controls. Forms and any other controls are left untouched.
            if (vrpControl is UC_Panel)
            {
                ((UC_Panel)vrpControl).Module = Module;
                ((UC_Panel)vrpControl).ProgramId = Module.ProgramId;
                ((UC_Panel)vrpControl).ViewControls.Foreach(x => x.SaveAs = true);
            }
            else if (vrpControl is XtraForm)
                return;
        }

        public string GetControlName()
        {
            return Module.ControlName;
        }

        public int GetModuleId()
        {
            return Module.Id;
        }

        public void BarSubItem_Popup(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Zdarzenie naciśnięcia przycisku menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BarSubItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The open bar menus are closed before subscribers run, so the popup does not stay
            // open while they handle the click.
            e.Item.Manager.CloseMenus();
            OnModuleClick(this);
        }

        #endregion

        #region Słuchacze NavBar

        /// <summary>
        /// Zdarzenie naciśniecia przycisku. (Menu NavBar)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void NavBarItem_LinkClicked(Object sender, NavBarLinkEventArgs e)
        {
            OnModuleClick(this);
        }

        #endregion

        #region Pozostałe

        private NavElement vrcNavElement;
        public NavElement NavigationLink
        {
            get { return vrcNavElement; }
            set { vrcNavElement = value; }
        }

        private NavBarGroup vrcNavBarGroup;
        public NavBarGroup NavBarGroup
        {
            get { return vrcNavBarGroup; }
            set { vrcNavBarGroup = value; }
        }

        public List<Cl_Submodule> Submodules { get { return vrcSubmodules; } }

        #endregion

        #region Implementacja interfejsu I_Modules

        /// <summary>
        /// Both properties read straight from the wrapped entry, so they reflect any later changes
        /// to it.
        /// </summary>
        public bool Default { get { return Module.Default; } }

        public Int16 Type { get { return Module.Type; } }

        #endregion
    }
}

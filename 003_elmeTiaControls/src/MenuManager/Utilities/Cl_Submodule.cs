/*
 * Wraps one submodule entry for the menu in the same way as Cl_Module, but without child entries
 * or a NavBarGroup. NavBar link clicks and bar button clicks both raise ModuleClick with this
 * wrapper. CreateControl builds the submodule's screen by reflection from its ControlName and
 * passes the entry to it when the screen is a UC_Panel.
 */
using System;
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
    public class Cl_Submodule : I_Module
    {
        #region Implementacja interfejsu

        public delegate void ModuleClickEventHandler(object sender);
        public event ModuleClickEventHandler ModuleClick;

        /// <summary>
        /// Subscribers always receive this wrapper, whatever sender is passed. With no handler
        /// attached, nothing happens.
        /// </summary>
        private void OnModuleClick(Object sender)
        {
            if (ModuleClick != null)
                ModuleClick(this);
        }

        /// <summary>
        /// Shows an error and returns null when the type is not found, lacks a parameterless
        /// constructor, or fails to construct. A created object that is not an IDXControl also
        /// comes back as null, but without a message.
        /// </summary>
        public IDXControl CreateControl()
        {
            IDXControl vrlControl = null;
            try
            {
                var vrlType = System.Type.GetType(Submodule.ControlName, true);
                var vrlConstructor = vrlType.GetConstructor(System.Type.EmptyTypes);
                if (vrlConstructor == null)
                {
                    Cl_Message.Messages.Error(Cl_Utilities.vrsConstructorParameterNumberError);
                    return null;
                }

                //tworzonego kontrolek lub formatek
                vrlControl = vrlConstructor.Invoke(null) as IDXControl;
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

        #region Obiekty i właściwości

        public ClE_Module Submodule { get; set; }

        #region Konstruktory

        public Cl_Submodule(ClE_Module vrpModule)
        {
            Submodule = vrpModule;
        }

        #endregion

        #region Słuchacze zdarzeń

        private void SetControlData(IDXControl vrpControl)
        {
            // The panel gets the submodule entry itself as its Module, so it works with the
            // submodule's own ProgramId and data.
            if (vrpControl is UC_Panel)
            {
                ((UC_Panel)vrpControl).Module = Submodule;
                ((UC_Panel)vrpControl).ProgramId = Submodule.ProgramId;
                ((UC_Panel)vrpControl).ViewControls.Foreach(x => x.SaveAs = true);
            }
            else if (vrpControl is XtraForm)
                return;
        }

        public string GetControlName()
        {
            return Submodule.ControlName;
        }

        public int GetModuleId()
        {
            return Submodule.Id;
        }

        /// <summary>
        /// Zdarzenie naciśniecia przycisku. (Menu NavBar)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void NavBarItem_LinkClicked(Object sender, NavBarLinkEventArgs e)
        {
            OnModuleClick(this);
        }

        /// <summary>
        /// Unlike Cl_Module.BarSubItem_ItemClick, this does not close open bar menus before raising
        /// the event.
        /// </summary>
        public void BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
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

        #endregion

        #region Implementacja interfejsu I_Modules

        /// <summary>
        /// Both values are read from the wrapped entry on each access.
        /// </summary>
        public bool Default { get { return Submodule.Default; } }
        public Int16 Type { get { return Submodule.Type; } }

        #endregion

        #endregion
    }
}

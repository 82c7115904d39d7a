using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.FormManager.View;
using elmeTia.Controls.MenuManager.Interface;
using elmeTia.Controls.MenuManager.Utilities;

namespace elmeTia.Controls.FormManager
{
    /// <summary>
    /// Wyświetla ekrany modułów wybranych z menu: panel UC_Panel w głównym panelu formy (z historią
    /// Wstecz/Dalej), formę w osobnym oknie.
    /// </summary>
    public class Cl_PanelManager
    {
        private readonly Frm_MainBaseForm vrcForm;

        private readonly Cl_PanelHistoryManager vrcHistory;

        public Cl_PanelManager(Frm_MainBaseForm vrpForm, List<Cl_Group> vrpGroups)
        {
            vrcForm = vrpForm;
            vrcHistory = new Cl_PanelHistoryManager(vrpForm.MaxHistoryPositions);

            foreach (Cl_Group vrlGroup in vrpGroups)
            {
                foreach (Cl_Module vrlModule in vrlGroup.Modules)
                {
                    vrlModule.ModuleClick += Module_ModuleClick;

                    foreach (Cl_Submodule vrlSubmodule in vrlModule.Submodules)
                    {
                        vrlSubmodule.ModuleClick += Module_ModuleClick;
                    }
                }
            }
        }

        /// <summary>
        /// Panel modułu otwarty wcześniej jest brany z historii, inaczej ekran jest tworzony z
        /// ClE_Module.ControlName.
        /// </summary>
        public void ShowControl(I_Module vrpModule)
        {
            IDXControl vrlControl;

            if (vrcForm.RememberHistory && vrcHistory.IsControlInHistory(vrpModule.GetModuleId()))
            {
                vrlControl = vrcHistory.GetPanel(vrpModule.GetModuleId());
            }
            else
            {
                vrlControl = vrpModule.CreateControl();
            }

            if (vrlControl is UC_Panel vrlPanel)
            {
                if (vrcForm.MainPanel.Controls.Contains(vrlPanel))
                {
                    return;
                }

                // The history is saved first: adding the panel raises ControlAdded, which reads the
                // position in the history.
                if (vrcForm.RememberHistory)
                {
                    vrcHistory.SaveInHistory(vrlPanel);
                }

                ShowPanel(vrlPanel);
            }
            else if (vrlControl is XtraForm vrlForm)
            {
                vrlForm.Show();
            }
        }

        public void ShowPrevious()
        {
            ShowPanel(vrcHistory.GetPreviousPanel());
        }

        public void ShowNext()
        {
            ShowPanel(vrcHistory.GetNextPanel());
        }

        public E_PositionInHistory GetPositionInHistory()
        {
            return vrcHistory.GetPositionInHistory();
        }

        private void ShowPanel(UC_Panel vrpPanel)
        {
            if (vrpPanel == null)
            {
                return;
            }

            Control.ControlCollection vrlControls = vrcForm.MainPanel.Controls;

            while (vrlControls.Count > 0)
            {
                Control vrlOldPanel = vrlControls[0];
                vrlControls.RemoveAt(0);

                // Without the history a panel that left the main panel is never shown again.
                if (!vrcForm.RememberHistory)
                {
                    vrlOldPanel.Dispose();
                }
            }

            vrpPanel.Dock = DockStyle.Fill;
            vrlControls.Add(vrpPanel);
        }

        private void Module_ModuleClick(object sender)
        {
            ShowControl((I_Module)sender);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.FormManager.Presenter;
using elmeTia.Controls.MenuManager.Entity;
using elmeTia.Controls.MenuManager.Interface;
using elmeTia.Controls.ViewControl.Inteface;
using FormManager.Utilities;

namespace elmeTia.Controls.FormManager.View
{
    /// <summary>
    /// Bazowa kontrolka ekranu modułu wyświetlanego w głównym panelu Frm_MainBaseForm. Filtry z grupy
    /// FiltersGroup są zapisywane w danych modułu (wariant modułu) i odtwarzane przy ładowaniu.
    /// </summary>
    public class UC_Panel : XtraUserControl, IDXControl, I_Panel, I_BasePanel
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ClE_Module Module { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ProgramId { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBeingRestored { get; set; }

        /// <summary>
        /// Czy główna forma pokazuje przycisk Eksport dla tego modułu.
        /// </summary>
        [Category("elmeTia")]
        [DefaultValue(false)]
        public bool ShowExportButton { get; set; }

        /// <summary>
        /// Grupa kontrolek filtrów zapisywanych w wariancie modułu.
        /// </summary>
        [Category("elmeTia")]
        public GroupControl FiltersGroup { get; set; }

        /// <summary>
        /// Kontrolki widoków (siatki) modułu, których układ zapisuje wariant modułu.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<I_ViewControl> ViewControls
        {
            get { return GetViewControls(Controls).ToList(); }
        }

        public virtual void Export()
        {
        }

        public virtual void RefreshPanel()
        {
        }

        /// <summary>
        /// Okno zapisu wariantu modułu z filtrami i układem widoków.
        /// </summary>
        public void Save(E_SaveVariant vrpSaveType, ImageCollection vrpIcons)
        {
            using (Frm_SaveModule vrlForm = new Frm_SaveModule(this, vrpSaveType, vrpIcons))
            {
                vrlForm.ShowDialog();
            }
        }

        /// <summary>
        /// Dane modułu z bieżącymi filtrami; bez grupy filtrów dane modułu bez zmian.
        /// </summary>
        public string GetModuleData()
        {
            if (FiltersGroup == null)
            {
                return Module.Data;
            }

            return new XElement("Data", new ClP_Panel(this).GetModuleFilters(FiltersGroup)).ToString();
        }

        /// <summary>
        /// Filtry są odtwarzane z danych modułu przed zdarzeniem Load ekranu.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                new ClP_Panel(this).RestoreModuleFromData();
            }

            base.OnLoad(e);
        }

        private static IEnumerable<I_ViewControl> GetViewControls(Control.ControlCollection vrpControls)
        {
            foreach (Control vrlControl in vrpControls)
            {
                if (vrlControl is I_ViewControl vrlViewControl)
                {
                    yield return vrlViewControl;
                }

                foreach (I_ViewControl vrlChild in GetViewControls(vrlControl.Controls))
                {
                    yield return vrlChild;
                }
            }
        }
    }
}

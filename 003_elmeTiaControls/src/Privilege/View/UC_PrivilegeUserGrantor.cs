/*
 * Shows a multi-select grid of privilege containers inside the shared user-grantor layout and
 * connects it to a privilege presenter. SetCommon hands the common context to the base class, the
 * embedded list and a field that CreatePresenter later passes to ClP_PrivilegeUserGrantor. Each
 * selection change in the grid asks the presenter to refresh its users, and the two properties let
 * the presenter load the grid and read back the selected privileges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using elmeTia.Controls.Privilege.Interface;
using elmeTia.Controls.Privilege.Presenter;
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Interface;
using elmeTia.Utilities.Privilege.Utilities;

namespace elmeTia.Controls.Privilege.View
{
    /// <summary>
    /// Jest widoczny w oknach zarządzania użytkownikami. Należy przypisać i zarządzić uprawnieniami (nadać użytkownikowi dostęp do okna było to istotne, żeby miał prawo/nie mógł zmienic uprawnienia i skorygować pomyłke wszystkich administratorów). Pozwala zarządzać uprawnieniami użytkownika.
    /// </summary>
    public partial class UC_PrivilegeUserGrantor : UC_BaseUserGrantor, I_PrivilegeUserGrantor
    {
        /// <summary>
        /// Stays null until SetCommon has run, and CreatePresenter passes on whatever it holds at
        /// that moment.
        /// </summary>
        private I_Common vrcCommon;

        public UC_PrivilegeUserGrantor()
        {
            InitializeComponent();
        }

        private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            vrcPresenter.RefreshUsers();
        }

        protected override ClP_BaseGrantor CreatePresenter()
        {
            return new ClP_PrivilegeUserGrantor(this, vrcCommon);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The handler is attached only once the window handle exists, after the base class has
            // handled the event.
            vruPrivileges.GridView.SelectionChanged += GridView_SelectionChanged;
            vruPrivileges.MultiSelectColumn = true;
            vruPrivileges.SetMultiselection(true);
        }

        public override void SetCommon(I_Common vrpCommon)
        {
            base.SetCommon(vrpCommon);
            vruPrivileges.SetCommon(vrpCommon);
            vrcCommon = vrpCommon;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<Cl_PrivilegeContainer> PrivilegeDataSource
        {
            get { return vruPrivileges.DataSource; }
            // The sequence is copied into a list before binding, so the grid never re-runs a lazy
            // query; a null value throws from ToList.
            set { vruPrivileges.DataSource = value.ToList(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<Cl_PrivilegeContainer> FocusedPrivileges
        {
            get
            {
                IEnumerable<object> vrlPrivileges = vruPrivileges.GetCurrentObjects();
                // A null from the list becomes an empty sequence so callers need no check; the
                // Cast is lazy, so a wrong item type fails only during enumeration.
                if (vrlPrivileges != null)
                {
                    return vrlPrivileges.Cast<Cl_PrivilegeContainer>();
                }
                else
                {
                    return Enumerable.Empty<Cl_PrivilegeContainer>();
                }
            }
        }
    }
}

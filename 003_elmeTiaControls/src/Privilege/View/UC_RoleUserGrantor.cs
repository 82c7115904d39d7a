/*
 * Shows a multi-select grid of roles inside the shared user-grantor layout and connects it to a
 * role presenter. The common context, the privilege manager and the session object are each
 * forwarded to the embedded role list, and the common context is also kept for CreatePresenter.
 * Each selection change in the grid asks the presenter to refresh its users, and the two
 * properties let the presenter load the roles and read back the selected ones.
 */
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
using elmeTia.Utilities.Privilege.Entity;
using elmeTia.Utilities.Privilege.Interface;
using elmeTia.Utilities.Session.Interface;

namespace elmeTia.Controls.Privilege.View
{
    /// <summary>
    /// Jest widoczny w oknach zarządzania użytkownikami. Należy przypisać i zarządzić uprawnieniami (nadać użytkownikowi dostęp do okna było to istotne, żeby miał prawo/nie mógł zmienic uprawnienia i skorygować pomyłke wszystkich administratorów). Pozwala zarządzać rolami użytkownika.
    /// </summary>
    public partial class UC_RoleUserGrantor : UC_BaseUserGrantor, I_RoleUserGrantor
    {
        /// <summary>
        /// Stays null until SetCommon runs; CreatePresenter passes its current value to
        /// ClP_RoleUserGrantor.
        /// </summary>
        private I_Common vrcCommon;

        public UC_RoleUserGrantor()
        {
            InitializeComponent();
            // Subscribed right after InitializeComponent, because vruRoles exists only once that
            // method has built it.
            vruRoles.GridView.SelectionChanged += GridView_SelectionChanged;
        }

        private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            vrcPresenter.RefreshUsers();
        }

        protected override ClP_BaseGrantor CreatePresenter()
        {
            return new ClP_RoleUserGrantor(this, vrcCommon);
        }

        public void SetSession(I_ObjectBlocker vrpSession)
        {
            // Only the role list receives the object blocker; the base class is not given it here.
            vruRoles.SetSession(vrpSession);
        }

        public override void SetCommon(I_Common vrpCommon)
        {
            base.SetCommon(vrpCommon);
            vruRoles.SetCommon(vrpCommon);
            vrcCommon = vrpCommon;
        }

        public override void SetPrivilegeManager(I_PrivilegeManager vrpPrivilegeManager)
        {
            base.SetPrivilegeManager(vrpPrivilegeManager);
            // The base class is served first, then the role list gets the same manager.
            vruRoles.SetPrivilegeManager(vrpPrivilegeManager);
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so it is set only in
        /// code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<ClE_Role> RoleDataSource
        {
            get { return vruRoles.DataSource; }
            // Copied into a list before binding; a null value throws from ToList.
            set { vruRoles.DataSource = value.ToList(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<ClE_Role> FocusedRoles
        {
            get
            {
                IEnumerable<object> vrlRoles = vruRoles.GetCurrentObjects();
                // A null from the list becomes an empty sequence; the lazy Cast throws only when
                // enumeration reaches an item that is not a ClE_Role.
                if (vrlRoles != null)
                {
                    return vrlRoles.Cast<ClE_Role>();
                }
                else
                {
                    return Enumerable.Empty<ClE_Role>();
                }
            }
        }
    }
}

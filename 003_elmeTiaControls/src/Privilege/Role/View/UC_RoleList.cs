/*
 * Shows a read-only DevExpress grid of roles with symbol, name and description columns. The host
 * supplies the rows through DataSource and can reach the underlying GridView directly. Turning on
 * MultiSelect lets several rows be selected, and GetCurrentObjects returns the data objects behind
 * the selected rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Entity;
using elmeTia.Utilities.Privilege.Interface;
using elmeTia.Utilities.Session.Interface;

namespace elmeTia.Controls.Privilege.Role.View
{
    /// <summary>
    /// Lista ról (symbol, nazwa, opis) z wyborem wielu wierszy. Dane podaje właściciel przez
    /// DataSource.
    /// </summary>
    public partial class UC_RoleList : XtraUserControl
    {
        public UC_RoleList()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        public GridView GridView
        {
            get { return grvRoles; }
        }

        [DefaultValue(false)]
        public bool MultiSelect
        {
            get { return grvRoles.OptionsSelection.MultiSelect; }
            // Forwards straight to the grid option, so the grid view holds the value and this
            // control keeps no copy of its own.
            set { grvRoles.OptionsSelection.MultiSelect = value; }
        }

        [DefaultValue(false)]
        public bool MultiSelectColumn { get; set; }

        public void SetCommon(I_Common vrpCommon)
        {
        }

        public void SetSession(I_ObjectBlocker vrpSession)
        {
        }

        public void SetPrivilegeManager(I_PrivilegeManager vrpPrivilegeManager)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<ClE_Role> DataSource
        {
            // The as-cast yields null when no source has been set.
            get { return grcRoles.DataSource as IEnumerable<ClE_Role>; }
            set { grcRoles.DataSource = value; }
        }

        public IEnumerable<object> GetCurrentObjects()
        {
            // GetSelectedRows returns row handles, and GetRow maps each handle to its bound
            // object. ToList copies the result, so later changes to the selection do not change
            // the returned list.
            return grvRoles.GetSelectedRows().Select(h => grvRoles.GetRow(h)).ToList();
        }
    }
}

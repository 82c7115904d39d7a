/*
 * Shows privileges in a read-only grid whose Symbol, Name and Description columns bind to
 * properties of those names. The owner fills it through DataSource, chooses single or multiple
 * selection with MultiSelect or SetMultiselection, and reads the chosen rows back with
 * GetCurrentObjects. GridView exposes the inner view for further setup.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Utilities;
using elmeTia.Utilities.Privilege.Utilities;

namespace elmeTia.Controls.Privilege.View
{
    /// <summary>
    /// Lista uprawnień (symbol, nazwa, opis) z wyborem wielu wierszy. Dane podaje właściciel przez
    /// DataSource.
    /// </summary>
    public partial class UC_PrivilegeList : XtraUserControl
    {
        public UC_PrivilegeList()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        public GridView GridView
        {
            get { return grvPrivileges; }
        }

        [DefaultValue(false)]
        public bool FullGrid { get; set; }

        [DefaultValue(false)]
        public bool LoadDataSource { get; set; }

        [DefaultValue(false)]
        public bool MultiSelect
        {
            // MultiSelect keeps no value of its own. It reads and writes the grid view's selection
            // option, so the designer setting and SetMultiselection both change what the view
            // does.
            get { return grvPrivileges.OptionsSelection.MultiSelect; }
            set { grvPrivileges.OptionsSelection.MultiSelect = value; }
        }

        [DefaultValue(false)]
        public bool MultiSelectColumn { get; set; }

        public void SetMultiselection(bool vrpMultiselection)
        {
            MultiSelect = vrpMultiselection;
        }

        public void SetCommon(I_Common vrpCommon)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<Cl_PrivilegeContainer> DataSource
        {
            // Returns null when the grid has no data source, or when its source is not an
            // IEnumerable<Cl_PrivilegeContainer>.
            get { return grcPrivileges.DataSource as IEnumerable<Cl_PrivilegeContainer>; }
            set { grcPrivileges.DataSource = value; }
        }

        public IEnumerable<object> GetCurrentObjects()
        {
            // Maps each selected row handle to its row object and copies the result into a list,
            // so later changes to the selection do not alter the returned objects.
            return grvPrivileges.GetSelectedRows().Select(h => grvPrivileges.GetRow(h)).ToList();
        }
    }
}

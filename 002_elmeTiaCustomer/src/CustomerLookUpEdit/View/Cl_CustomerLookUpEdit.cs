/*
 * Customer lookup editor control. The static constructor registers the editor type before the
 * first instance is created, and GetPresenter supplies the customer presenter that the base lookup
 * uses.
 */
using DevExpress.XtraEditors;
using elmeTia.Controls.BaseInstinctLookUp.View;
using System.ComponentModel;
using elmeTia.Customer.CustomerLookUpEdit.Entity;
using elmeTia.Controls.BaseInstinctLookUp.Presenter;
using elmeTia.Customer.CustomerLookUpEdit.Presenter;
using elmeTia.Customer.CustomerLookUpEdit.Utilities;

namespace elmeTia.Customer.CustomerLookUpEdit.View
{
    [ToolboxItem(true)]
    public partial class Cl_CustomerLookUpEdit : Cl_BaseInstinctLookUp<ClE_CustomerLookUp>
    {
        static Cl_CustomerLookUpEdit()
        {
            Cl_CustomerLookUpEditProperties.Register();
        }

        public Cl_CustomerLookUpEdit()
        {
            InitializeComponent();
        }

        protected override ClP_BaseInstinctLookUp<ClE_CustomerLookUp> GetPresenter()
        {
            return new ClP_CustomerLookUpEdit(this);
        }

        /// <summary>
        /// Must match vrcEditorTypeName in Cl_CustomerLookUpEditProperties so the registration and
        /// the control share one name.
        /// </summary>
        public override string EditorTypeName => "CustomerLookUpEdit";
    }
}

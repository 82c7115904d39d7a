// Namespace imported by ViewControl/View/Frm_View.cs; none of its members is used there.
namespace elmeTia.Controls.BaseForms.UserControls.Interface
{
}

// Namespace imported by Cl_BaseLookUpEdit; none of its members is used there.
namespace elmeTia.Controls.Design
{
}

// Namespace imported by ClP_DictionaryEnumLookUpEdit; none of its members is used there.
namespace elmeTia.Controls.BaseLookUp.Enums
{
}

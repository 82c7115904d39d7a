// Namespace imported by 003 DictionaryEnumLookUpEdit; none of its members is called there.
namespace elmeTia.Utilities.Extensions.Dictionary
{
}

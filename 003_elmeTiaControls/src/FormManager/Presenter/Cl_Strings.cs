/*
 * Holds the "Layout" name constant for presenters in this namespace.
 */
namespace elmeTia.Controls.FormManager.Presenter
{
    class Cl_Strings
    {
        public const string cnsLayout = "Layout";
    }
}

/*
 * Sets or copies the ten AllowChange flags of I_AllowChangeProperties, which govern which options
 * the user may change. SetDefault switches every flag on. Rewrite copies each flag one to one from
 * source to target. A flag added to the interface needs a line in both methods, or it keeps
 * whatever value the target already had.
 */
namespace elmeTia.Controls.ViewControl.Utilities
{
    public static class Cl_AllowChangeGridPropertiesHelper
    {
        /// <summary>
        /// Domyślnie wszystkie opcje siatki można zmieniać.
        /// </summary>
        public static void SetDefault(I_AllowChangeProperties vrpTarget, E_ControlType vrpControlType)
        {
            // vrpControlType is not read, so every flag becomes true for any control type.
            vrpTarget.AllowChangeShowGroupPanel = true;
            vrpTarget.AllowChangeShowGroupedColumns = true;
            vrpTarget.AllowChangeAutoExpandAllRows = true;
            vrpTarget.AllowChangeAllowColumnMoving = true;
            vrpTarget.AllowChangeShowAutoFilterRow = true;
            vrpTarget.AllowChangeAllowSort = true;
            vrpTarget.AllowChangeShowFooter = true;
            vrpTarget.AllowChangeFooterMenu = true;
            vrpTarget.AllowChangeCheckColumnsAutoWidth = true;
            vrpTarget.AllowChangeShowColumnMenu = true;
        }

        /// <summary>
        /// Przepisuje uprawnienia do zmiany opcji ze źródła (np. formy listy) do celu (listy, okna "Widok").
        /// </summary>
        public static void Rewrite(I_AllowChangeProperties vrpSource, I_AllowChangeProperties vrpTarget)
        {
            // Each target flag is overwritten with the matching source flag; no flag is combined
            // or skipped.
            vrpTarget.AllowChangeShowGroupPanel = vrpSource.AllowChangeShowGroupPanel;
            vrpTarget.AllowChangeShowGroupedColumns = vrpSource.AllowChangeShowGroupedColumns;
            vrpTarget.AllowChangeAutoExpandAllRows = vrpSource.AllowChangeAutoExpandAllRows;
            vrpTarget.AllowChangeAllowColumnMoving = vrpSource.AllowChangeAllowColumnMoving;
            vrpTarget.AllowChangeShowAutoFilterRow = vrpSource.AllowChangeShowAutoFilterRow;
            vrpTarget.AllowChangeAllowSort = vrpSource.AllowChangeAllowSort;
            vrpTarget.AllowChangeShowFooter = vrpSource.AllowChangeShowFooter;
            vrpTarget.AllowChangeFooterMenu = vrpSource.AllowChangeFooterMenu;
            vrpTarget.AllowChangeCheckColumnsAutoWidth = vrpSource.AllowChangeCheckColumnsAutoWidth;
            vrpTarget.AllowChangeShowColumnMenu = vrpSource.AllowChangeShowColumnMenu;
        }
    }
}

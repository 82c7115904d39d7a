/*
 * Declares ten read-write flags, one per preview option the "View" window can toggle.
 * Cl_AllowChangeGridPropertiesHelper sets them all to true or copies them between implementers.
 */
namespace elmeTia.Controls.ViewControl.Utilities
{
    /// <summary>
    /// Które opcje widoku siatki użytkownik może zmieniać w oknie "Widok".
    /// </summary>
    public interface I_AllowChangeProperties
    {
        bool AllowChangeShowGroupPanel { get; set; }
        bool AllowChangeShowGroupedColumns { get; set; }
        bool AllowChangeAutoExpandAllRows { get; set; }
        bool AllowChangeAllowColumnMoving { get; set; }
        bool AllowChangeShowAutoFilterRow { get; set; }
        bool AllowChangeAllowSort { get; set; }
        /// <summary>
        /// Footer display and the footer menu are separate flags, so either can be locked alone.
        /// </summary>
        bool AllowChangeShowFooter { get; set; }
        bool AllowChangeFooterMenu { get; set; }
        bool AllowChangeCheckColumnsAutoWidth { get; set; }
        bool AllowChangeShowColumnMenu { get; set; }
    }
}

/*
 * Loads and saves the Size of an I_ViewFormInfo window, for example in the XML file kept by
 * Cl_ViewFormSupervisor.
 */
namespace elmeTia.Controls.ViewForm.Interface
{
    public interface I_ViewFormSupervisor
    {
        void LoadFormSize(I_ViewFormInfo vrpForm);

        void SaveFormSize(I_ViewFormInfo vrpForm);
    }
}

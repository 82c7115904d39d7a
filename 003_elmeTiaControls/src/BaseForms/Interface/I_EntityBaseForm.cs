namespace elmeTia.Controls.BaseForms.Interface
{
    public interface I_EntityBaseForm : I_BaseForm
    {
    }
}

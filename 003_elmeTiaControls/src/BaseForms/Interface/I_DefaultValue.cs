namespace elmeTia.Controls.BaseForms.Interface
{
    public interface I_DefaultValue
    {
        void SetDefaultValue();

        void SetFirstValue();
    }
}

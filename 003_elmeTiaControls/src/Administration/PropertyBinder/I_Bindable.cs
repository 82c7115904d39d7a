namespace elmeTia.Controls.Administration.PropertyBinder
{
    /// <summary>
    /// Powiązania kontrolek z parametrami programu.
    /// </summary>
    public interface I_Bindable<T>
    {
        I_Bindable<T> Bind(T vrpControl, string vrpParameterName);

        bool BindToControl();

        bool BindToParameter();

        void SaveParameters();
    }
}

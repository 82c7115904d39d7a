using System.Reflection;

namespace elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections
{
    /// <summary>
    /// Powiązania kontrolek z właściwościami encji.
    /// </summary>
    public interface I_Binder<TControl>
    {
        void Bind(TControl vrpControl, PropertyInfo vrpEntityProperty);

        void ConnectControlValuesToEntity(object vrpEntity);

        void ConnectEntityValuesToControl(object vrpEntity);
    }
}

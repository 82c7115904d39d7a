/*
 * Ties one control to one entity property and copies the value in either direction through
 * Cl_BindHelper. ConnectControlToObject reads the control, converts the value to the property's
 * exact type and sets it by reflection. ConnectObjectToControl reads the property and hands it to
 * the helper. Both throw ArgumentException when the control or the entity is null, and do nothing
 * else when no property was given.
 */
using System;
using System.Windows.Forms;
using System.Reflection;


namespace elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections
{
    public class Cl_ControlEntityConnector
    {
        public Cl_ControlEntityConnector(Control vrpControl, PropertyInfo vrpEntityProperty)
        {
            Control = vrpControl;
            EntityProperty = vrpEntityProperty;
        }

        public virtual bool ConnectControlToObject(object vrpEntity)
        {
            bool pvcResult = false;

            if(Control == null || vrpEntity == null)
            {
                throw new ArgumentException("Kontrolka lub obiekt jest nullem");
            }

            // A connector built without a property only checks its arguments.
            if (EntityProperty != null)
            {
                Cl_BindHelper pvcBindHelper = new Cl_BindHelper();
                object pvcControlValue = pvcBindHelper.GetValueFromControl(Control);

                // Types are compared exactly. Non-nullable targets go through Convert, which turns
                // null into 0, false, DateTime.MinValue or an empty string; non-numeric text, such
                // as an empty TextEdit bound to int, throws FormatException. Nullable targets keep
                // null as null and convert anything else, so a ComboBoxEdit with nothing selected
                // reads 0 and an int? property gets 0, not null.
                if(EntityProperty.PropertyType == typeof(bool)) EntityProperty.SetValue(vrpEntity, Convert.ToBoolean(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(byte)) EntityProperty.SetValue(vrpEntity, Convert.ToByte(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(int)) EntityProperty.SetValue(vrpEntity, Convert.ToInt32(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(long)) EntityProperty.SetValue(vrpEntity, Convert.ToInt64(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(short)) EntityProperty.SetValue(vrpEntity, Convert.ToInt16(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(decimal)) EntityProperty.SetValue(vrpEntity, Convert.ToDecimal(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(DateTime)) EntityProperty.SetValue(vrpEntity, Convert.ToDateTime(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(string)) EntityProperty.SetValue(vrpEntity, Convert.ToString(pvcControlValue), null);
                else
                if (EntityProperty.PropertyType == typeof(bool?)) EntityProperty.SetValue(vrpEntity, pvcControlValue != null ? (bool?)Convert.ToBoolean(pvcControlValue) : null, null);
                else
                if (EntityProperty.PropertyType == typeof(byte?)) EntityProperty.SetValue(vrpEntity, pvcControlValue != null ? (byte?)Convert.ToByte(pvcControlValue) : null, null);
                else
                if (EntityProperty.PropertyType == typeof(int?)) EntityProperty.SetValue(vrpEntity, pvcControlValue != null ? (int?)Convert.ToInt32(pvcControlValue) : null, null);
                else
                if (EntityProperty.PropertyType == typeof(long?)) EntityProperty.SetValue(vrpEntity, pvcControlValue != null ? (long?)Convert.ToInt64(pvcControlValue) : null, null);
                else
                if (EntityProperty.PropertyType == typeof(short?)) EntityProperty.SetValue(vrpEntity, pvcControlValue != null ? (short?)Convert.ToInt16(pvcControlValue) : null, null);
                else
                if (EntityProperty.PropertyType == typeof(decimal?)) EntityProperty.SetValue(vrpEntity, pvcControlValue != null ? (decimal?)Convert.ToDecimal(pvcControlValue) : null, null);
                else
                if (EntityProperty.PropertyType == typeof(DateTime?)) EntityProperty.SetValue(vrpEntity, pvcControlValue != null ? (DateTime?)Convert.ToDateTime(pvcControlValue) : null, null);
                else
                {
                    // Enums and other unlisted types get the raw control value, which must already
                    // be assignable to the property, or SetValue throws ArgumentException.
                    EntityProperty.SetValue(vrpEntity, pvcControlValue, null);
                }
            }

            return pvcResult;
        }

        public virtual void ConnectObjectToControl(object vrpEntity)
        {
            if (Control == null || vrpEntity == null)
            {
                throw new ArgumentException("Kontrolka lub encja jest nullem");
            }

            if (EntityProperty != null)
            {
                // Read by reflection without index arguments, so the property must be a readable
                // property that is not an indexer.
                object pvcEntityValue = EntityProperty.GetValue(vrpEntity, null);

                // A null entity value goes to the control too, so it does not keep the previous
                // entity's value.
                Cl_BindHelper pvcBindHelper = new Cl_BindHelper();
                pvcBindHelper.SetValueToControl(Control, pvcEntityValue);
            }
        }

        /// <summary>
        /// Set only in the constructor; subclasses can read these but not replace them.
        /// </summary>
        protected Control Control { get; private set; }
        protected PropertyInfo EntityProperty { get; private set; }

    }
}

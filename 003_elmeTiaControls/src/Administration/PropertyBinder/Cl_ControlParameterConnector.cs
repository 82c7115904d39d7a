/*
 * Links one control to one named entry of a Cl_ParameterBase and moves the value in either
 * direction through Cl_BindHelper. ConnectToControl copies the stored parameter into the control.
 * BindToParameter reads the control and stores its value as a string, or null when the control
 * yields none. Cl_ParameterBinder keeps one connector per bound control and calls these methods in
 * a loop.
 */
using System;
using System.Windows.Forms;

using elmeTia.Utilities.Parameter;
using elmeTia.Controls.BaseForms.Utilities.ControlEntityConnections;

namespace elmeTia.Controls.Administration.PropertyBinder
{
    /// <summary>
    /// Klasa łącząca parametr kontrolki z polem w parametrach.
    /// </summary>
    public class Cl_ControlParameterConnector
    {
        /// <summary>
        /// Kontrolka wizualna do obsługi parametru.
        /// </summary>
        private readonly Control vrcControl;

        /// <summary>
        /// Nazwa parametru obsługiwana przez kontrolkę.
        /// </summary>
        private readonly string vrcParameterName;

        #region Konstruktor

        public Cl_ControlParameterConnector(Control vrpControl, string vrpParameterName)
        {
            vrcControl = vrpControl;
            vrcParameterName = vrpParameterName;
        }
        #endregion

        #region Metody protected internal

        protected internal bool ConnectToControl(Cl_ParameterBase vrpParameters)
        {
            // Nothing is written when the control is null or the parameter has no value, so the
            // control keeps whatever it already shows; the result is ignored by
            // Cl_ParameterBinder.
            if (Control == null || vrpParameters[vrcParameterName] == null) return false;
            SetControlValue(vrpParameters);

            return false;
        }

        private void SetControlValue(Cl_ParameterBase vrpParameters)
        {
            // A new helper is created on every call, so no helper state carries over between reads
            // and writes.
            var connector = new Cl_BindHelper();
            connector.SetValueToControl(Control, vrpParameters[vrcParameterName]);
        }

        public bool BindToParameter(Cl_ParameterBase vrpParameters)
        {
            bool vrlIsOk = false;

            // Unlike ConnectToControl, a null control throws here instead of being skipped, so one
            // unset control stops the whole BindToParameter loop in Cl_ParameterBinder.
            if (Control == null)
            {
                throw new ArgumentException("Kontrolka jest nullem.");
            }

            var connector = new Cl_BindHelper();
            var value = connector.GetValueFromControl(Control);

            // Any non-null value is stored through ToString, e.g. boolean true becomes "True" and
            // integer 5 becomes "5"; a null value clears the parameter.
            if (value != null)
            {
                vrpParameters[vrcParameterName] = value.ToString();
            }
            else
            {
                vrpParameters[vrcParameterName] = null;
            }            

            return vrlIsOk;
        }
        #endregion

        #region Właściwości

        /// <summary>
        /// Pole tylko do odczytu dostępne dla klas dziedziczących.
        /// </summary>
        protected Control Control
        {
            get { return vrcControl; }
        }

        /// <summary>
        /// Pole tylko do odczytu dostępne dla klas dziedziczących.
        /// </summary>
        protected string ParameterName
        {
            get { return vrcParameterName; }
        }
        #endregion
    }
}

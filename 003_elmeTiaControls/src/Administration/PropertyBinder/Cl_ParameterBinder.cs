/*
 * Collects control-to-parameter connectors over one shared Cl_ParameterBase and applies them in
 * bulk. Bind adds a connector and returns the binder so calls chain, e.g. Bind(a, "X").Bind(b,
 * "Y"). BindToControl and BindToParameter walk the connectors in the order they were added.
 * SaveParameters hands persistence to the parameter object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using elmeTia.Utilities.Parameter;

namespace elmeTia.Controls.Administration.PropertyBinder
{
    public class Cl_ParameterBinder : I_Bindable<Control>
    {
        #region Pola klasowe
        private Cl_ParameterBase vrcParameters;
        #endregion
                
        #region Pola protected

        /// <summary>
        /// Duplicates are not checked: binding one parameter to two controls adds two connectors,
        /// and on BindToParameter the later one's value wins.
        /// </summary>
        protected List<Cl_ControlParameterConnector> vrcConnectors = new List<Cl_ControlParameterConnector>();

        #endregion
        
        #region Konstruktor

        public Cl_ParameterBinder(Cl_ParameterBase vrpParameters)
        {
            vrcParameters = vrpParameters;
        }
        #endregion

        #region Metody publiczne

        public virtual I_Bindable<Control> Bind(Control vrpControl, string vrpParameterName)
        {
            vrcConnectors.Add(new Cl_ControlParameterConnector(vrpControl, vrpParameterName));
            return this;
        }

        public virtual bool BindToControl()
        {
            foreach (var connector in vrcConnectors)
            {
                connector.ConnectToControl(vrcParameters);
            }
            return true;
        }

        public virtual bool BindToParameter()
        {
            foreach (var connector in vrcConnectors)
            {
                connector.BindToParameter(vrcParameters);
            }
            return true;
        }

        public void SaveParameters()
        {
            vrcParameters.SaveParameters();
        }
        #endregion
    }
}

/*
 * A variant of UC_ConnectNavireo that only swaps the license object for Cl_LicenseNexo and keeps
 * the inherited layout, script handling and license saving. Its own components container is
 * disposed before the base control disposes its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using elmeTia.Utilities;
using elmeTia.Controls.SelectDatabase.Utilities;

namespace elmeTia.Controls.SelectDatabase.View
{
    public partial class UC_ConnectNexo : UC_ConnectNavireo
    {
        /// <summary>
        /// Separate from the base class container; this class creates it and disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UC_ConnectNexo()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor assigns CommonProperties, and so calls ShowScriptsGroup, before
        /// this class's InitializeComponent runs.
        /// </summary>
        public UC_ConnectNexo(I_Common vrpCommon)
            : base(vrpCommon)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used by the inherited LoadLicenseFile, so license switching here goes through
        /// Cl_LicenseNexo.
        /// </summary>
        protected override elmeTia.Utilities.License.Cl_LicenseBase GetLicenseObject()
        {
            return new Cl_LicenseNexo(CommonProperties, CommonProperties.CurrentLicense);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}

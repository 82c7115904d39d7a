using System;
using System.Collections.Generic;
using System.Windows.Forms;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.FormManager.Presenter;
using elmeTia.Controls.FormManager.View;
using elmeTia.Utilities;
using elmeTia.Utilities.MultiSystem.Utilities;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Example
{
    /// <summary>
    /// Parametry programu.
    /// </summary>
    public class Cl_CommonProperties : I_Common
    {
        public string ProgramName { get { return "elmeTia Przykład"; } }

        public string ProgramVersion { get { return "1.0.0"; } }

        public I_LicenseDetails CurrentLicense { get; private set; }

        public void SetLicense(I_LicenseDetails vrpLicense)
        {
            CurrentLicense = vrpLicense;
        }
    }

    /// <summary>
    /// Licencja programu dla bazy Subiekta.
    /// </summary>
    public class Cl_LicenseDetails : I_LicenseDetails
    {
        public int ProgramId { get { return 1; } }

        public E_SystemType System { get { return E_SystemType.SUBIEKT; } }

        public IEnumerable<string> Scripts { get { return new string[0]; } }
    }

    public class ClP_Main : ClP_MainBaseForm
    {
        private readonly I_Common vrcCommon = new Cl_CommonProperties();

        public ClP_Main(I_MainBaseForm vrpView)
            : base(vrpView)
        {
        }

        public override I_Common GetCommonObject()
        {
            return vrcCommon;
        }

        public override IEnumerable<I_LicenseDetails> GetLicenses()
        {
            return new I_LicenseDetails[] { new Cl_LicenseDetails() };
        }
    }

    public class Frm_Main : Frm_MainBaseForm
    {
        public override ClP_MainBaseForm CreatePresenter()
        {
            return new ClP_Main(this);
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Frm_Main());
        }
    }
}

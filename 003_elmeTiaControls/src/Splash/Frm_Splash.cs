/*
 * Builds a borderless splash window in code: a centred 450 by 250 white form that stretches the
 * given image, or the built-in resource when the image is null, with a text label docked along the
 * bottom. The timer starts only in OnShown, so the 2000 ms countdown runs from the moment the
 * window appears. Either a tick or a click closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.Properties;

namespace elmeTia.Controls.Splash
{
    /// <summary>
    /// Ekran powitalny po zalogowaniu: obraz, nazwa i wersja programu oraz dane licencji. Zamyka się
    /// sam po chwili albo po kliknięciu.
    /// </summary>
    public class Frm_Splash : XtraForm
    {
        private const int cnsShowTime = 2000;

        private readonly Timer vrcTimer = new Timer();

        public Frm_Splash(string vrpProgramName, bool vrpSelectDatabase, string vrpProgramVersion, string vrpCompanyName,
            string vrpVatNumber, Image vrpSplashImage)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(450, 250);
            BackColor = Color.White;
            BackgroundImage = vrpSplashImage ?? Resources.elmeTiaSplashBase;
            BackgroundImageLayout = ImageLayout.Stretch;

            string vrlText = vrpProgramName + Environment.NewLine + "Wersja: " + vrpProgramVersion;

            // When vrpSelectDatabase is true, the licence lines (company and VAT number) are left
            // out, and only the name and version show.
            if (!vrpSelectDatabase)
            {
                vrlText += Environment.NewLine + Environment.NewLine + "Licencja: " + vrpCompanyName +
                    Environment.NewLine + "NIP: " + vrpVatNumber;
            }

            Label vrlLabel = new Label
            {
                Text = vrlText,
                Dock = DockStyle.Bottom,
                Height = 100,
                Padding = new Padding(12),
                BackColor = Color.Transparent
            };
            // The docked label covers the bottom 100 pixels and takes clicks there, so it needs
            // its own close handler besides the form's.
            vrlLabel.Click += (s, e) => Close();
            Controls.Add(vrlLabel);
            Click += (s, e) => Close();

            vrcTimer.Interval = cnsShowTime;
            vrcTimer.Tick += (s, e) => Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            vrcTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This timer is not in a components container, so it is disposed here; disposing
                // it also stops further ticks.
                vrcTimer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

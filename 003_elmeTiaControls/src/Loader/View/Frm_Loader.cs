using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Controls.Summary.View;

namespace elmeTia.Controls.Loader.View
{
    /// <summary>
    /// Okno "proszę czekać" Cl_Loader: tytuł, wiersz tekstu, pasek postępu i pozostały czas.
    /// Zamyka je tylko loader (CloseWindow), gdy akcja się skończy.
    /// </summary>
    internal class Frm_Loader : XtraForm, I_ETAView
    {
        private LabelControl lblCaption;
        private LabelControl lblText;
        private ProgressBar prgProgress;
        private LabelControl lblTimeLeft;
        private bool vrcCanClose;

        public Frm_Loader(string vrpCaption)
        {
            InitializeComponent();
            Text = vrpCaption;
            lblCaption.Text = vrpCaption;
        }

        public void SetText(string vrpText)
        {
            lblText.Text = vrpText;
        }

        public void ShowProgress(int vrpMinimum, int vrpMaximum)
        {
            prgProgress.Minimum = vrpMinimum;
            prgProgress.Maximum = vrpMaximum;
            prgProgress.Value = vrpMinimum;
            prgProgress.Visible = true;
        }

        public void SetProgress(int vrpValue)
        {
            prgProgress.Value = Math.Max(prgProgress.Minimum, Math.Min(prgProgress.Maximum, vrpValue));
        }

        public void CloseWindow()
        {
            vrcCanClose = true;
            Close();
        }

        public string TimeLeft
        {
            set { InvokeOnWindow(() => lblTimeLeft.Text = "Pozostały czas: " + value); }
        }

        public void ShowETAControls()
        {
            InvokeOnWindow(() => lblTimeLeft.Visible = true);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Okna nie zamyka użytkownik, tylko koniec akcji.
            e.Cancel = !vrcCanClose;
            base.OnFormClosing(e);
        }

        private void InvokeOnWindow(Action vrpAction)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { if (!IsDisposed) vrpAction(); }));
            }
            else
            {
                vrpAction();
            }
        }

        private void InitializeComponent()
        {
            this.lblCaption = new LabelControl();
            this.lblText = new LabelControl();
            this.prgProgress = new ProgressBar();
            this.lblTimeLeft = new LabelControl();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = false;
            this.lblCaption.Font = new Font(this.Font, FontStyle.Bold);
            this.lblCaption.Location = new Point(12, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(376, 18);
            // 
            // lblText
            // 
            this.lblText.AutoSize = false;
            this.lblText.Location = new Point(12, 36);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(376, 18);
            // 
            // prgProgress
            // 
            this.prgProgress.Location = new Point(12, 60);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new Size(376, 18);
            this.prgProgress.Visible = false;
            // 
            // lblTimeLeft
            // 
            this.lblTimeLeft.AutoSize = false;
            this.lblTimeLeft.Location = new Point(12, 84);
            this.lblTimeLeft.Name = "lblTimeLeft";
            this.lblTimeLeft.Size = new Size(376, 18);
            this.lblTimeLeft.Text = "Pozostały czas: Obliczanie...";
            this.lblTimeLeft.Visible = false;
            // 
            // Frm_Loader
            // 
            this.ClientSize = new Size(400, 112);
            this.ControlBox = false;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.lblTimeLeft);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Frm_Loader";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}

// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Shows hint text at a screen point, backed by a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly System.Windows.Forms.ToolTip vrcToolTip = new System.Windows.Forms.ToolTip();
        private IWin32Window vrcShownOn;

        public int AutoPopDelay { get; set; } = 5000;
        public int InitialDelay { get; set; } = 500;
        public bool AllowHtmlText { get; set; }

        public void ShowHint(string text, Point screenPoint)
        {
            Form vrlForm = Form.ActiveForm;
            if (vrlForm == null || string.IsNullOrEmpty(text))
            {
                HideHint();
                return;
            }
            if (AllowHtmlText)
            {
                text = Regex.Replace(text.Replace("<br>", "\n"), "<[^>]*>", string.Empty);
            }
            Point vrlClient = vrlForm.PointToClient(screenPoint);
            vrlClient.Offset(12, 16);
            vrcToolTip.Show(text, vrlForm, vrlClient, AutoPopDelay);
            vrcShownOn = vrlForm;
        }

        public void HideHint()
        {
            if (vrcShownOn != null)
            {
                vrcToolTip.Hide(vrcShownOn);
                vrcShownOn = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                vrcToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

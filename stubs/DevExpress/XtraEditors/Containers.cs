// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    /// <summary>Base of the editors: a plain Control with a tooltip text.</summary>
    public class BaseControl : Control
    {
        private static readonly System.Windows.Forms.ToolTip vrsToolTip = new System.Windows.Forms.ToolTip();
        private string vrcToolTip;

        public string ToolTip
        {
            get { return vrcToolTip; }
            set
            {
                vrcToolTip = value;
                vrsToolTip.SetToolTip(this, value);
                ApplyToolTip(vrsToolTip, value);
            }
        }

        /// <summary>Lets an editor give the tooltip to its inner controls too.</summary>
        internal virtual void ApplyToolTip(System.Windows.Forms.ToolTip toolTip, string text) { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseBackColor && Appearance.BackColor != BackColor && !Appearance.BackColor.IsEmpty)
            {
                BackColor = Appearance.BackColor;
            }
            base.OnPaint(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit()
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty)
            {
                BackColor = Appearance.BackColor;
            }
        }
    }

    /// <summary>Panel with a caption bar (Text) above its children.</summary>
    public class GroupControl : PanelControl
    {
        private bool vrcShowCaption = true;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public bool ShowCaption
        {
            get { return vrcShowCaption; }
            set { vrcShowCaption = value; PerformLayout(); Invalidate(); }
        }

        public bool UseDisabledStatePainter { get; set; } = true;

        private int CaptionHeight { get { return vrcShowCaption ? Font.Height + 6 : 0; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle vrlRect = base.DisplayRectangle;
                int vrlCaption = CaptionHeight;
                return new Rectangle(vrlRect.X, vrlRect.Y + vrlCaption, vrlRect.Width, Math.Max(0, vrlRect.Height - vrlCaption));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (vrcShowCaption)
            {
                Rectangle vrlCaption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
                using (Brush vrlBrush = new SolidBrush(SystemColors.ControlLight))
                {
                    e.Graphics.FillRectangle(vrlBrush, vrlCaption);
                }
                using (Font vrlFont = new Font(Font, FontStyle.Bold))
                {
                    TextRenderer.DrawText(e.Graphics, " " + Text, vrlFont, vrlCaption,
                        Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }

    /// <summary>Panel shown as the popup of a PopupContainerEdit.</summary>
    [ToolboxItem(false)]
    public class PopupContainerControl : PanelControl
    {
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
    }
}

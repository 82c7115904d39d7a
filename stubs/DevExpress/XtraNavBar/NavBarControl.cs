// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Navigation bar drawn as one control: each visible group is a caption band followed, when
    /// expanded, by its visible links. A click on a link raises LinkClicked, a click on a group
    /// caption toggles Expanded; with AllowDrag links can be dragged to a new place in a group.
    /// </summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        private const int vrcCaptionHeight = 24;
        private const int vrcLinkHeight = 26;
        private const int vrcLargeLinkHeight = 44;

        private readonly List<Entry> vrcEntries = new List<Entry>();
        private readonly ToolTip vrcToolTip = new ToolTip();
        private bool vrcLayoutValid;
        private NavBarItemLink vrcHotLink;
        private NavBarItemLink vrcPressedLink;
        private Point vrcPressedPoint;
        private bool vrcDragged;
        private NavBarDragDrop vrcDragDropFlags;

        private sealed class Entry
        {
            public Rectangle Bounds;
            public Rectangle ImageBounds;
            public NavBarGroup Group;
            public NavBarItemLink Link;
        }

        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarDragDropEventHandler NavDragDrop;

        public NavBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint, true);
            Groups = new NavGroupCollection(this);
            Items = new NavItemCollection(this);
            OptionsNavPane = new NavPaneOptions();
            BackColor = SystemColors.Window;
        }

        public NavGroupCollection Groups { get; private set; }

        public NavItemCollection Items { get; private set; }

        /// <summary>
        /// Nothing in this stub reads these options, while in DevExpress they shape the navigation
        /// pane: its width, expand button, overflow panel and splitter.
        /// </summary>
        public NavPaneOptions OptionsNavPane { get; private set; }

        /// <summary>
        /// Only stored: every visible group is drawn, and a caption click toggles Expanded without
        /// touching ActiveGroup, unlike the DevExpress navigation pane view, which shows the links
        /// of the active group.
        /// </summary>
        public NavBarGroup ActiveGroup { get; set; }

        /// <summary>
        /// Only an ImageCollection is read (see ImageOf), so any other image list set here gives
        /// the links no image, whereas DevExpress also takes a WinForms ImageList.
        /// </summary>
        public object LargeImages { get; set; }

        public BaseViewInfoRegistrator View { get; set; }

        public NavBarDragDrop DragDropFlags
        {
            get { return vrcDragDropFlags; }
            set
            {
                vrcDragDropFlags = value;
                AllowDrop = value != NavBarDragDrop.None;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnElementChanged();
        }

        internal void OnElementChanged()
        {
            vrcLayoutValid = false;
            Invalidate();
        }

        /// <summary>What lies under a point given in client coordinates.</summary>
        public NavBarHitInfo CalcHitInfo(Point p)
        {
            EnsureLayout();
            foreach (Entry vrlEntry in vrcEntries)
            {
                if (!vrlEntry.Bounds.Contains(p))
                    continue;
                if (vrlEntry.Link == null)
                    return new NavBarHitInfo(p, NavBarHitTest.GroupCaption, vrlEntry.Group, null);
                return new NavBarHitInfo(p, vrlEntry.ImageBounds.Contains(p) ? NavBarHitTest.LinkImage : NavBarHitTest.LinkCaption,
                    vrlEntry.Group, vrlEntry.Link);
            }
            return new NavBarHitInfo(p, NavBarHitTest.None, null, null);
        }

        private void EnsureLayout()
        {
            if (vrcLayoutValid)
                return;
            vrcEntries.Clear();
            int vrlTop = 0;
            foreach (NavBarGroup vrlGroup in Groups)
            {
                if (!vrlGroup.Visible)
                    continue;
                vrcEntries.Add(new Entry { Bounds = new Rectangle(0, vrlTop, ClientSize.Width, vrcCaptionHeight), Group = vrlGroup });
                vrlTop += vrcCaptionHeight;
                if (!vrlGroup.Expanded)
                    continue;
                foreach (NavBarItemLink vrlLink in vrlGroup.ItemLinks)
                {
                    if (!vrlLink.Item.Visible)
                        continue;
                    Image vrlImage = ImageOf(vrlLink);
                    // Link height depends only on whether the link has an image (44 with one, 26
                    // without) and GroupStyle is ignored, whereas DevExpress lays links out by the
                    // group's style.
                    int vrlHeight = vrlImage != null ? vrcLargeLinkHeight : vrcLinkHeight;
                    Rectangle vrlImageBounds = vrlImage != null ? new Rectangle(6, vrlTop + 4, vrlHeight - 8, vrlHeight - 8) : Rectangle.Empty;
                    vrcEntries.Add(new Entry
                    {
                        Bounds = new Rectangle(0, vrlTop, ClientSize.Width, vrlHeight),
                        ImageBounds = vrlImageBounds,
                        Group = vrlGroup,
                        Link = vrlLink
                    });
                    vrlTop += vrlHeight;
                }
            }
            vrcLayoutValid = true;
        }

        /// <summary>The item's own large image, else the one at LargeImageIndex in LargeImages.</summary>
        private Image ImageOf(NavBarItemLink vrpLink)
        {
            ImageCollection vrlImages = LargeImages as ImageCollection;
            return vrpLink.Item.LargeImage ?? (vrlImages != null ? vrlImages.Images[vrpLink.Item.LargeImageIndex] : null);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            OnElementChanged();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            EnsureLayout();
            foreach (Entry vrlEntry in vrcEntries)
            {
                if (vrlEntry.Link == null)
                {
                    e.Graphics.FillRectangle(SystemBrushes.ControlLight, vrlEntry.Bounds);
                    e.Graphics.DrawLine(SystemPens.ControlDark, vrlEntry.Bounds.Left, vrlEntry.Bounds.Bottom - 1, vrlEntry.Bounds.Right, vrlEntry.Bounds.Bottom - 1);
                    using (Font vrlBold = new Font(Font, FontStyle.Bold))
                        TextRenderer.DrawText(e.Graphics, vrlEntry.Group.Caption, vrlBold, Rectangle.Inflate(vrlEntry.Bounds, -6, 0), ForeColor,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    continue;
                }
                if (vrlEntry.Link == vrcHotLink)
                    e.Graphics.FillRectangle(SystemBrushes.GradientInactiveCaption, vrlEntry.Bounds);
                Image vrlImage = ImageOf(vrlEntry.Link);
                if (vrlImage != null)
                    e.Graphics.DrawImage(vrlImage, vrlEntry.ImageBounds);
                int vrlLeft = vrlImage != null ? vrlEntry.ImageBounds.Right + 6 : 14;
                Rectangle vrlText = new Rectangle(vrlLeft, vrlEntry.Bounds.Top, vrlEntry.Bounds.Width - vrlLeft - 2, vrlEntry.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, vrlEntry.Link.Item.Caption, Font, vrlText, ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            vrcDragged = false;
            vrcPressedLink = e.Button == MouseButtons.Left ? CalcHitInfo(e.Location).Link : null;
            vrcPressedPoint = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            NavBarItemLink vrlLink = CalcHitInfo(e.Location).Link;
            if (vrlLink != vrcHotLink)
            {
                vrcHotLink = vrlLink;
                Cursor = vrlLink != null ? Cursors.Hand : Cursors.Default;
                vrcToolTip.SetToolTip(this, vrlLink != null ? vrlLink.Item.Hint : null);
                Invalidate();
            }
            base.OnMouseMove(e);
            if (vrcPressedLink != null && e.Button == MouseButtons.Left && (vrcDragDropFlags & NavBarDragDrop.AllowDrag) != 0)
            {
                Size vrlDragSize = SystemInformation.DragSize;
                Rectangle vrlDragRect = new Rectangle(vrcPressedPoint.X - vrlDragSize.Width / 2, vrcPressedPoint.Y - vrlDragSize.Height / 2,
                    vrlDragSize.Width, vrlDragSize.Height);
                if (!vrlDragRect.Contains(e.Location))
                {
                    NavBarItemLink vrlDragged = vrcPressedLink;
                    vrcPressedLink = null;
                    vrcDragged = true;
                    DoDragDrop(new DataObject(vrlDragged), DragDropEffects.Move);
                }
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            if (vrcHotLink != null)
            {
                vrcHotLink = null;
                Cursor = Cursors.Default;
                Invalidate();
            }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || vrcDragged)
                return;
            NavBarHitInfo vrlHit = CalcHitInfo(e.Location);
            if (vrlHit.Link != null)
            {
                vrlHit.Link.Item.RaiseLinkClicked(vrlHit.Link);
                if (LinkClicked != null)
                    LinkClicked(this, new NavBarLinkEventArgs(vrlHit.Link));
            }
            else if (vrlHit.HitTest == NavBarHitTest.GroupCaption)
            {
                vrlHit.Group.Expanded = !vrlHit.Group.Expanded;
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            if (drgevent.Data.GetDataPresent(typeof(NavBarItemLink)))
                drgevent.Effect = DragDropEffects.Move;
        }

        /// <summary>Finds the target group and index, raises NavDragDrop, then moves the link in its group.</summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            NavBarItemLink vrlLink = drgevent.Data.GetData(typeof(NavBarItemLink)) as NavBarItemLink;
            if (vrlLink == null)
                return;
            EnsureLayout();
            Point vrlPoint = PointToClient(new Point(drgevent.X, drgevent.Y));
            NavBarGroup vrlGroup = null;
            int vrlPosition = 0;
            foreach (Entry vrlEntry in vrcEntries)
            {
                if (vrlEntry.Bounds.Top > vrlPoint.Y)
                    break;
                vrlGroup = vrlEntry.Group;
                vrlPosition = vrlEntry.Link == null ? 0 : vrlGroup.ItemLinks.IndexOf(vrlEntry.Link)
                    + (vrlPoint.Y > vrlEntry.Bounds.Top + vrlEntry.Bounds.Height / 2 ? 1 : 0);
            }
            if (vrlGroup == null)
                return;
            NavBarDragDropEventArgs vrlArgs = new NavBarDragDropEventArgs(drgevent.Data, drgevent.KeyState, drgevent.X, drgevent.Y,
                drgevent.AllowedEffect, drgevent.Effect, vrlGroup, vrlPosition);
            if (NavDragDrop != null)
                NavDragDrop(this, vrlArgs);
            int vrlOld = vrlGroup.ItemLinks.IndexOf(vrlLink);
            // A link dropped on another group is not in that group's ItemLinks, so vrlOld is -1
            // and nothing moves, while DevExpress can move a link into another group when drop is
            // allowed.
            if (vrlArgs.Effect != DragDropEffects.None && vrlOld >= 0)
            {
                vrlGroup.ItemLinks.RemoveAt(vrlOld);
                vrlGroup.ItemLinks.Insert(vrlPosition > vrlOld ? vrlPosition - 1 : vrlPosition, vrlLink);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                vrcToolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class NavBarHitInfo
    {
        internal NavBarHitInfo(Point vrpHitPoint, NavBarHitTest vrpHitTest, NavBarGroup vrpGroup, NavBarItemLink vrpLink)
        {
            HitPoint = vrpHitPoint;
            HitTest = vrpHitTest;
            Group = vrpGroup;
            Link = vrpLink;
        }

        public Point HitPoint { get; private set; }

        public NavBarHitTest HitTest { get; private set; }

        public NavBarGroup Group { get; private set; }

        public NavBarItemLink Link { get; private set; }
    }
}

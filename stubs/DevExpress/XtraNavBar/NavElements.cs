// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    [Flags]
    public enum NavBarDragDrop { None = 0, AllowDrag = 1, AllowDrop = 2 }

    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList }

    public enum NavBarImage { Default, Small, Large }

    public enum NavBarHitTest { None, GroupCaption, Link, LinkImage, LinkCaption }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; private set; }
    }

    public delegate void NavBarDragDropEventHandler(object sender, NavBarDragDropEventArgs e);

    /// <summary>A link dropped on the bar: the target group and the index the link goes to.</summary>
    public class NavBarDragDropEventArgs : DragEventArgs
    {
        public NavBarDragDropEventArgs(IDataObject data, int keyState, int x, int y, DragDropEffects allowedEffect,
            DragDropEffects effect, NavBarGroup group, int insertPosition)
            : base(data, keyState, x, y, allowedEffect, effect)
        {
            Group = group;
            InsertPosition = insertPosition;
        }

        public NavBarGroup Group { get; private set; }

        /// <summary>Index in the group's links before which the link is put (links before the move).</summary>
        public int InsertPosition { get; private set; }
    }

    /// <summary>Common part of groups and items; a change redraws the bar.</summary>
    public abstract class NavElement
    {
        private string vrcCaption = "";
        private bool vrcVisible = true;
        private Image vrcLargeImage;

        internal NavBarControl NavBar { get; set; }

        public string Name { get; set; }

        public string Hint { get; set; }

        /// <summary>
        /// Never read in this stub, because links use only large images, whereas DevExpress shows
        /// small images for the small-icon group styles.
        /// </summary>
        public int SmallImageIndex { get; set; } = -1;

        public int LargeImageIndex { get; set; } = -1;

        public string Caption
        {
            get { return vrcCaption; }
            set { vrcCaption = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return vrcVisible; }
            set { vrcVisible = value; Changed(); }
        }

        public Image LargeImage
        {
            get { return vrcLargeImage; }
            set { vrcLargeImage = value; Changed(); }
        }

        protected void Changed()
        {
            if (NavBar != null)
                NavBar.OnElementChanged();
        }
    }

    public class NavBarGroup : NavElement
    {
        private bool vrcExpanded = true;

        public NavBarGroup()
        {
            ItemLinks = new NavLinkCollection(this);
        }

        public NavLinkCollection ItemLinks { get; private set; }

        /// <summary>True while the group's links are shown; a click on the caption toggles it.</summary>
        public bool Expanded
        {
            get { return vrcExpanded; }
            set { vrcExpanded = value; Changed(); }
        }

        public NavBarGroupStyle GroupStyle { get; set; }

        /// <summary>
        /// Stored only: group captions are drawn as bold text with no image, unlike DevExpress,
        /// where this chooses the image shown beside the caption.
        /// </summary>
        public NavBarImage GroupCaptionUseImage { get; set; }

        internal void OnLinksChanged()
        {
            Changed();
        }
    }

    public class NavBarItem : NavElement
    {
        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink vrpLink)
        {
            if (LinkClicked != null)
                LinkClicked(this, new NavBarLinkEventArgs(vrpLink));
        }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem vrpItem, NavBarGroup vrpGroup)
        {
            Item = vrpItem;
            Group = vrpGroup;
        }

        public NavBarItem Item { get; private set; }

        public NavBarGroup Group { get; private set; }

        public string Caption
        {
            get { return Item.Caption; }
        }
    }

    public class NavGroupCollection : Collection<NavBarGroup>
    {
        private readonly NavBarControl vrcNavBar;

        internal NavGroupCollection(NavBarControl vrpNavBar)
        {
            vrcNavBar = vrpNavBar;
        }

        public NavBarGroup Add()
        {
            NavBarGroup vrlGroup = new NavBarGroup();
            Add(vrlGroup);
            return vrlGroup;
        }

        protected override void InsertItem(int index, NavBarGroup item)
        {
            item.NavBar = vrcNavBar;
            base.InsertItem(index, item);
            vrcNavBar.OnElementChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            vrcNavBar.OnElementChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            vrcNavBar.OnElementChanged();
        }
    }

    public class NavItemCollection : Collection<NavBarItem>
    {
        private readonly NavBarControl vrcNavBar;

        internal NavItemCollection(NavBarControl vrpNavBar)
        {
            vrcNavBar = vrpNavBar;
        }

        public NavBarItem Add()
        {
            NavBarItem vrlItem = new NavBarItem();
            Add(vrlItem);
            return vrlItem;
        }

        protected override void InsertItem(int index, NavBarItem item)
        {
            item.NavBar = vrcNavBar;
            base.InsertItem(index, item);
        }
    }

    public class NavLinkCollection : Collection<NavBarItemLink>
    {
        private readonly NavBarGroup vrcGroup;

        internal NavLinkCollection(NavBarGroup vrpGroup)
        {
            vrcGroup = vrpGroup;
        }

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink vrlLink = new NavBarItemLink(item, vrcGroup);
            Add(vrlLink);
            return vrlLink;
        }

        protected override void InsertItem(int index, NavBarItemLink item)
        {
            base.InsertItem(index, item);
            vrcGroup.OnLinksChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            vrcGroup.OnLinksChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            vrcGroup.OnLinksChanged();
        }
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }

        public bool ShowExpandButton { get; set; } = true;

        public bool ShowOverflowPanel { get; set; } = true;

        public bool ShowSplitter { get; set; } = true;
    }
}

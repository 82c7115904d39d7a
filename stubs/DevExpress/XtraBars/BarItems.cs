// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    /// <summary>Where a link is shown; decides which ToolStripItem stands for it.</summary>
    internal enum BarLinkPlace { Menu, DropDown, ToolBar, Status }

    /// <summary>
    /// A command of the bars. Every link of the item is shown as a ToolStripItem; caption,
    /// visibility and state changes go to all of them, and a click raises ItemClick.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> vrcViews = new List<ToolStripItem>();
        private string vrcCaption = "";
        private string vrcHint;
        private bool vrcEnabled = true;
        private BarItemVisibility vrcVisibility = BarItemVisibility.Always;
        private BarItemLinkAlignment vrcAlignment = BarItemLinkAlignment.Default;

        public event ItemClickEventHandler ItemClick;

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        public int Id { get; set; }

        public int ImageIndex { get; set; } = -1;

        public BorderStyles Border { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public string Caption
        {
            get { return vrcCaption; }
            set { vrcCaption = value ?? ""; UpdateViews(); }
        }

        public string Hint
        {
            get { return vrcHint; }
            set { vrcHint = value; UpdateViews(); }
        }

        public bool Enabled
        {
            get { return vrcEnabled; }
            set { vrcEnabled = value; UpdateViews(); }
        }

        public BarItemVisibility Visibility
        {
            get { return vrcVisibility; }
            set { vrcVisibility = value; UpdateViews(); }
        }

        public BarItemLinkAlignment Alignment
        {
            get { return vrcAlignment; }
            set { vrcAlignment = value; UpdateViews(); }
        }

        protected virtual void OnClick(BarItemLink vrpLink)
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this, vrpLink));
        }

        internal ToolStripItem CreateView(BarItemLink vrpLink, BarLinkPlace vrpPlace)
        {
            ToolStripItem vrlView = CreateViewCore(vrpPlace);
            vrlView.Tag = vrpLink;
            vrlView.Click += (s, e) => OnClick(vrpLink);
            vrcViews.Add(vrlView);
            UpdateView(vrlView);
            return vrlView;
        }

        private protected virtual ToolStripItem CreateViewCore(BarLinkPlace vrpPlace)
        {
            return vrpPlace == BarLinkPlace.ToolBar || vrpPlace == BarLinkPlace.Status
                ? (ToolStripItem)new ToolStripButton() : new ToolStripMenuItem();
        }

        internal void RemoveView(ToolStripItem vrpView)
        {
            vrcViews.Remove(vrpView);
        }

        internal IEnumerable<ToolStripItem> Views
        {
            get { return vrcViews; }
        }

        private void UpdateViews()
        {
            foreach (ToolStripItem vrlView in vrcViews)
                UpdateView(vrlView);
        }

        protected virtual void UpdateView(ToolStripItem vrpView)
        {
            vrpView.Text = vrcCaption;
            vrpView.ToolTipText = !string.IsNullOrEmpty(vrcHint) ? vrcHint : SuperTip?.ToString();
            vrpView.Image = Manager != null && Manager.Images is ImageCollection ? ((ImageCollection)Manager.Images).Images[ImageIndex] : null;
            vrpView.Enabled = vrcEnabled;
            vrpView.Available = vrcVisibility != BarItemVisibility.Never;
            vrpView.Alignment = vrcAlignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }

        /// <summary>Fills a strip or a drop-down from links, a separator before each group start.</summary>
        internal static void FillViews(ToolStripItemCollection vrpItems, BarItemLinkCollection vrpLinks, BarLinkPlace vrpPlace)
        {
            foreach (BarItemLink vrlLink in vrpLinks)
            {
                if (vrlLink.BeginGroup && vrpItems.Count > 0)
                    vrpItems.Add(new ToolStripSeparator());
                vrpItems.Add(vrlLink.Item.CreateView(vrlLink, vrpPlace));
            }
        }

        internal static void ClearViews(ToolStripItemCollection vrpItems)
        {
            List<ToolStripItem> vrlOld = new List<ToolStripItem>();
            foreach (ToolStripItem vrlItem in vrpItems)
                vrlOld.Add(vrlItem);
            vrpItems.Clear();
            foreach (ToolStripItem vrlItem in vrlOld)
            {
                BarItemLink vrlLink = vrlItem.Tag as BarItemLink;
                if (vrlLink != null)
                    vrlLink.Item.RemoveView(vrlItem);
                ToolStripDropDownItem vrlDropDown = vrlItem as ToolStripDropDownItem;
                if (vrlDropDown != null)
                    ClearViews(vrlDropDown.DropDownItems);
                vrlItem.Dispose();
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>Plain text, e.g. the status text; shown as a label.</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;

        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;

        public int Width { get; set; }

        private protected override ToolStripItem CreateViewCore(BarLinkPlace vrpPlace)
        {
            if (vrpPlace == BarLinkPlace.Status)
                return new ToolStripStatusLabel();
            if (vrpPlace == BarLinkPlace.ToolBar)
                return new ToolStripLabel();
            return base.CreateViewCore(vrpPlace);
        }

        protected override void UpdateView(ToolStripItem vrpView)
        {
            base.UpdateView(vrpView);
            if (AutoSize == BarStaticItemSize.None && Width > 0)
            {
                vrpView.AutoSize = false;
                vrpView.Width = Width;
            }
            vrpView.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter
                : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }

    /// <summary>A menu whose links drop down; a click on its header also raises ItemClick.</summary>
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection vrcItemLinks;
        private readonly LinksInfo vrcLinksPersistInfo;

        public BarSubItem()
        {
            vrcItemLinks = new BarItemLinkCollection(OnLinksChanged);
            vrcLinksPersistInfo = new LinksInfo(vrcItemLinks);
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return vrcItemLinks; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return vrcLinksPersistInfo; }
        }

        private protected override ToolStripItem CreateViewCore(BarLinkPlace vrpPlace)
        {
            ToolStripDropDownItem vrlView = vrpPlace == BarLinkPlace.ToolBar || vrpPlace == BarLinkPlace.Status
                ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
            FillViews(vrlView.DropDownItems, vrcItemLinks, BarLinkPlace.DropDown);
            return vrlView;
        }

        private void OnLinksChanged()
        {
            foreach (ToolStripItem vrlView in new List<ToolStripItem>(Views))
            {
                ToolStripDropDownItem vrlDropDown = (ToolStripDropDownItem)vrlView;
                ClearViews(vrlDropDown.DropDownItems);
                FillViews(vrlDropDown.DropDownItems, vrcItemLinks, BarLinkPlace.DropDown);
            }
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem vrpItem, bool vrpBeginGroup)
        {
            Item = vrpItem;
            BeginGroup = vrpBeginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    /// <summary>The links of a bar or a sub-menu; every change rebuilds the owner's strip.</summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        private readonly Action vrcChanged;

        internal BarItemLinkCollection(Action vrpChanged)
        {
            vrcChanged = vrpChanged;
        }

        public BarItemLink Add(BarItem vrpItem)
        {
            return Add(vrpItem, false);
        }

        public BarItemLink Add(BarItem vrpItem, bool vrpBeginGroup)
        {
            BarItemLink vrlLink = new BarItemLink(vrpItem, vrpBeginGroup);
            Add(vrlLink);
            return vrlLink;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            vrcChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            vrcChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            vrcChanged();
        }
    }

    /// <summary>Designer form of the initial links: only the item and the group start count.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false) { }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip)
            : this(item, beginGroup) { }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection vrcLinks;

        internal LinksInfo(BarItemLinkCollection vrpLinks)
        {
            vrcLinks = vrpLinks;
        }

        public void AddRange(LinkPersistInfo[] vrpInfos)
        {
            foreach (LinkPersistInfo vrlInfo in vrpInfos)
                Add(vrlInfo);
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            vrcLinks.Add(item.Item, item.BeginGroup);
        }
    }
}

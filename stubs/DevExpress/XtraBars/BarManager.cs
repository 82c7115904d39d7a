// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Owns the bars of a form and builds them as WinForms strips: the main menu as a MenuStrip,
    /// the status bar as a StatusStrip, the other bars as ToolStrips, placed in the dock control
    /// of their side (or straight on the form).
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly Bars vrcBars;
        private readonly BarManagerItems vrcItems;
        private readonly BarDockControls vrcDockControls = new BarDockControls();
        private Control vrcForm;
        private int vrcInitCount;

        public BarManager()
        {
            vrcBars = new Bars(this);
            vrcItems = new BarManagerItems(this);
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public Bars Bars
        {
            get { return vrcBars; }
        }

        public BarManagerItems Items
        {
            get { return vrcItems; }
        }

        public BarDockControls DockControls
        {
            get { return vrcDockControls; }
        }

        public Control Form
        {
            get { return vrcForm; }
            set { vrcForm = value; Build(); }
        }

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public object Images { get; set; }

        public int MaxItemId { get; set; }

        public bool AllowCustomization { get; set; } = true;

        public bool AllowQuickCustomization { get; set; } = true;

        public bool AllowShowToolbarsPopup { get; set; } = true;

        public void BeginInit()
        {
            vrcInitCount++;
        }

        public void EndInit()
        {
            if (vrcInitCount > 0)
                vrcInitCount--;
            Build();
        }

        /// <summary>Closes every open menu of the bars.</summary>
        public void CloseMenus()
        {
            foreach (Bar vrlBar in vrcBars)
            {
                if (vrlBar.Strip != null)
                    CloseDropDowns(vrlBar.Strip.Items);
            }
        }

        private static void CloseDropDowns(ToolStripItemCollection vrpItems)
        {
            foreach (ToolStripItem vrlItem in vrpItems)
            {
                ToolStripDropDownItem vrlDropDown = vrlItem as ToolStripDropDownItem;
                if (vrlDropDown != null)
                {
                    CloseDropDowns(vrlDropDown.DropDownItems);
                    if (vrlDropDown.DropDown.Visible)
                        vrlDropDown.HideDropDown();
                }
            }
        }

        internal void Build()
        {
            if (vrcInitCount > 0 || vrcForm == null)
                return;
            Place(BarDockStyle.Top, DockStyle.Top);
            Place(BarDockStyle.Bottom, DockStyle.Bottom);
        }

        private void Place(BarDockStyle vrpSide, DockStyle vrpDock)
        {
            Control vrlHost = vrcDockControls.FirstOrDefault(d => d.Dock == vrpDock && d.Parent != null) ?? vrcForm;
            // Top to bottom as seen on screen; the status bar is always the lowest.
            List<Bar> vrlBars = vrcBars.Where(b => b.DockStyle == vrpSide)
                .OrderBy(b => b == StatusBar ? 1 : 0).ThenBy(b => b.DockRow).ThenBy(b => b.DockCol).ToList();
            vrlHost.SuspendLayout();
            // A docked control with a higher index is laid out first, so the first bar goes last.
            for (int i = vrlBars.Count - 1; i >= 0; i--)
            {
                ToolStrip vrlStrip = vrlBars[i].EnsureStrip();
                vrlStrip.Dock = vrlHost == vrcForm ? vrpDock : DockStyle.Top;
                if (vrlStrip.Parent != null)
                    vrlStrip.Parent.Controls.Remove(vrlStrip);
                vrlHost.Controls.Add(vrlStrip);
                MenuStrip vrlMenu = vrlStrip as MenuStrip;
                Form vrlForm = vrcForm as Form;
                if (vrlMenu != null && vrlForm != null)
                    vrlForm.MainMenuStrip = vrlMenu;
            }
            vrlHost.ResumeLayout(true);
        }
    }

    /// <summary>One menu bar, tool bar or status bar.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Bar : Component
    {
        private readonly BarItemLinkCollection vrcItemLinks;
        private readonly LinksInfo vrcLinksPersistInfo;
        private readonly BarOptions vrcOptionsBar = new BarOptions();
        private ToolStrip vrcStrip;

        public Bar()
        {
            vrcItemLinks = new BarItemLinkCollection(Rebuild);
            vrcLinksPersistInfo = new LinksInfo(vrcItemLinks);
        }

        public BarManager Manager { get; internal set; }

        public string BarName { get; set; }

        public string Text { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarOptions OptionsBar
        {
            get { return vrcOptionsBar; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return vrcLinksPersistInfo; }
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return vrcItemLinks; }
        }

        public void ClearLinks()
        {
            vrcItemLinks.Clear();
        }

        public void AddItem(BarItem item)
        {
            vrcItemLinks.Add(item);
        }

        internal ToolStrip Strip
        {
            get { return vrcStrip; }
        }

        internal ToolStrip EnsureStrip()
        {
            if (vrcStrip == null)
            {
                if (Manager != null && Manager.MainMenu == this)
                    vrcStrip = new MenuStrip();
                else if (Manager != null && Manager.StatusBar == this)
                    vrcStrip = new StatusStrip();
                else
                    vrcStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                vrcStrip.Text = Text;
                vrcStrip.ShowItemToolTips = true;
                Rebuild();
            }
            return vrcStrip;
        }

        private BarLinkPlace Place
        {
            get
            {
                if (vrcStrip is MenuStrip)
                    return BarLinkPlace.Menu;
                return vrcStrip is StatusStrip ? BarLinkPlace.Status : BarLinkPlace.ToolBar;
            }
        }

        private void Rebuild()
        {
            if (vrcStrip == null)
                return;
            vrcStrip.SuspendLayout();
            BarItem.ClearViews(vrcStrip.Items);
            BarItem.FillViews(vrcStrip.Items, vrcItemLinks, Place);
            vrcStrip.ResumeLayout(true);
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool AllowRename { get; set; }

        public bool DisableCustomization { get; set; }

        public bool DrawDragBorder { get; set; } = true;

        public bool MultiLine { get; set; }

        public bool UseWholeRow { get; set; }
    }

    /// <summary>The area of one form side that holds the strips of that side.</summary>
    public class BarDockControl : Control
    {
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if ((Dock == DockStyle.Top || Dock == DockStyle.Bottom) && Controls.Count > 0)
            {
                int vrlHeight = 0;
                foreach (Control vrlChild in Controls)
                {
                    if (vrlChild.Visible)
                        vrlHeight += vrlChild.Height;
                }
                if (Height != vrlHeight)
                    Height = vrlHeight;
            }
        }
    }

    public class Bars : Collection<Bar>
    {
        private readonly BarManager vrcManager;

        internal Bars(BarManager vrpManager)
        {
            vrcManager = vrpManager;
        }

        public void AddRange(Bar[] b)
        {
            foreach (Bar vrlBar in b)
                Add(vrlBar);
        }

        protected override void InsertItem(int index, Bar item)
        {
            item.Manager = vrcManager;
            base.InsertItem(index, item);
        }
    }

    public class BarManagerItems : Collection<BarItem>
    {
        private readonly BarManager vrcManager;

        internal BarManagerItems(BarManager vrpManager)
        {
            vrcManager = vrpManager;
        }

        public void AddRange(BarItem[] i)
        {
            foreach (BarItem vrlItem in i)
                Add(vrlItem);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = vrcManager;
            base.InsertItem(index, item);
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
    }
}

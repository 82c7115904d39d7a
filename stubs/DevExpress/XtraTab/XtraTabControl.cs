// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Tab control whose page list (TabPages) keeps hidden pages too: the WinForms tabs show the
    /// pages with PageVisible in the list's order.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage vrcPendingSelection;

        /// <summary>True while the tab list is rebuilt: that activates no page.</summary>
        internal bool Rebuilding { get; private set; }

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        /// <summary>
        /// Hides the inherited WinForms list, which holds only the shown pages and is rebuilt from
        /// this one by SyncPages; a DevExpress XtraTabControl is not a WinForms TabControl and has
        /// no second list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new XtraTabPageCollection TabPages { get; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage ?? vrcPendingSelection; }
            set
            {
                if (value != null && base.TabPages.Contains(value))
                {
                    vrcPendingSelection = null;
                    SelectedTab = value;
                }
                else
                {
                    vrcPendingSelection = value;
                }
            }
        }

        /// <summary>Shows the visible pages in list order, keeping the selection where it can.</summary>
        internal void SyncPages()
        {
            List<XtraTabPage> vrlVisible = TabPages.Where(p => p.PageVisible).ToList();
            if (base.TabPages.Cast<TabPage>().SequenceEqual(vrlVisible))
            {
                ApplyPendingSelection();
                return;
            }
            TabPage vrlSelected = SelectedTab;
            SuspendLayout();
            Rebuilding = true;
            base.TabPages.Clear();
            base.TabPages.AddRange(vrlVisible.ToArray());
            Rebuilding = false;
            ResumeLayout();
            if (vrlSelected != null && vrlVisible.Contains(vrlSelected))
            {
                SelectedTab = vrlSelected;
            }
            ApplyPendingSelection();
        }

        private void ApplyPendingSelection()
        {
            if (vrcPendingSelection != null && base.TabPages.Contains(vrcPendingSelection))
            {
                SelectedTab = vrcPendingSelection;
                vrcPendingSelection = null;
            }
        }

        /// <summary>Activating a page raises its Enter event (the page loads its content there).</summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Reports a page change only by raising Enter, and only on a page that does not
            // already hold focus, whereas DevExpress reports it through SelectedPageChanged, which
            // this control lacks.
            if (SelectedTab is XtraTabPage vrlPage && !vrlPage.ContainsFocus)
            {
                vrlPage.RaiseEnter();
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { SyncPages(); }
    }

    public class XtraTabPage : TabPage
    {
        private bool vrcPageVisible = true;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        internal XtraTabControl Owner { get; set; }

        /// <summary>False removes the tab from view; it keeps its place in the owner's TabPages.</summary>
        [DefaultValue(true)]
        public bool PageVisible
        {
            get { return vrcPageVisible; }
            set
            {
                if (vrcPageVisible != value)
                {
                    vrcPageVisible = value;
                    Owner?.SyncPages();
                }
            }
        }

        internal void RaiseEnter() { OnEnter(EventArgs.Empty); }

        protected override void OnEnter(EventArgs e)
        {
            if (Owner == null || !Owner.Rebuilding)
            {
                base.OnEnter(e);
            }
        }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> vrcPages = new List<XtraTabPage>();
        private readonly XtraTabControl vrcOwner;

        internal XtraTabPageCollection(XtraTabControl owner) { vrcOwner = owner; }

        public int Count { get { return vrcPages.Count; } }

        public XtraTabPage this[int index] { get { return vrcPages[index]; } }

        public XtraTabPage Add(XtraTabPage page)
        {
            Attach(page);
            vrcOwner.SyncPages();
            return page;
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage vrlPage in pages)
            {
                Attach(vrlPage);
            }
            vrcOwner.SyncPages();
        }

        public void Remove(XtraTabPage page)
        {
            if (vrcPages.Remove(page))
            {
                page.Owner = null;
                vrcOwner.SyncPages();
            }
        }

        public int IndexOf(XtraTabPage page) { return vrcPages.IndexOf(page); }

        /// <summary>Moves the page to the position; Count (or more) moves it to the end.</summary>
        public void Move(int newPosition, XtraTabPage page)
        {
            if (!vrcPages.Remove(page))
            {
                return;
            }
            vrcPages.Insert(Math.Max(0, Math.Min(newPosition, vrcPages.Count)), page);
            vrcOwner.SyncPages();
        }

        private void Attach(XtraTabPage page)
        {
            if (!vrcPages.Contains(page))
            {
                vrcPages.Add(page);
                page.Owner = vrcOwner;
            }
        }

        public IEnumerator<XtraTabPage> GetEnumerator() { return vrcPages.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

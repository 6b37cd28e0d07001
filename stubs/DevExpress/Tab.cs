// Stand-in for DevExpress XtraTab: a Windows Forms TabControl whose pages can be hidden, with the page changing/changed events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InAllTabPageHeaders, InActiveTabPageHeader, InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader, InTabControlHeader }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A tab page; a page whose PageVisible is false stays in TabPages but is not shown.</summary>
    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        public XtraTabPage() { Appearance = new PageAppearance(); UseVisualStyleBackColor = true; }
        public XtraTabPage(string text) : this() { Text = text; }
        public PageAppearance Appearance { get; private set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        /// <summary>
        /// This maps to the Windows Forms Enabled, which disables the page's controls but leaves
        /// its tab selectable; in DevExpress a page whose PageEnabled is false cannot be selected.
        /// </summary>
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        public bool PageVisible
        {
            get { return pageVisible; }
            set { if (pageVisible == value) return; pageVisible = value; TabControl?.SyncPages(); }
        }
        /// <summary>
        /// Image and Tooltip are kept but never shown on the tab, unlike DevExpress, which draws
        /// the image in the header and shows the tooltip over it.
        /// </summary>
        public Image Image { get; set; }
        public string Tooltip { get; set; }
        public new XtraTabControl TabControl { get; internal set; }
    }

    /// <summary>The pages of an XtraTabControl, shown or hidden pages alike.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>, IList
    {
        readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public int Count { get { return pages.Count; } }
        public XtraTabPage this[int index] { get { return pages[index]; } }
        public XtraTabPage Add() { return Add(string.Empty); }
        public XtraTabPage Add(string text) { var page = new XtraTabPage(text); Add(page); return page; }
        public void Add(XtraTabPage page) { Insert(pages.Count, page); }
        public void AddRange(XtraTabPage[] items) { foreach (var page in items) Add(page); }
        public void Insert(int index, XtraTabPage page)
        {
            if (page == null || pages.Contains(page)) return;
            page.TabControl = owner;
            pages.Insert(index, page);
            owner.SyncPages();
        }
        public void Remove(XtraTabPage page) { Remove(page, false); }
        /// <summary>Removes a page; with dispose, the page and its controls are disposed too.</summary>
        public void Remove(XtraTabPage page, bool dispose)
        {
            if (page == null || !pages.Remove(page)) return;
            owner.SyncPages();
            page.TabControl = null;
            if (dispose) page.Dispose();
        }
        public void RemoveAt(int index) { Remove(pages[index]); }
        public void Clear() { foreach (var page in pages.ToList()) Remove(page); }
        public bool Contains(XtraTabPage page) { return pages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return pages.IndexOf(page); }
        public IEnumerator<XtraTabPage> GetEnumerator() { return pages.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        object IList.this[int index] { get { return pages[index]; } set { throw new NotSupportedException(); } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { Add((XtraTabPage)value); return pages.Count - 1; }
        bool IList.Contains(object value) { return pages.Contains(value as XtraTabPage); }
        int IList.IndexOf(object value) { return pages.IndexOf(value as XtraTabPage); }
        void IList.Insert(int index, object value) { Insert(index, (XtraTabPage)value); }
        void IList.Remove(object value) { Remove(value as XtraTabPage); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)pages).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return pages; } }
    }

    /// <summary>A tab control: SelectedPageChanging may refuse a change of page; SelectedPageChanged follows it.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage lastPage;
        bool syncing;
        // A hidden page has no tab, yet it and its controls stay in the form's control tree
        // (Controls.Find from the form or view finds them): the hidden pages wait in this hidden
        // panel beside the tab control.
        readonly Panel hiddenPages = new Panel { Visible = false };
        // Between BeginInit and EndInit (the designer's set-up) the pages are shown only at
        // EndInit, and without page events: the page the designer chose, or the first shown, is the
        // selected one.
        bool initializing;
        XtraTabPage initialPage;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); AppearancePage = new PageAppearance(); LookAndFeel = new UserLookAndFeel(this); }
        public new XtraTabPageCollection TabPages { get; private set; }
        public PageAppearance AppearancePage { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>
        /// The value is kept only: the Windows Forms tab headers stay visible whatever it is, where
        /// DevExpress hides them for False.
        /// </summary>
        public DefaultBoolean ShowTabHeader { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        public DefaultBoolean MultiLine { get { return Multiline ? DefaultBoolean.True : DefaultBoolean.Default; } set { Multiline = value == DefaultBoolean.True; } }
        public DefaultBoolean ShowHeaderFocus { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public object Images { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (initializing) initialPage = value;
                else if (value != null && value.PageVisible && base.TabPages.Contains(value)) SelectedTab = value;
            }
        }
        public int SelectedTabPageIndex
        {
            get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        /// <summary>
        /// Never raised here, and ClosePageButtonShowMode and ShowCloseButton add no close buttons;
        /// DevExpress raises it when a page's close button is clicked.
        /// </summary>
        public event EventHandler CloseButtonClick;

        /// <summary>Shows the visible pages of TabPages, in order; the hidden ones wait beside the tab control.</summary>
        internal void SyncPages() { SyncPages(true); }

        void SyncPages(bool raiseEvents)
        {
            if (initializing) return;
            var visible = TabPages.Where(p => p.PageVisible).Cast<TabPage>().ToList();
            var changed = !visible.SequenceEqual(base.TabPages.Cast<TabPage>());
            syncing = true;
            try
            {
                var selected = initialPage ?? SelectedTab;
                initialPage = null;
                if (changed) base.TabPages.Clear();
                foreach (var page in hiddenPages.Controls.OfType<XtraTabPage>().Where(p => !TabPages.Contains(p) || p.PageVisible).ToList())
                    hiddenPages.Controls.Remove(page);
                foreach (var page in TabPages.Where(p => !p.PageVisible && p.Parent != hiddenPages))
                    hiddenPages.Controls.Add(page);
                if (!changed) return;
                foreach (var page in visible) base.TabPages.Add(page);
                if (selected != null && visible.Contains(selected)) SelectedTab = selected;
            }
            finally { syncing = false; }
            if (raiseEvents) RaiseIfChanged();
            else lastPage = SelectedTabPage;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null) Parent.Controls.Add(hiddenPages);
            else hiddenPages.Parent?.Controls.Remove(hiddenPages);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) hiddenPages.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (syncing || e.Cancel) return;
            var changing = new TabPageChangingEventArgs(lastPage, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, changing);
            e.Cancel = changing.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing) RaiseIfChanged();
        }

        void RaiseIfChanged()
        {
            var page = SelectedTabPage;
            if (page == lastPage) return;
            var previous = lastPage;
            lastPage = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
        }

        /// <summary>Raises CloseButtonClick for a page, as its close button does.</summary>
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; SyncPages(false); }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class TabPageCancelEventArgs : CancelEventArgs
    {
        public TabPageCancelEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; private set; }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(object prevPage, object page) { PrevPage = prevPage; Page = page; }
        public object PrevPage { get; private set; }
        public object Page { get; private set; }
    }
}

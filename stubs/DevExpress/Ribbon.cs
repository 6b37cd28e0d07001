// Stand-in for DevExpress XtraBars.Ribbon: the ribbon, its pages and groups, the backstage view and galleries, kept as items and links that raise their click events; nothing of them is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using BorderStyles = DevExpress.XtraEditors.Controls.BorderStyles;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Models the ribbon as plain objects that point back to their owners. Each owned collection
    /// sets the back-reference of an element when it is inserted: a page gets its ribbon, a group
    /// its page, a backstage item its view and a gallery item its group. The ribbon's ItemClick is
    /// handed on to its BarManager. A backstage click runs the item's own handler first and then
    /// the view's. A tab's Selected and the view's SelectedTab update each other.
    /// </summary>
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlColorScheme { Default, Yellow, Blue, Green, Orange, Purple, Red, DarkBlue }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, Office2019 }
    public enum BackstageViewStyle { Default, Office2010, Office2013 }

    /// <summary>A form with a ribbon.</summary>
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public void AddRange(RibbonPage[] pages) { foreach (var page in pages) Add(page); }
        public RibbonPage this[string text] { get { return this.FirstOrDefault(p => p.Text == text || p.Name == text); } }
        protected override void InsertItem(int index, RibbonPage item) { item.Ribbon = ribbon; base.InsertItem(index, item); }
    }

    public class RibbonPage : Component
    {
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); Visible = true; }
        public RibbonPage(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public RibbonPageGroupCollection Groups { get; private set; }
        public RibbonControl Ribbon { get; internal set; }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (var group in groups) Add(group); }
        protected override void InsertItem(int index, RibbonPageGroup item) { item.Page = page; base.InsertItem(index, item); }
    }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(this); Visible = true; }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public Image Glyph { get; set; }
        public RibbonPage Page { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(object owner) { ItemLinks = new BarItemLinkCollection(owner); }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonExpandCollapseItem : BarButtonItem { }

    /// <summary>The ribbon: its items, pages and quick access links. Clicking an item runs its ItemClick; the ribbon draws nothing.</summary>
    public class RibbonControl : Control, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        RibbonPage selectedPage;
        public RibbonControl()
        {
            Manager = new BarManager();
            Items = Manager.Items;
            Pages = new RibbonPageCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            ExpandCollapseItem = new RibbonExpandCollapseItem();
            Dock = DockStyle.Top;
        }
        protected override Size DefaultSize { get { return new Size(400, 0); } }
        public BarManager Manager { get; private set; }
        public BarItems Items { get; private set; }
        public RibbonPageCollection Pages { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public BarItemLinkCollection QuickToolbarItemLinks { get { return Toolbar.ItemLinks; } }
        public RibbonExpandCollapseItem ExpandCollapseItem { get; private set; }
        public int MaxItemId { get { return Manager.MaxItemId; } set { Manager.MaxItemId = value; } }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public string ApplicationButtonKeyTip { get; set; }
        public Image ApplicationIcon { get; set; }
        public Control ApplicationButtonDropDownControl { get; set; }
        public bool Minimized { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonPage SelectedPage
        {
            get { return selectedPage ?? Pages.FirstOrDefault(p => p.Visible); }
            set { if (selectedPage == value) return; selectedPage = value; SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler SelectedPageChanged;
        public event ItemClickEventHandler ItemClick { add { Manager.ItemClick += value; } remove { Manager.ItemClick -= value; } }
        public void ShowApplicationButtonContentControl() { if (ApplicationButtonDropDownControl is BackstageViewControl backstage) backstage.Show(); }
        public void HideApplicationButtonContentControl() { if (ApplicationButtonDropDownControl is BackstageViewControl backstage) backstage.Close(); }
        /// <summary>
        /// ForceInitialize, BeginInit and EndInit have empty bodies in this stub. In DevExpress,
        /// ForceInitialize makes the ribbon finish its initialization at once, so here the call
        /// sets nothing up.
        /// </summary>
        public void ForceInitialize() { }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RibbonStatusBar : Control
    {
        public RibbonStatusBar() { ItemLinks = new BarItemLinkCollection(this); Dock = DockStyle.Bottom; }
        protected override Size DefaultSize { get { return new Size(400, 24); } }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    /// <summary>The ribbon's application menu.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }
        public bool ShowRightPane { get; set; }
    }

    // Backstage view

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item) { Item = item; }
        public BackstageViewItemBase Item { get; private set; }
    }
    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    /// <summary>An item of a backstage view.</summary>
    public class BackstageViewItemBase : Component
    {
        public BackstageViewItemBase() { Enabled = true; Visible = true; Appearance = new AppearanceObject(); }
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public Image Glyph { get; set; }
        public Image GlyphDisabled { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public BackstageViewControl Control { get; internal set; }
        public event BackstageViewItemEventHandler ItemClick;
        /// <summary>Clicks the item: raises its ItemClick, then the backstage view's.</summary>
        public virtual void PerformClick()
        {
            if (!Enabled) return;
            var e = new BackstageViewItemEventArgs(this);
            ItemClick?.Invoke(this, e);
            Control?.RaiseItemClick(e);
        }
    }

    public class BackstageViewItem : BackstageViewItemBase { }

    public class BackstageViewButtonItem : BackstageViewItem
    {
        public bool CloseBackstageViewOnClick { get; set; } = true;
        public override void PerformClick()
        {
            base.PerformClick();
            if (CloseBackstageViewOnClick && Enabled) Control?.Close();
        }
    }

    /// <summary>A tab of the backstage view: clicking it selects it and shows its content control.</summary>
    public class BackstageViewTabItem : BackstageViewItem
    {
        bool selected;
        public BackstageViewClientControl ContentControl { get; set; }
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                selected = value;
                if (value && Control != null) Control.SelectedTab = this;
                if (ContentControl != null) ContentControl.Visible = value;
                SelectedChanged?.Invoke(this, new BackstageViewItemEventArgs(this));
            }
        }
        public event BackstageViewItemEventHandler SelectedChanged;
        public override void PerformClick() { if (!Enabled) return; Selected = true; base.PerformClick(); }
    }

    public class BackstageViewItemSeparator : BackstageViewItemBase
    {
        public bool LineVisible { get; set; } = true;
        public bool ShowLineShadow { get; set; }
        public LineLocation LineLocation { get; set; }
    }

    public class BackstageViewItemCollection : Collection<BackstageViewItemBase>
    {
        readonly BackstageViewControl control;
        internal BackstageViewItemCollection(BackstageViewControl control) { this.control = control; }
        public void AddRange(BackstageViewItemBase[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, BackstageViewItemBase item) { item.Control = control; base.InsertItem(index, item); }
    }

    /// <summary>The panel a backstage tab shows.</summary>
    public class BackstageViewClientControl : Panel { }

    /// <summary>The backstage view (the file menu page): its items, the selected tab and the ItemClick of any item.</summary>
    public class BackstageViewControl : Control, ISupportInitialize
    {
        BackstageViewTabItem selectedTab;
        public BackstageViewControl() { Items = new BackstageViewItemCollection(this); Visible = false; }
        public BackstageViewItemCollection Items { get; private set; }
        public RibbonControl Ribbon { get; set; }
        public Control OwnerControl { get; set; }
        public object Images { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public BackstageViewStyle Style { get; set; }
        public BackstageViewTabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (selectedTab == value) return;
                var previous = selectedTab;
                selectedTab = value;
                if (previous != null) previous.Selected = false;
                if (value != null) value.Selected = true;
                SelectedTabChanged?.Invoke(this, new BackstageViewItemEventArgs(value));
            }
        }
        public int SelectedTabIndex
        {
            get { return selectedTab == null ? -1 : Items.IndexOf(selectedTab); }
            set { SelectedTab = value >= 0 && value < Items.Count ? Items[value] as BackstageViewTabItem : null; }
        }
        public event BackstageViewItemEventHandler ItemClick;
        public event BackstageViewItemEventHandler SelectedTabChanged;
        public event EventHandler Shown;
        public event EventHandler Hidden;
        internal void RaiseItemClick(BackstageViewItemEventArgs e) { ItemClick?.Invoke(this, e); }
        public new void Show() { Visible = true; Shown?.Invoke(this, EventArgs.Empty); }
        public void Close() { if (!Visible) return; Visible = false; Hidden?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Empty in this stub, so nothing is deferred between BeginInit and EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    // Galleries

    public class GalleryItem
    {
        public GalleryItem() { Visible = true; Enabled = true; }
        public GalleryItem(Image image, string caption, string description) : this() { Image = image; Caption = caption; Description = description; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public GalleryItemGroup GalleryGroup { get; internal set; }
    }

    public class GalleryItemCollection : Collection<GalleryItem>
    {
        readonly GalleryItemGroup group;
        internal GalleryItemCollection(GalleryItemGroup group) { this.group = group; }
        public void AddRange(GalleryItem[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, GalleryItem item) { item.GalleryGroup = group; base.InsertItem(index, item); }
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup() { Items = new GalleryItemCollection(this); Visible = true; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public GalleryItemCollection Items { get; private set; }
    }

    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        public void AddRange(GalleryItemGroup[] groups) { foreach (var group in groups) Add(group); }
    }

    public enum GallerySizeMode { None, Vertical, Both }

    public class GalleryAppearances
    {
        public AppearanceObject ItemCaptionAppearance { get; } = new AppearanceObject();
        public AppearanceObject ItemDescriptionAppearance { get; } = new AppearanceObject();
        public AppearanceObject GroupCaption { get; } = new AppearanceObject();
    }

    public class GalleryItemStateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class GalleryControlAppearances
    {
        public GalleryItemStateAppearances ItemCaptionAppearance { get; } = new GalleryItemStateAppearances();
        public GalleryItemStateAppearances ItemDescriptionAppearance { get; } = new GalleryItemStateAppearances();
        public AppearanceObject GroupCaption { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
        public AppearanceObject ItemActive { get; } = new AppearanceObject();
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(object gallery, GalleryItem item) { Gallery = gallery as GalleryControlGallery; Item = item; }
        public GalleryControlGallery Gallery { get; private set; }
        public GalleryItem Item { get; private set; }
    }
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    /// <summary>The gallery of a GalleryControl: groups of items; clicking an item raises ItemClick.</summary>
    public class GalleryControlGallery
    {
        public GalleryControlGallery() { Groups = new GalleryItemGroupCollection(); Appearance = new GalleryControlAppearances(); }
        public GalleryItemGroupCollection Groups { get; private set; }
        public GalleryControlAppearances Appearance { get; private set; }
        public DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar ShowScrollBar { get; set; }
        public bool StretchItems { get; set; }
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public Locations ItemImageLocation { get; set; }
        public bool FixedImageSize { get; set; }
        public bool FixedHoverImageSize { get; set; }
        public bool DrawImageBackground { get; set; } = true;
        public int DistanceItemImageToText { get; set; }
        public int ColumnCount { get; set; }
        public bool ClearSelectionOnClickEmptySpace { get; set; }
        public Color BackColor { get; set; }
        public GallerySizeMode AutoSize { get; set; }
        public bool AllowHoverImages { get; set; }
        public object Images { get; set; }
        public event GalleryItemClickEventHandler ItemClick;
        public event GalleryItemClickEventHandler ItemCheckedChanged;
        public void SetItemCheck(GalleryItem item, bool check) { item.Checked = check; ItemCheckedChanged?.Invoke(this, new GalleryItemClickEventArgs(this, item)); }
        public void SetItemCheck(GalleryItem item, bool check, bool raiseEvent) { item.Checked = check; if (raiseEvent) ItemCheckedChanged?.Invoke(this, new GalleryItemClickEventArgs(this, item)); }
    }

    public class GalleryControl : Control, ISupportInitialize
    {
        public GalleryControl() { Gallery = new GalleryControlGallery(); }
        public GalleryControlGallery Gallery { get; private set; }
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Empty in this stub, so nothing is deferred between BeginInit and EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GalleryControlClient : Panel
    {
        public GalleryControl GalleryControl { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ShowScrollBar { Auto, Show, Hide }
}

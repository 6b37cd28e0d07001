// Stand-in for DevExpress XtraBars: bar items that keep caption, state and links and raise ItemClick on PerformClick; bar managers, bars and pop-up menus.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarStaticItemSize { None, Content, Spring }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut() : this(Keys.None) { }
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Shortcut shortcut) : this((Keys)shortcut) { }
        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }
    }

    /// <summary>A command of a bar, ribbon or menu: keeps its caption and state and raises ItemClick when clicked.</summary>
    public class BarItem : Component
    {
        public BarItem() { Appearance = new AppearanceObject(); Links = new List<BarItemLink>(); Enabled = true; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public Image Glyph { get; set; }
        public Image LargeGlyph { get; set; }
        public Image GlyphDisabled { get; set; }
        public Image LargeGlyphDisabled { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        /// <summary>
        /// The shortcut is only stored. Nothing in this stub listens for keys, so pressing the
        /// shortcut never clicks the item, whereas DevExpress clicks the item when its shortcut is
        /// pressed.
        /// </summary>
        public BarShortcut ItemShortcut { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public int Width { get; set; }
        public BarManager Manager { get; set; }
        public List<BarItemLink> Links { get; private set; }
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event ItemClickEventHandler ItemDoubleClick;
        /// <summary>Clicks the item: raises its ItemClick, then the manager's.</summary>
        public virtual void PerformClick() { PerformClick(Links.FirstOrDefault()); }
        internal virtual void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            OnClick(e);
        }
        protected virtual void OnClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }
        internal void RaiseDoubleClick(ItemClickEventArgs e) { ItemDoubleClick?.Invoke(this, e); }
        public void Reset() { }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public bool Down { get { return down; } set { if (down == value) return; down = value; DownChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        public event ItemClickEventHandler DownChanged;
        protected override void OnClick(ItemClickEventArgs e)
        {
            // Take a check-style button with a non-zero GroupIndex and AllowAllUp off. When it is
            // clicked while down, it stays down: Down true gives !true || true, which is true.
            // Unlike DevExpress, pressing it here does not release the other buttons of its group.
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down || !AllowAllUp && GroupIndex != 0;
            base.OnClick(e);
        }
    }

    /// <summary>A check item: a click toggles Checked and raises CheckedChanged.</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { Manager = manager; isChecked = check; manager?.Items.Add(this); }
        public bool Checked { get { return isChecked; } set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        /// <summary>Checked, under the name data bindings use.</summary>
        public bool BindableChecked { get { return Checked; } set { Checked = value; } }
        public int GroupIndex { get; set; }
        public DefaultBoolean CheckBoxVisibility { get; set; }
        public bool CloseSubMenuOnClick { get; set; } = true;
        public bool AllowAllUp { get; set; }
        public CheckBoxVisibility CheckStyle { get; set; }
        public event ItemClickEventHandler CheckedChanged;
        protected override void OnClick(ItemClickEventArgs e) { Checked = !Checked; base.OnClick(e); }
    }

    public enum CheckBoxVisibility { None, BeforeText, AfterText }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public StringAlignment TextAlignment { get; set; }
        public bool ShowImageInToolbar { get; set; } = true;
        public new int Width { get; set; }
    }

    public class BarHeaderItem : BarItem { }

    public class BarEditItem : BarItem
    {
        public DevExpress.XtraEditors.Repository.RepositoryItem Edit { get; set; }
        public object EditValue { get { return editValue; } set { editValue = value; EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        object editValue;
        public event EventHandler EditValueChanged;
    }

    /// <summary>A sub-menu item: its links are shown as a drop-down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var item in items) ItemLinks.Add(item); }
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        internal void RaisePopup() { Popup?.Invoke(this, EventArgs.Empty); }
        internal void RaiseCloseUp() { CloseUp?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A place where an item shows: a bar, a menu or a ribbon group.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, object owner) { Item = item; Owner = owner; Visible = true; item?.Links.Add(this); }
        public BarItem Item { get; private set; }
        public object Owner { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; }
        public string Caption { get { return UserCaption ?? Item?.Caption; } set { UserCaption = value; } }
        public string UserCaption { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public bool Enabled { get { return Item != null && Item.Enabled; } }
        public void PerformClick() { Item?.PerformClick(this); }
        public void Focus() { }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        readonly object owner;
        internal BarItemLinkCollection(object owner) { this.owner = owner; }
        public BarItemLink Add(BarItem item) { var link = new BarItemLink(item, owner); Add(link); return link; }
        public BarItemLink Add(BarItem item, bool beginGroup) { var link = Add(item); link.BeginGroup = beginGroup; return link; }
        public BarItemLink Insert(int index, BarItem item) { var link = new BarItemLink(item, owner); Insert(index, link); return link; }
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        public void Remove(BarItem item) { foreach (var link in this.Where(l => l.Item == item).ToList()) Remove(link); }
        public bool Contains(BarItem item) { return this.Any(l => l.Item == item); }
    }

    /// <summary>A link written by the designer: the item and whether a group starts before it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// In this stub, userDefines, userPaintStyle, userWidth, userGlyph and paintStyle are
        /// dropped. The resulting link keeps only the item, the group start, the caption and the
        /// visibility, while DevExpress keeps these user settings on the link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool userPaintStyle, int userWidth, int userGlyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { Caption = caption; Visible = visible; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
        public string Caption { get; private set; }
        public bool Visible { get; private set; } = true;
    }

    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4, Glyph = 8 }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var info in infos) Add(info); }
        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            var link = links.Add(item.Item, item.BeginGroup);
            if (item.Caption != null) link.UserCaption = item.Caption;
            link.Visible = item.Visible;
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItems : Collection<BarItem>
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }
        protected override void InsertItem(int index, BarItem item) { if (manager != null && item.Manager == null) item.Manager = manager; base.InsertItem(index, item); }
    }

    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
    }

    /// <summary>A toolbar, main menu or status bar of a bar manager.</summary>
    public class Bar : Component
    {
        public Bar() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); OptionsBar = new BarOptions(); Visible = true; }
        public Bar(BarManager manager, string name) : this() { Manager = manager; BarName = name; Text = name; manager?.Bars.Add(this); }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public bool Visible { get; set; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarOptions OptionsBar { get; private set; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var item in items) ItemLinks.Add(item); }
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars) { foreach (var bar in bars) Add(bar); }
        public Bar this[string name] { get { return this.FirstOrDefault(b => b.BarName == name); } }
    }

    /// <summary>The area of a form where a bar manager docks its bars.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { }
        public BarManager Manager { get; set; }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        public void AddRange(BarDockControl[] controls) { foreach (var control in controls) Add(control); }
    }

    /// <summary>Holds the bars and items of a form and raises ItemClick for any of its items.</summary>
    public class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        readonly Dictionary<Control, PopupMenu> contextMenus = new Dictionary<Control, PopupMenu>();
        public BarManager() { Items = new BarItems(this); Bars = new Bars(); DockControls = new BarDockControls(); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Control Form { get; set; }
        public BarItems Items { get; private set; }
        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        /// <summary>
        /// The menu is only recorded in contextMenus, which nothing in this stub reads, so a
        /// right-click on the control shows no menu. DevExpress shows the assigned menu on that
        /// right-click.
        /// </summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu) { if (menu == null) contextMenus.Remove(control); else contextMenus[control] = menu; }
        public void ForceInitialize() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A pop-up menu of bar items; ShowPopup shows its links as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public bool Visible { get; private set; }
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var item in items) ItemLinks.Add(item); }
        public void ShowPopup(Point position) { ShowPopup(Manager, position); }
        public void ShowPopup(Point position, object owner) { ShowPopup(Manager, position); }
        /// <summary>
        /// The manager argument is ignored in this stub. On every call, the menu is rebuilt as a
        /// new WinForms ContextMenuStrip instead of being shown as a DevExpress pop-up.
        /// </summary>
        public void ShowPopup(BarManager manager, Point position)
        {
            var before = new CancelEventArgs();
            BeforePopup?.Invoke(this, before);
            if (before.Cancel) return;
            var strip = new ContextMenuStrip();
            foreach (var link in ItemLinks.Where(l => l.Visible && l.Item != null && l.Item.Visibility != BarItemVisibility.Never))
            {
                if (link.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                var current = link;
                // A BarSubItem link becomes a plain menu item, and clicking it raises the
                // sub-item's ItemClick. Unlike DevExpress, the sub-item's own ItemLinks are not
                // shown as a nested menu.
                strip.Items.Add(new ToolStripMenuItem(link.Caption, link.Item.Glyph, (s, e) => current.PerformClick()) { Enabled = link.Item.Enabled });
            }
            strip.Closed += (s, e) => { Visible = false; CloseUp?.Invoke(this, EventArgs.Empty); };
            Visible = true;
            Popup?.Invoke(this, EventArgs.Empty);
            strip.Show(position);
        }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    public static class SkinHelper
    {
        /// <summary>Skins change nothing in the stand-in, so the gallery gets no skins to offer.</summary>
        public static void InitSkinGallery(object gallery) { }
        public static void InitSkinGallery(object gallery, bool useDefaultCustomization) { }
    }
}

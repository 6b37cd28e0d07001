// Stand-in for DevExpress XtraNavBar: groups of item links; a link's PerformClick raises LinkClicked on the item and the nav bar. The links show as Windows Forms link labels.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum NavPaneState { Expanded, Collapsed }
    [Flags] public enum NavBarDragDrop { None = 0, Default = 1, AllowDrag = 2, AllowDrop = 4, AllowOuterDrop = 8 }
    public enum LinkSelectionModeType { None, OneInGroup, OneInControl, OneInGroupAndAllowAutoSelect }

    public enum NavBarHitTest { None, Caption, GroupCaption, GroupBottom, Link, LinkCaption, LinkImage, UpButton, DownButton, ExpandButton, NavigationPaneOverflowPanel }

    public class NavBarHitInfo
    {
        public Point HitPoint { get; set; }
        public NavBarHitTest HitTest { get; set; }
        public NavBarGroup Group { get; set; }
        public NavBarItemLink Link { get; set; }
    }

    public class NavPaneOptions
    {
        public NavPaneState NavPaneState { get; set; }
        public bool ShowExpandButton { get; set; } = true;
        public int ExpandedWidth { get; set; }
        public int CollapsedWidth { get; set; }
        public int AnimationFramesCount { get; set; }
    }

    public class NavBarAppearances
    {
        public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
        public AppearanceObject ItemActive { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
    }

    /// <summary>Base of groups and items: caption, images, hint.</summary>
    public class NavElement : Component
    {
        public NavElement() { Visible = true; Appearance = new AppearanceObject(); AppearancePressed = new AppearanceObject(); AppearanceHotTracked = new AppearanceObject(); }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Hint { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearancePressed { get; private set; }
        public AppearanceObject AppearanceHotTracked { get; private set; }
        public NavBarControl NavBar { get; internal set; }
        public SuperToolTip SuperTip { get; set; }
    }

    /// <summary>An item of the nav bar; each group shows it through a link.</summary>
    public class NavBarItem : NavElement
    {
        public NavBarItem() { Enabled = true; }
        public NavBarItem(string caption) : this() { Caption = caption; }
        public bool Enabled { get; set; }
        public bool CanDrag { get; set; } = true;
        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarLinkEventHandler LinkPressed;
        internal void RaiseLinkClicked(NavBarLinkEventArgs e) { LinkPressed?.Invoke(this, e); LinkClicked?.Invoke(this, e); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; Visible = true; }
        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; internal set; }
        public NavBarControl NavBar { get { return Group?.NavBar; } }
        public bool Visible { get; set; }
        public string Caption { get { return Item?.Caption; } }
        public bool Enabled { get { return Item != null && Item.Enabled; } }
        /// <summary>Clicks the link: selects it, then raises LinkClicked on the item and on the nav bar.</summary>
        public void PerformClick()
        {
            if (!Enabled) return;
            NavBar?.SelectLink(this);
            var e = new NavBarLinkEventArgs(this);
            Item.RaiseLinkClicked(e);
            NavBar?.RaiseLinkClicked(e);
        }
    }

    public class NavLinkCollection : Collection<NavBarItemLink>
    {
        readonly NavBarGroup group;
        internal NavLinkCollection(NavBarGroup group) { this.group = group; }
        public NavBarItemLink Add(NavBarItem item) { var link = new NavBarItemLink(item); Add(link); return link; }
        public void AddRange(NavBarItemLink[] links) { foreach (var link in links) Add(link); }
        protected override void InsertItem(int index, NavBarItemLink item) { item.Group = group; base.InsertItem(index, item); group.NavBar?.BuildLinks(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); group.NavBar?.BuildLinks(); }
    }

    /// <summary>A group of links; expanding or collapsing it raises the nav bar's GroupExpanded or GroupCollapsed.</summary>
    public class NavBarGroup : NavElement
    {
        bool expanded;
        int selectedLinkIndex = -1;
        public NavBarGroup() { ItemLinks = new NavLinkCollection(this); }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public NavLinkCollection ItemLinks { get; private set; }
        public int GroupClientHeight { get; set; } = 80;
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (NavBar == null) return;
                if (value) NavBar.RaiseGroupExpanded(this); else NavBar.RaiseGroupCollapsed(this);
            }
        }
        public int SelectedLinkIndex
        {
            get { return selectedLinkIndex; }
            set { if (selectedLinkIndex == value) return; selectedLinkIndex = value; ItemChanged?.Invoke(this, EventArgs.Empty); }
        }
        public NavBarItemLink SelectedLink { get { return selectedLinkIndex >= 0 && selectedLinkIndex < ItemLinks.Count ? ItemLinks[selectedLinkIndex] : null; } }
        public event EventHandler ItemChanged;
        public NavBarItemLink AddItem() { var item = new NavBarItem(); NavBar?.Items.Add(item); return ItemLinks.Add(item); }
    }


    public class NavGroupCollection : Collection<NavBarGroup>
    {
        readonly NavBarControl navBar;
        internal NavGroupCollection(NavBarControl navBar) { this.navBar = navBar; }
        public NavBarGroup Add() { var group = new NavBarGroup(); Add(group); return group; }
        public void AddRange(NavBarGroup[] groups) { foreach (var group in groups) Add(group); }
        public NavBarGroup this[string caption] { get { return this.FirstOrDefault(g => g.Caption == caption || g.Name == caption); } }
        protected override void InsertItem(int index, NavBarGroup item) { item.NavBar = navBar; base.InsertItem(index, item); navBar.BuildLinks(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); navBar.BuildLinks(); }
    }

    public class NavItemCollection : Collection<NavBarItem>
    {
        readonly NavBarControl navBar;
        internal NavItemCollection(NavBarControl navBar) { this.navBar = navBar; }
        public NavBarItem Add() { var item = new NavBarItem(); Add(item); return item; }
        public void AddRange(NavBarItem[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, NavBarItem item) { item.NavBar = navBar; base.InsertItem(index, item); }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; private set; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupCancelEventArgs : NavBarGroupEventArgs
    {
        public NavBarGroupCancelEventArgs(NavBarGroup group) : base(group) { }
        public bool Cancel { get; set; }
    }

    /// <summary>The nav bar: groups, items, the active group and the selected link.</summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        // Read by reflection by the program's nav bar helpers: the layout of the groups and the painter of their footers.
        readonly NavBarViewInfo viewInfo = new NavBarViewInfo();
        readonly ExplorerBarNavGroupPainter groupPainter = new ExplorerBarNavGroupPainter();
        readonly FlowLayoutPanel linkPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        NavBarGroup activeGroup;
        NavBarItemLink selectedLink;
        int updateLock;

        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            Items = new NavItemCollection(this);
            OptionsNavPane = new NavPaneOptions();
            Appearance = new NavBarAppearances();
            LookAndFeel = new ControlUserLookAndFeel(this);
            Controls.Add(linkPanel);
        }
        protected override Size DefaultSize { get { return new Size(140, 300); } }
        public NavGroupCollection Groups { get; private set; }
        public NavItemCollection Items { get; private set; }
        public NavPaneOptions OptionsNavPane { get; private set; }
        public NavBarAppearances Appearance { get; private set; }
        public ControlUserLookAndFeel LookAndFeel { get; private set; }
        public NavBarViewKind PaintStyleKind { get; set; }
        public BaseViewInfoRegistrator View { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public LinkSelectionModeType LinkSelectionMode { get; set; }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public Form NavPaneForm { get { return null; } }
        public NavBarGroup ActiveGroup
        {
            get { return activeGroup ?? Groups.FirstOrDefault(); }
            set { if (activeGroup == value) return; activeGroup = value; BuildLinks(); ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value)); }
        }
        public NavBarItemLink SelectedLink
        {
            get { return selectedLink; }
            set { SelectLink(value); }
        }
        internal void SelectLink(NavBarItemLink link)
        {
            if (selectedLink == link) return;
            selectedLink = link;
            if (link?.Group != null) link.Group.SelectedLinkIndex = link.Group.ItemLinks.IndexOf(link);
            SelectedLinkChanged?.Invoke(this, EventArgs.Empty);
        }

        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarLinkEventHandler LinkPressed;
        public event NavBarGroupEventHandler GroupExpanded;
        public event NavBarGroupEventHandler GroupCollapsed;
        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event EventHandler SelectedLinkChanged;
        internal void RaiseLinkClicked(NavBarLinkEventArgs e) { LinkPressed?.Invoke(this, e); LinkClicked?.Invoke(this, e); }
        internal void RaiseGroupExpanded(NavBarGroup group) { GroupExpanded?.Invoke(this, new NavBarGroupEventArgs(group)); }
        internal void RaiseGroupCollapsed(NavBarGroup group) { GroupCollapsed?.Invoke(this, new NavBarGroupEventArgs(group)); }

        /// <summary>Shows the links of the active group as link labels.</summary>
        internal void BuildLinks()
        {
            if (updateLock > 0) return;
            linkPanel.SuspendLayout();
            linkPanel.Controls.Clear();
            var group = ActiveGroup;
            if (group != null)
                foreach (var link in group.ItemLinks.Where(l => l.Visible && l.Item != null && l.Item.Visible))
                {
                    var current = link;
                    var label = new LinkLabel { Text = link.Caption ?? link.Item.Name, AutoSize = true, Enabled = link.Enabled };
                    label.LinkClicked += (s, e) => current.PerformClick();
                    linkPanel.Controls.Add(label);
                }
            linkPanel.ResumeLayout();
        }

        public void BeginUpdate() { updateLock++; }
        public void EndUpdate() { if (updateLock > 0 && --updateLock == 0) BuildLinks(); }
        public void BeginInit() { updateLock++; }
        public void EndInit() { if (updateLock > 0) updateLock--; BuildLinks(); }
        /// <summary>What lies at a point of the nav bar; the stand-in lays out no groups, so nothing is hit.</summary>
        public NavBarHitInfo CalcHitInfo(Point point) { return new NavBarHitInfo { HitPoint = point }; }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>Chooses how a nav bar paints; the stand-in paints the same whatever is chosen.</summary>
    public class BaseViewInfoRegistrator
    {
    }
    public class NavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator { }
    public class SkinNavigationPaneViewInfoRegistrator : NavigationPaneViewInfoRegistrator { }
    public class SkinExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator { }

    /// <summary>Layout of a group: its bounds and footer.</summary>
    public class NavGroupInfoArgs
    {
        public NavBarGroup Group { get; internal set; }
        public Rectangle Bounds { get; set; }
        public Rectangle FooterBounds { get; set; }
    }

    /// <summary>Layout of a nav bar: the stand-in lays out nothing, so no group has layout info.</summary>
    public class NavBarViewInfo
    {
        public Rectangle UpButtonBounds { get; set; }
        public Rectangle DownButtonBounds { get; set; }
        public NavGroupInfoArgs GetGroupInfo(NavBarGroup group) { return null; }
    }

    public class ExplorerBarNavGroupPainter
    {
        public void CalcFooterBounds(NavGroupInfoArgs info, Rectangle bounds, Size size) { }
    }
}

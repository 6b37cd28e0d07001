// Stand-in for DevExpress.Utils.Menu: context menu items kept with their captions and state, shown as a Windows Forms ContextMenuStrip.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager { }

    public class DXMenuItem
    {
        public DXMenuItem() { Enabled = true; Visible = true; }
        public DXMenuItem(string caption) : this() { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public Image Image { get; set; }
        public Shortcut Shortcut { get; set; }
        public object Tag { get; set; }
        public DXMenuItemPriority Priority { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event EventHandler Click;
        /// <summary>Raises Click as choosing the item does.</summary>
        protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal virtual ToolStripItem CreateStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image, (s, e) => OnClick()) { Enabled = Enabled, Visible = Visible, Tag = this };
            return item;
        }
    }

    public enum DXMenuItemPriority { Normal, High, Low }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image) { Checked = check; if (checkedChanged != null) CheckedChanged += checkedChanged; }
        bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler CheckedChanged;
        protected override void OnClick() { Checked = !Checked; base.OnClick(); }
        internal override ToolStripItem CreateStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateStripItem();
            item.Checked = Checked;
            return item;
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
        public new DXMenuItem Add(DXMenuItem item) { base.Add(item); return item; }
        public void AddRange(DXMenuItem[] items) { foreach (var item in items) Add(item); }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { Items = new DXMenuItemCollection(); }
        public DXSubMenuItem(string caption) : this() { Caption = caption; }
        public DXSubMenuItem(string caption, EventHandler beforePopup) : this(caption) { if (beforePopup != null) BeforePopup += beforePopup; }
        public DXMenuItemCollection Items { get; private set; }
        public event EventHandler BeforePopup;
        internal void RaiseBeforePopup() { BeforePopup?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// This stub builds the whole drop-down, nested submenus included, when the menu is shown,
        /// and BeforePopup is raised only by DXPopupMenu.Show for the top menu, so a nested
        /// submenu's BeforePopup handler never runs and items it would add never appear; DevExpress
        /// raises a submenu's BeforePopup each time that submenu is about to open.
        /// </summary>
        internal override ToolStripItem CreateStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateStripItem();
            foreach (var child in Items.Where(i => i.Visible))
            {
                if (child.BeginGroup && item.DropDownItems.Count > 0) item.DropDownItems.Add(new ToolStripSeparator());
                item.DropDownItems.Add(child.CreateStripItem());
            }
            return item;
        }
    }

    /// <summary>A pop-up menu: Show builds a ContextMenuStrip from the items and raises CloseUp when it closes.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }
        public DXPopupMenu(EventHandler beforePopup) : base(string.Empty, beforePopup) { }
        public event EventHandler CloseUp;
        public void Show(Control control, Point position)
        {
            RaiseBeforePopup();
            var strip = new ContextMenuStrip();
            foreach (var child in Items.Where(i => i.Visible))
            {
                if (child.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(child.CreateStripItem());
            }
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            if (control != null) strip.Show(control, position); else strip.Show(position);
        }
        protected void RaiseCloseUp() { CloseUp?.Invoke(this, EventArgs.Empty); }
    }
}

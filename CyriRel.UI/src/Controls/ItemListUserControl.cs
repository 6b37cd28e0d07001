using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing; 
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Sytebex.UI.Infrastructure.Resources;

namespace CyriRel.UI.Controls
{
    /// <summary>
    /// A UserControl for a list of items in a hierarchy.
    /// </summary>
    public partial class ItemListUserControl : XtraUserControl
    {
        private int _maxCheckedItems;
        private List<ITreeListItem> controlItems;
        private ItemListUserControl parentListControl;
        private ItemListUserControl childListControl;
        /// <summary>
        /// Holds one entry per item in controlItems; AddItems, RemoveItems and ClearItems add and
        /// drop entries in both together.
        /// </summary>
        private Dictionary<ITreeListItem, bool> itemIsChecked;
        private bool isRefreshing;
 
        public IList<ITreeListItem> ControlItems
        {
            get { return controlItems; }
        }

        public int SelectedCount
        {
            get { return itemIsChecked.Count(x => x.Value); }
        }

        /// <summary>
        /// New instance of ItemListUserControl.
        /// </summary>
        public ItemListUserControl()
        {
            InitializeComponent();

            //// translations
            this.buttonSelectAll.Text = Strings.ResourceManager.GetString("FormProjectItems_SelectAll");
            this.buttonClearAll.Text = Strings.ResourceManager.GetString("FormProjectItems_ClearAll");

            //// wire-up events
            this.checkedListBoxControlItems.MouseMove += CheckedListBoxControlItems_MouseMove;
            this.checkedListBoxControlItems.MouseLeave += CheckedListBoxControlItems_MouseLeave;

            this.checkedListBoxControlItems.ItemChecking += CheckedListBoxControlItems_ItemChecking;
            this.checkedListBoxControlItems.ItemCheck += CheckedListBoxControlItems_ItemCheck;

            controlItems = new List<ITreeListItem>();
            itemIsChecked = new Dictionary<ITreeListItem, bool>();
            // List<T> raises no change notifications, so AddItems and RemoveItems end with
            // RefreshListControl. Row indexes match positions in controlItems, which
            // RefreshListControl relies on through IndexOf.
            this.checkedListBoxControlItems.DataSource = controlItems;
            // Rows show each item's Name property.
            this.checkedListBoxControlItems.DisplayMember = "Name";
        }

        /// <summary>
        /// assign a parent of this list control.
        /// </summary>
        /// <param name="itemListControl">the parent list control.</param>
        public void AssignParent(ItemListUserControl itemListControl)
        {
            // Only the reference is stored; the other control's AssignChild is not called, so both
            // sides must be set for a two-way link.
            parentListControl = itemListControl;
        }

        /// <summary>
        /// assign a child of this list control.
        /// </summary>
        /// <param name="itemListControl">the child list control.</param>
        public void AssignChild(ItemListUserControl itemListControl)
        {
            childListControl = itemListControl;
        }

        /// <summary>
        /// get the parent list control.
        /// </summary>
        public ItemListUserControl ParentControl
        {
            get
            {
                return parentListControl;
            }
        }

        /// <summary>
        /// get the child list control.
        /// </summary>
        public ItemListUserControl ChildControl
        {
            get
            {
                return childListControl;
            }
        }

        /// <summary>
        /// get/set the list control caption text.
        /// </summary>
        public string Caption
        {
            get
            {
                return labelCaption.Text;
            }

            set
            {
                labelCaption.Text = value;
            }
        }

        /// <summary>
        /// get/set the maximum allowed checked items.
        /// </summary>
        public int MaxCheckedItems
        {
            get
            {
                return _maxCheckedItems;
            }

            set
            {
                _maxCheckedItems = value;
                // Zero means no cap; Select All is only offered then, since checking every row
                // could exceed any cap.
                this.buttonSelectAll.Enabled = _maxCheckedItems == 0 ? true : false;

            }
        }

        /// <summary>
        /// Get/set the selected items.
        /// </summary>
        public IEnumerable<ITreeListItem> SelectedItems
        {
            get
            {
                return GetSelectedItems();
            }

            set
            {
                SetSelectedItems(value);
            }
        }

        /// <summary>
        /// clear the list control of items.
        /// </summary>
        public void ClearItems()
        {
            // The child is cleared first, so clearing the top list empties every list below it.
            if (childListControl != null)
                childListControl.ClearItems();

            this.checkedListBoxControlItems.UnCheckAll();
            itemIsChecked.Clear();
            controlItems.Clear();

            RefreshListControl();
        }

        /// <summary>
        /// Set the control's item list.
        /// </summary>
        /// <param name="itemsList">The list of items to set.</param>
        public void SetItemList(IList<ITreeListItem> itemsList)
        {
            ClearItems();
            AddItems(itemsList);
        }

        /// <summary>
        /// add to the control's item list.
        /// </summary>
        /// <param name="itemsList">The list of items to add.</param>
        public void AddItems(IList<ITreeListItem> itemsList)
        {
            foreach (var listItem in itemsList)
            {
                // The Contains check keeps controlItems free of duplicates and stops
                // itemIsChecked.Add from throwing on a repeated key, including an item listed
                // twice in itemsList.
                if (!controlItems.Contains(listItem))
                {
                    controlItems.Add(listItem);
                    itemIsChecked.Add(listItem, false);
                }
            }

            RefreshListControl();
        }

        /// <summary>
        /// remove from the control's item list.
        /// </summary>
        /// <param name="itemsList">The list of items to remove.</param>
        public void RemoveItems(IList<ITreeListItem> itemsList)
        {
            foreach (var listItem in itemsList)
            {
                // Children are taken out of the child list whether or not this item was checked,
                // and that child's own RemoveItems carries the removal further down the chain.
                if(childListControl != null && listItem.Children != null && listItem.Children.Count() > 0)
                    childListControl.RemoveItems(listItem.Children.ToList());

                SetListItemChecked(listItem, false, false);
            }

            // Entries are dropped only after the loop above, because SetListItemChecked reads
            // itemIsChecked[item] and would throw for a key already removed.
            foreach (var listItem in itemsList)
            {
                itemIsChecked.Remove(listItem);
                controlItems.Remove(listItem); 
            }

            RefreshListControl();
        }

        /// <summary>
        /// refresh the control.
        /// </summary>
        public void RefreshListControl()
        {
            // While this flag is set, ItemChecking and ItemCheck return at once, so clearing and
            // re-setting the check marks below leaves itemIsChecked untouched; the dictionary is
            // the record the marks are rebuilt from.
            isRefreshing = true; //// flag refreshing to prevent re-refresh.

            try
            {
                //// refresh checked for SelectedItems in reverse order (as sorted)

                this.checkedListBoxControlItems.UnCheckAll();
                this.checkedListBoxControlItems.Refresh();
                foreach (var listItem in this.SelectedItems.Reverse())
                {
                    int iIdx = controlItems.IndexOf(listItem);
                    this.checkedListBoxControlItems.SetItemChecked(iIdx, true);
                }
            }
            finally
            {
                isRefreshing = false;
            }

        }

        /// <summary>
        /// recursively refresh each control in the hierarchy.
        /// </summary>
        public void RefreshListControls()
        {
            RefreshListControl();

            // Recurses down the child chain, so the chain must not loop back on itself.
            if (childListControl != null)
                childListControl.RefreshListControls();
        }

        /// <summary>
        /// check if an item may be checked.
        /// </summary>
        private void CheckedListBoxControlItems_ItemChecking(object sender, ItemCheckingEventArgs e)
        {
            if (isRefreshing)
                return;

            var itemsList = (CheckedListBoxControl)sender;

            //// if we are checking an item, and we have a maxItems limit, and we are already at the max items limit
            //// then we cancel the checking.
            if (e.NewValue == CheckState.Checked && _maxCheckedItems > 1 && itemsList.CheckedItems != null)
            {
                if (itemsList.CheckedItems.Count >= _maxCheckedItems)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// process a checked-item event.
        /// </summary>
        private void CheckedListBoxControlItems_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (isRefreshing)
                return;

            var itemsList = (CheckedListBoxControl)sender;

            //// the item checked occurred.

            ITreeListItem treeItem = itemsList.GetItem(e.Index) as ITreeListItem;
            bool isChecked = e.State == CheckState.Checked;

            // A user click only updates itemIsChecked and raises ItemCheckChanged here; adding or
            // removing children in the child list happens in SetListItemChecked.
            if (treeItem != null)
            {
                itemIsChecked[treeItem] = isChecked;

                //// process on value change
                OnItemChecked(treeItem, isChecked);
            }

            //// if we have MaxCheckedItems and the state is checked & we've updated until we have finished, then
            //// uncheck other items
            if (isChecked)
            {
                // With a cap of 1 the list behaves like a radio group: the newly checked row stays
                // and all others are unchecked in both the control and itemIsChecked.
                if(_maxCheckedItems == 1)
                {
                    itemsList.BeginUpdate(); //// control the update

                    for (int iIdx = itemsList.ItemCount - 1; iIdx >= 0; iIdx--)
                    {
                        if (iIdx != e.Index) //// don't act on the current item!
                        {
                            treeItem = itemsList.GetItem(iIdx) as ITreeListItem;

                            if (treeItem != null)
                            {
                                itemIsChecked[treeItem] = false;
                                itemsList.SetItemChecked(iIdx, false);
                            }
                        }
                    }

                    itemsList.EndUpdate(); //// control the update
                }
            }
        }

        /// <summary>
        /// on-event for item check changed.
        /// </summary>
        /// <param name="item">the item in 'question'.</param>
        /// <param name="isChecked">True for checked, false if not.</param>
        protected virtual void OnItemChecked(ITreeListItem item, bool isChecked)
        {
            if (this.ItemCheckChanged != null)
                this.ItemCheckChanged(this, new ItemCheckChangedEventArgs { Item = item, IsChecked = isChecked });
        }

        /// <summary>
        /// event for item check change.
        /// </summary>
        public event ItemCheckChanged ItemCheckChanged;

        /// <summary>
        /// get the selected items in this control.
        /// </summary>
        public IEnumerable<ITreeListItem> GetSelectedItems()
        {
            // ToList returns a snapshot, so callers can change check states while enumerating the
            // result.
            return itemIsChecked.Where(x => x.Value == true).Select(x => x.Key).ToList();
        }

        /// <summary>
        /// set the specific item as checked, and check/uncheck its children as well.
        /// </summary>
        /// <param name="listItem">The item to check.</param>
        /// <param name="Checked">True or False as to whether to check or un-check.</param>
        /// <param name="recursive">True or False to set all children or not.</param>
        public void SetListItemChecked(ITreeListItem listItem, bool Checked, bool recursive)
        {
            for (int iIdx = this.checkedListBoxControlItems.ItemCount - 1; iIdx >= 0; iIdx--)
            {
                var treeItem = this.checkedListBoxControlItems.GetItem(iIdx) as ITreeListItem;
                if (treeItem != null && treeItem.Equals(listItem))
                {
                    // Returning early on an unchanged state stops a repeat call from re-adding or
                    // re-removing children in the child list.
                    if (itemIsChecked[treeItem] == Checked) //// ignore if same
                        break;
                    
                    this.checkedListBoxControlItems.SetItemChecked(iIdx, Checked);
                    itemIsChecked[treeItem] = Checked;

                    //// and handle children if they exist
                    if (childListControl != null && treeItem.Children != null && treeItem.Children.Count() > 0)
                    {
                        if(Checked)
                        {
                            // Adding children refreshes the child control through AddItems; with
                            // recursive set, each child's own children are added in turn further
                            // down the chain.
                            childListControl.AddItems(treeItem.Children.ToList()); //// add this item's childre to child control

                            if(recursive)
                            {
                                //// set them as checked one by one in reverse order (as sorted)
                                foreach(var child in treeItem.Children.Reverse())
                                {
                                    childListControl.SetListItemChecked(child, true, true);
                                }
                            }
                        }
                        else
                        {
                            childListControl.RemoveItems(treeItem.Children.ToList()); //// remove this item's children from child control.
                        }
                    }

                    break; //// done
                }
            }
        }

        /// <summary>
        /// set an item list as checked in this control.
        /// </summary>
        /// <param name="selectedItems">the list of items</param>
        public void SetSelectedItems(IEnumerable<ITreeListItem> selectedItems)
        {
            // A null argument changes nothing; items not in this list are passed over by
            // SetListItemChecked.
            if (selectedItems == null)
                return;

            //// set selected [in reverse order]
            foreach (var item in selectedItems.Reverse())
            {
                SetListItemChecked(item, true, false);
            }
        }

        /// <summary>
        /// set all items checked in this control.
        /// </summary>
        public void SelectAllItems()
        {
            SetSelectedItems(controlItems);
        }

        /// <summary>
        /// uncheck all items in this control.
        /// </summary>
        public void UnCheckAllItems()
        {
            foreach (var listItem in controlItems)
            {
                SetListItemChecked(listItem, false, false);
            }
        }

        /// <summary>
        /// Process a move in the list control checked items.
        /// </summary>
        private void CheckedListBoxControlItems_MouseMove(object sender, MouseEventArgs e)
        {
            var itemsList = (DevExpress.XtraEditors.CheckedListBoxControl)sender;
            int index = itemsList.IndexFromPoint(new Point(e.X, e.Y));
            if (index != -1)
            {
                var item = itemsList.GetItem(index) as ITreeListItem;

                if (item != null && !string.IsNullOrWhiteSpace(item.Description))
                {
                    //// create tooltip
                    ToolTipControlInfo info = new ToolTipControlInfo
                    {
                        //// Set tooltip text for the hovered item
                        ImmediateToolTip = false,
                        ToolTipType = ToolTipType.Default,
                        Object = item,
                        Interval = 500,
                        ToolTipPosition = itemsList.PointToScreen(new Point(e.X, e.Y)),
                        Text = item.Description
                    };

                    toolTipController1.ShowHint(info);
                }
            } 
            else
            {
                // IndexFromPoint returns -1 over empty space below the last row, which hides the
                // hint there.
                toolTipController1.HideHint();      
            }
            
        }

        /// <summary>
        /// Hide the hint when the user moves the mouse away from the item.
        /// </summary>
        private void CheckedListBoxControlItems_MouseLeave(object sender, System.EventArgs e)
        {
            toolTipController1.HideHint();
        }
     
        /// <summary>
        /// Select all items in the list control.
        /// </summary>
        private void ButtonSelecteAll_Click(object sender, System.EventArgs e)
        { 
            SelectAllItems();
        }

        /// <summary>
        /// Unselect all items in the list control.
        /// </summary>
        private void ButtonClearAll_Click(object sender, System.EventArgs e)
        {
            UnCheckAllItems();
        }
    }
}

/*
 * Hosts up to four cascading item lists, where checking an item in one list fills the next list
 * with that item's children, and collects the checked items of the shown levels. The constructor
 * creates a view model whose property changes set the first list's items and which columns are
 * visible, binds captions and limits to it, then links the lists into a parent/child chain. Every
 * list's check events go through one shared handler that adds or removes child items and, when
 * auto check is on, checks new children up to the child list's limit. OK is enabled only while at
 * least one item is selected, and both buttons only raise events for the host to handle.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CyriRel.UI.Controls
{
    public partial class ItemSelectorUserControl : XtraUserControl
    {
        public ItemSelectorUserControl()
        {
            InitializeComponent();


            // The view model must exist before BindControlsWithModel runs, because every binding
            // uses it as its data source.
            this.ViewModel = new CyriRel.UI.ViewModel.ItemSelectorViewModel();
            this.ViewModel.PropertyChanged += viewModel_PropertyChanged;

            this.BindControlsWithModel();

            this.itemListUserControl1.ItemCheckChanged += itemListUserControl_ItemCheckChanged;
            this.itemListUserControl2.ItemCheckChanged += itemListUserControl_ItemCheckChanged;
            this.itemListUserControl3.ItemCheckChanged += itemListUserControl_ItemCheckChanged;
            this.itemListUserControl4.ItemCheckChanged += itemListUserControl_ItemCheckChanged;

            // The chain runs list 1 → 2 → 3 → 4, so each list can reach the list below it and the
            // one above it.
            this.itemListUserControl1.AssignChild(this.itemListUserControl2);
            this.itemListUserControl2.AssignChild(this.itemListUserControl3);
            this.itemListUserControl3.AssignChild(this.itemListUserControl4);

            this.itemListUserControl4.AssignParent(this.itemListUserControl3);
            this.itemListUserControl3.AssignParent(this.itemListUserControl2);
            this.itemListUserControl2.AssignParent(this.itemListUserControl1);

            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            // These resource strings replace the designer texts; ResourceManager.GetString returns
            // null for a missing key.
            this.buttonOK.Text = Sytebex.UI.Infrastructure.Resources.Strings.ResourceManager.GetString("FormProjectItems_OK");
            this.buttonCancel.Text = Sytebex.UI.Infrastructure.Resources.Strings.ResourceManager.GetString("FormProjectItems_Cancel");

            this.checkEditAutoCheck.Text = Sytebex.UI.Infrastructure.Resources.Strings.ResourceManager.GetString(
                "FormProjectItems_AutoCheckChildItems");
            this.checkEditAutoCheck.CheckedChanged += checkEditAutoCheck_CheckedChanged;
        }

        public CyriRel.UI.ViewModel.ItemSelectorViewModel ViewModel { get; private set; }

        public List<ITreeListItem> SelectedItems
        {
            get { return this.GetSelectedItems(); }
            set { this.SetSelectedItems(value); }
        }

        /// <summary>
        /// This is the right edge of the deepest list in use. With the designer layout, MaxLevels 3
        /// gives list 3 at Left 520 plus width 260 = 780. Values outside 1–4 fall back to the
        /// control's own width.
        /// </summary>
        public int RequiredWidth
        {
            get
            {
                int width = base.Width;

                if (this.ViewModel.MaxLevels >= 1 && this.ViewModel.MaxLevels <= 4)
                {
                    var control = this.ItemListControlByIndex(this.ViewModel.MaxLevels);
                    width = control.Left + control.Width;
                }

                return width;
            }
        }

        public event EventHandler ButtonOKClicked;
        public event EventHandler ButtonCancelClicked;

        private void BindControlsWithModel()
        {
            this.itemListUserControl1.DataBindings.Add("Caption", this.ViewModel, "Caption1");
            this.itemListUserControl2.DataBindings.Add("Caption", this.ViewModel, "Caption2");
            this.itemListUserControl3.DataBindings.Add("Caption", this.ViewModel, "Caption3");
            this.itemListUserControl4.DataBindings.Add("Caption", this.ViewModel, "Caption4");

            this.checkEditAutoCheck.DataBindings.Add("Checked", this.ViewModel, "AutoCheckNewItems");

            this.itemListUserControl1.DataBindings.Add("MaxCheckedItems", this.ViewModel, "MaxCheckedItems");
            this.itemListUserControl2.DataBindings.Add("MaxCheckedItems", this.ViewModel, "MaxCheckedItems");
            this.itemListUserControl3.DataBindings.Add("MaxCheckedItems", this.ViewModel, "MaxCheckedItems");
            this.itemListUserControl4.DataBindings.Add("MaxCheckedItems", this.ViewModel, "MaxCheckedItems");
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            if (this.ButtonCancelClicked != null)
                this.ButtonCancelClicked(this, new EventArgs());
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.ButtonOKClicked != null)
                this.ButtonOKClicked(this, new EventArgs());
        }

        /// <summary>
        /// Returns null for any index outside 1–4, so callers must stay in that range.
        /// </summary>
        private ItemListUserControl ItemListControlByIndex(int idx)
        {
            ItemListUserControl control = null;

            switch (idx)
            {
                case 1:
                    control = this.itemListUserControl1;
                    break;
                case 2:
                    control = this.itemListUserControl2;
                    break;
                case 3:
                    control = this.itemListUserControl3;
                    break;
                case 4:
                    control = this.itemListUserControl4;
                    break;
            }

            return control;
        }

        /// <summary>
        /// A SelectedItemsLevel of 0 gathers the selections of every level up to MaxLevels; any
        /// other value takes only that level. For example, MaxLevels 3 with SelectedItemsLevel 2
        /// returns only list 2's items.
        /// </summary>
        private List<ITreeListItem> GetSelectedItems()
        {
            List<ITreeListItem> result = new List<ITreeListItem>();

            for (int idx = 1; idx <= this.ViewModel.MaxLevels; idx++)
            {
                if (this.ViewModel.SelectedItemsLevel == 0 || this.ViewModel.SelectedItemsLevel == idx)
                {
                    result.AddRange(this.ItemListControlByIndex(idx).SelectedItems);
                }
            }

            return result;
        }

        private void SetSelectedItems(List<ITreeListItem> selItems)
        {


        }

        /// <summary>
        /// SelectedItems builds a fresh list on each read, so this walks every level used.
        /// </summary>
        private void UpdateControlsEnabledState()
        {
            this.buttonOK.Enabled = this.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Set only while child items are removed, so any check events raised during the removal
        /// neither update the button nor cascade further.
        /// </summary>
        private bool InternalCheckChange = false;

        private void itemListUserControl_ItemCheckChanged(Object sender, ItemCheckChangedEventArgs args)
        {
            if (InternalCheckChange) return;

            this.UpdateControlsEnabledState();

            ItemListUserControl ctrl = sender as ItemListUserControl;

            // The handler stops here when the sender is not a list, is the last level, or the item
            // has no children. The button state was already refreshed above.
            if (ctrl == null || ctrl.ChildControl == null || args.Item == null || args.Item.Children == null) return;
            ItemListUserControl childCtrl = ctrl.ChildControl;


                if (args.IsChecked)
                {
                    // Checking a parent appends its children to the next list down.
                    childCtrl.AddItems(args.Item.Children.ToList());

                    if (this.ViewModel.AutoCheckNewItems && args.Item.Children.Count() > 0)
                    {

                        foreach (ITreeListItem data in args.Item.Children)
                        {
                            // A MaxCheckedItems of 0 means no limit. The count includes items
                            // already checked, so with a limit of 2 and nothing selected, only the
                            // first two of five children get checked.
                            if(childCtrl.MaxCheckedItems != 0 && childCtrl.SelectedCount >= childCtrl.MaxCheckedItems)
                                break;

                            childCtrl.SetListItemChecked(data, true, true);
                        }

                    }
                }
                else
                {
                        // Unchecking a parent removes its children from the next list. The flag is
                        // cleared in finally so a failed removal cannot leave the handler muted.
                        this.InternalCheckChange = true;

                        try
                        {
                            childCtrl.RemoveItems(args.Item.Children.ToList());
                        }
                        finally
                        {
                            this.InternalCheckChange = false;

                            // If the child list has a limit, the parent still has checked items,
                            // and the child list lost all its checks, items left in the child list
                            // are checked up to the limit. This keeps a limited level from ending
                            // up empty. With a limit of 1, the first remaining item is checked.
                            if (childCtrl.MaxCheckedItems > 0 && ctrl.SelectedCount > 0 && childCtrl.SelectedCount == 0)
                            {
                                foreach (ITreeListItem data in childCtrl.ControlItems)
                                {
                                    if(childCtrl.SelectedCount >= childCtrl.MaxCheckedItems)
                                        break;
                                
                                    childCtrl.SetListItemChecked(data, true, true);
                                }
                            }
                        }

                }
           
                // Refreshed again so the button reflects any checks the cascade above made.
                this.UpdateControlsEnabledState();
        }

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the first list takes items from the view model; deeper lists are filled through
            // checks.
            if (e.PropertyName == "Items")
            {
                this.itemListUserControl1.SetItemList(this.ViewModel.Items);
            }

            else if (e.PropertyName == "MaxLevels")
            {
                // List 1 always stays visible. The auto-check box is shown only when there is a
                // second level for it to affect.
                this.itemListUserControl2.Visible = this.ViewModel.MaxLevels > 1;
                this.itemListUserControl3.Visible = this.ViewModel.MaxLevels > 2;
                this.itemListUserControl4.Visible = this.ViewModel.MaxLevels > 3;

                this.checkEditAutoCheck.Visible = this.ViewModel.MaxLevels > 1;
            }

            this.UpdateControlsEnabledState();
        }

        private void checkEditAutoCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkEditAutoCheck.DataBindings.Count > 0)
            {
                // The bound value is pushed into the view model at once, so AutoCheckNewItems
                // below reads the new state. This relies on the Checked binding being the first
                // binding on the box.
                this.checkEditAutoCheck.DataBindings[0].WriteValue();

                // Turning auto check on selects everything in the visible lower lists. Turning it
                // off leaves existing checks as they are.
                if (this.ViewModel.AutoCheckNewItems)
                {
                    if (this.itemListUserControl2.Visible)
                    {
                        this.itemListUserControl2.SelectAllItems();
                    }

                    if (this.itemListUserControl3.Visible)
                    {
                        this.itemListUserControl3.SelectAllItems();
                    }

                    if (this.itemListUserControl4.Visible)
                    {
                        this.itemListUserControl4.SelectAllItems();
                    }
                }
            }
        }
    }
}

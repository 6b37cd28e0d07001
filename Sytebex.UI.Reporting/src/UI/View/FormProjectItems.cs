/*
 * Wraps an ItemSelectorUserControl that fills the whole window as a modal dialog. The control's OK
 * and Cancel events set DialogResult. The caller passes in captions and items, sets the selection
 * level, and after OK reads the checked items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CyriRel.UI.Controls;
using CyriRel.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class FormProjectItems : DevExpress.XtraEditors.XtraForm
    {
        public FormProjectItems()
        {
            InitializeComponent();
        }

        private void itemSelectorUserControl1_ButtonCancelClicked(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void itemSelectorUserControl1_ButtonOKClicked(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        public void SetViewModel(ItemSelectorViewModel ItemSelectorVwModel)
        {
            // Copies four settings into the control's existing view model instead of replacing
            // that model object.
            itemSelectorUserControl1.ViewModel.Captions = ItemSelectorVwModel.Captions;
            itemSelectorUserControl1.ViewModel.Items = ItemSelectorVwModel.Items;
            itemSelectorUserControl1.ViewModel.SelectedItemsLevel = ItemSelectorVwModel.SelectedItemsLevel;
            itemSelectorUserControl1.ViewModel.MaxCheckedItems = ItemSelectorVwModel.MaxCheckedItems;
        }

        public void SetSelectLevel(int selectedItemsLevel)
        {
            // The same value becomes both the selection level and the maximum depth. Because this
            // also writes SelectedItemsLevel, calling it after SetViewModel overrides the level
            // set there.
            itemSelectorUserControl1.ViewModel.SelectedItemsLevel = selectedItemsLevel;
            itemSelectorUserControl1.ViewModel.MaxLevels = selectedItemsLevel;
            // Resizes only the width to the control's RequiredWidth and keeps the height, read
            // after the levels above are set.
            this.ClientSize = new System.Drawing.Size(itemSelectorUserControl1.RequiredWidth, this.ClientSize.Height);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public IList<ITreeListItem> GetSelectedItems()
        {
            // Returns the control's SelectedItems list directly as an IList.
            return itemSelectorUserControl1.SelectedItems;
        }
    }
}

/*
 * Tests for the item selector control. Each test builds a small tree of sites and meters from a
 * minimal tree item, adds the selector to a form that is never shown, and sets the view model's
 * auto-check before giving it the sites. The first checked list shows the sites and the second
 * shows the meters of the checked sites. Checking a site in the first list drives the second list,
 * the selector's selected items and the OK button.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyriRel.UI.Controls;
using DevExpress.XtraEditors;
using Xunit;

namespace CyriRel.Tests.UI
{
    public class ItemSelectorTests
    {
        /// <summary>
        /// A minimal tree node. Its constructor makes itself the parent of each child, so a meter
        /// can be traced to its site. Its value is its name.
        /// </summary>
        class Item : ITreeListItem
        {
            public Item(string name, params Item[] children)
            {
                Name = name;
                Children = children;
                foreach (var child in children) child.Parent = this;
            }
            public ITreeListItem Parent { get; private set; }
            public IEnumerable<ITreeListItem> Children { get; private set; }
            public string Name { get; private set; }
            public string Description { get { return null; } }
            public object Value { get { return Name; } }
        }

        /// <summary>
        /// Finds the named list control anywhere under the selector, then the checked list box
        /// inside it. Single throws if either name matches no control or more than one.
        /// </summary>
        static CheckedListBoxControl ListOf(Control selector, string name)
        {
            return (CheckedListBoxControl)selector.Controls.Find(name, true).Single().Controls.Find("checkedListBoxControlItems", true).Single();
        }

        [Fact]
        public void Checking_a_site_lists_its_meters_checked_on_the_next_level_and_unchecking_it_takes_them_away()
        {
            var site1 = new Item("Site 1", new Item("Meter 1"), new Item("Meter 2"));
            var site2 = new Item("Site 2", new Item("Meter 3"));
            var selector = new ItemSelectorUserControl();
            var form = new Form();
            form.Controls.Add(selector);
            form.CreateControl();
            // With auto-check on, meters listed for a newly checked site arrive checked, so they
            // count as selected.
            selector.ViewModel.AutoCheckNewItems = true;
            selector.ViewModel.Items = new System.ComponentModel.BindingList<ITreeListItem> { site1, site2 };
            var sites = ListOf(selector, "itemListUserControl1");
            var meters = ListOf(selector, "itemListUserControl2");
            var ok = selector.Controls.Find("buttonOK", true).Single();

            // Nothing is checked yet, so OK stays disabled.
            Assert.False(ok.Enabled);

            sites.SetItemChecked(0, true);

            Assert.Equal(new[] { "Meter 1", "Meter 2" }, Enumerable.Range(0, meters.ItemCount).Select(meters.GetItemText));
            // Sorted so the assertion does not depend on the order of the selection.
            Assert.Equal(new[] { "Meter 1", "Meter 2" }, selector.SelectedItems.Select(x => x.Name).OrderBy(x => x));
            Assert.True(ok.Enabled);

            sites.SetItemChecked(0, false);

            Assert.Equal(0, meters.ItemCount);
            Assert.Empty(selector.SelectedItems);
            Assert.False(ok.Enabled);
        }

        [Fact]
        public void Listing_new_sites_takes_the_meters_of_the_old_ones_off_the_next_level()
        {
            var site1 = new Item("Site 1", new Item("Meter 1"), new Item("Meter 2"));
            var selector = new ItemSelectorUserControl();
            var form = new Form();
            form.Controls.Add(selector);
            form.CreateControl();
            selector.ViewModel.AutoCheckNewItems = true;
            selector.ViewModel.Items = new System.ComponentModel.BindingList<ITreeListItem> { site1 };
            var sites = ListOf(selector, "itemListUserControl1");
            var meters = ListOf(selector, "itemListUserControl2");
            sites.SetItemChecked(0, true);
            Assert.Equal(2, meters.ItemCount);

            // Replacing the whole item list drops the old site's meters even though that site was
            // checked.
            selector.ViewModel.Items = new System.ComponentModel.BindingList<ITreeListItem> { new Item("Site 2", new Item("Meter 3")) };

            Assert.Equal(new[] { "Site 2" }, Enumerable.Range(0, sites.ItemCount).Select(sites.GetItemText));
            Assert.Equal(0, meters.ItemCount);
        }
    }
}

/*
 * Checks that a meter selector's Select All and Clear All buttons change both its selected meters
 * and its "n of m selected" label, and that assigning SelectedMeters replaces the selection. The
 * three meters share one area, whose site belongs to a project.
 */
using System.Linq;
using System.Windows.Forms;
using CyriRel.UI.Controls;
using Sytebex.Data.Model;
using Xunit;

namespace CyriRel.Tests.UI
{
    public class MeterSelectorTests
    {
        static Meter NewMeter(long id, Area area)
        {
            return new Meter { Id = id, Name = "Meter " + id, Area = area };
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every nested control, so the name may sit deep inside the control; Single
            // throws if the name is missing or appears twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void Select_all_checks_every_meter_and_clear_all_drops_them_with_the_count_shown()
        {
            var project = new Project { Name = "Project" };
            var site = new Site { Name = "Site", Project = project };
            var area = new Area { Name = "Area", Site = site };
            var meters = new[] { NewMeter(1, area), NewMeter(2, area), NewMeter(3, area) };
            var control = new MeterSelectorUserControl { Meters = meters };
            var label = Find<Control>(control, "labelSelectedCount");

            Assert.Equal("0 of 3 selected", label.Text);

            Find<Button>(control, "buttonSelectAll").PerformClick();
            Assert.Equal(meters, control.SelectedMeters.ToArray());
            Assert.Equal("3 of 3 selected", label.Text);

            // After Select All, assigning one meter leaves only that meter, so the setter replaces
            // the selection.
            control.SelectedMeters = new[] { meters[2] };
            Assert.Equal(new[] { meters[2] }, control.SelectedMeters.ToArray());

            Find<Button>(control, "buttonClearAll").PerformClick();
            Assert.Empty(control.SelectedMeters);
            Assert.Equal("0 of 3 selected", label.Text);
        }
    }
}

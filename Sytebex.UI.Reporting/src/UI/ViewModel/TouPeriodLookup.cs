/*
 * Pairs a TouPeriod value with the display name a list shows for it.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{
    using Sytebex.Data.Model;

    public class TouPeriodLookup
    {
        public TouPeriod Value { get; set; }

        public string Name { get; set; }
    }
}

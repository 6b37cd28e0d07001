/*
 * Pairs a TouType with a Unit and travels through Messages.Event.ReportParamUsageUnitChanged.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Message
{
    public class ReportParamUsageUnitChangedMessage
    {
        public TouType TouType { get; set; }
        public Unit Unit { get; set; }
    }
}

/*
 * Builds cut-off normalized bills for one scenario type of a meter, first creating an empty
 * scenario when the meter has none. Calculated bills are ordered by month start and grouped by
 * PeriodMonth. Each group's bills are summed into one normalized bill, which is added to the
 * scenario.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Sytebex.BusinessLogic;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.BusinessLogic.Extensions;

namespace Sytebex.Data.Processor
{
    public class ByReportingDateProcessor : IMeterProcessor
    {
        public ScenarioType ScenarioType { get; }

        public NormalizationMethod NormalizationMethod
        {
            get
            {
                return NormalizationMethod.CutOff;
            }
        }

        public virtual IList<BaselineMethod> BaselineMethods
        {
            get
            {
                // Every call returns a new empty list, and derived classes can override it.
                return new List<BaselineMethod>();
            }
        }

        public ByReportingDateProcessor(ScenarioType scenarioType)
        {
            this.ScenarioType = scenarioType;
        }

        public void Process(Meter meter, IList<Variable> variables = null)
        {
            Scenario scenario;
            if (!meter.Scenarios.TryGetValue(this.ScenarioType, out scenario))
            {
                scenario = new Scenario()
                {
                    Meter = meter,
                    ScenarioType = this.ScenarioType
                };
                meter.Scenarios.Add(this.ScenarioType, scenario);
            }

            var calculatedBills = meter.Scenarios[this.ScenarioType]
                .CalculatedBills.ToList()
                .OrderBy(b => b.PeriodMonth.StartDate);

            var calculatedBillsByPeriodMonth = calculatedBills.GroupBy(x => x.PeriodMonth);
            foreach (var calculatedBillsPerMonth in calculatedBillsByPeriodMonth)
            {
                PeriodMonth period = calculatedBillsPerMonth.Key;
                // The template bill passed here is the earliest bill across all months, not the
                // first bill of this month's group.
                NormalizedBill normalizedBill = scenario.NewNormalizedBill(this.NormalizationMethod, period, calculatedBills.FirstOrDefault());
                foreach (var calculatedBill in calculatedBillsPerMonth)
                {
                    normalizedBill.AddFrom(calculatedBill);
                }
                scenario.NormalizedBills.Add(normalizedBill);
            }
        }
    }
}

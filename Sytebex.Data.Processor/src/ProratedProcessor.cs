/*
 * Builds one scenario's monthly normalized bills by spreading its calculated bills over calendar
 * months. Process walks month by month, from the meter's first bill date to the end of the month
 * holding the latest bill end. For each month, GetSourceBills finds the calculated bills that
 * overlap it and counts the overlapping days. ProcessBill then adds each of those bills with
 * weight equal to overlap days divided by the bill's own length in days.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public class ProratedProcessor : IMeterProcessor
    {
        private const NormalizationMethod ArbitraryMethod = NormalizationMethod.Proration;

        private readonly ScenarioType _scenarioType;

        /// <summary>
        /// Because it is virtual and empty by default, MeterProcessor.Process skips any instance
        /// whose class does not override it.
        /// </summary>
        public virtual IList<BaselineMethod> BaselineMethods => new List<BaselineMethod>();

        public ProratedProcessor(ScenarioType scenarioType)
        {
            _scenarioType = scenarioType;
        }

        #region Process

        private void ProcessBill(NormalizedBill bill, IEnumerable<CalculatedBill> calculatedBills)
        {
            foreach (var portion in GetSourceBills(bill, calculatedBills))
            {
                // Both counts are inclusive. For example, a bill from Jan 15 to Feb 14 spans 30 +
                // 1 = 31 days. February's portion is Feb 1 to Feb 14, which is 14 days, so the
                // weight is 14/31, about 0.452. TotalDays is a double, so the division is not
                // integer division.
                double weight = portion.Days / (portion.Item.EndDate.Subtract(portion.Item.StartDate).TotalDays + 1);
                bill.AddFrom(portion.Item, weight);
            }
        }

        #endregion

        #region Source Methods

        private IEnumerable<Portion<CalculatedBill>> GetSourceBills(NormalizedBill bill, IEnumerable<CalculatedBill> calculatedBills)
        {
            // The overlap test is inclusive at both ends, so a bill that ends on the month's first
            // day still contributes one day.
            var bills = calculatedBills.Where(x => x.EndDate >= bill.PeriodMonth.StartDate && x.StartDate <= bill.PeriodMonth.EndDate).ToList();

            var result = new List<Portion<CalculatedBill>>();
            foreach (var b in bills)
            {
                var start = b.StartDate > bill.PeriodMonth.StartDate ? b.StartDate : bill.PeriodMonth.StartDate;
                var end = b.EndDate < bill.PeriodMonth.EndDate ? b.EndDate : bill.PeriodMonth.EndDate;
                // Taking the later start and the earlier end clips the bill to the month, and the
                // +1 counts both end days.
                var days = (end.Subtract(start).Days + 1);
                result.Add(new Portion<CalculatedBill>() { Item = b, Days = days });
            }

            return result;
        }

        #endregion

        #region IProcessor

        public ScenarioType ScenarioType => _scenarioType;

        public NormalizationMethod NormalizationMethod => ArbitraryMethod;

        public void Process(Meter meter, IList<Variable> variables = null)
        {
            Scenario scenario;
            // If the scenario does not exist yet, it is created and registered, so the dictionary
            // lookup below always succeeds.
            if (!meter.Scenarios.TryGetValue(ScenarioType, out scenario))
            {
                scenario = new Scenario
                {
                    Meter = meter,
                    ScenarioType = ScenarioType
                };
                meter.Scenarios.Add(ScenarioType, scenario);
            }

            // The bills are sorted by end date, so Last() gives the latest end and
            // FirstOrDefault() gives the earliest-ending bill.
            var bills = meter.Scenarios[ScenarioType].CalculatedBills.OrderBy(b => b.EndDate).ToList();

            if (bills.Count == 0)
            {
                return;
            }

            var start = meter.FirstBillDate;
            // Extending to the last day of that month lets the loop reach the month containing the
            // final bill's end.
            var end = DateHelpers.LastDayOfMonth(bills.Last().EndDate);

            for (var date = start; date <= end; date = date.AddMonths(1))
            {
                var period = ModelHelpers.NewPeriodMonth(date);

                var bill = scenario.NewNormalizedBill(NormalizationMethod, period, bills.FirstOrDefault());

                ProcessBill(bill, bills);

                scenario.NormalizedBills.Add(bill);
            }
        }

        #endregion
    }

    /// <summary>
    /// Pairs a source item with the number of days it overlaps the target period.
    /// </summary>
    internal class Portion<T>
    {
        public T Item { get; set; }

        public int Days { get; set; }
    }
}

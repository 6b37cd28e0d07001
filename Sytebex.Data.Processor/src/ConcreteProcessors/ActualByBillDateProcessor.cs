/*
 * Builds the Actual scenario's calculated bills for a meter by bill date: the meter's bills,
 * ordered by end date, go through an ActualResolver built from the meter's TOU types, and each
 * result is linked to the scenario and appended.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    public class ActualByBillDateProcessor : IMeterProcessor
    {
        public ScenarioType ScenarioType => ScenarioType.Actual;

        public NormalizationMethod NormalizationMethod => NormalizationMethod.BillDate;

        public IList<BaselineMethod> BaselineMethods => new List<BaselineMethod>
        {
            BaselineMethod.PreRetrofit,
            BaselineMethod.PreAndPostRetrofit
        };

        public void Process(Meter meter, IList<Variable> variables = null)
        {
            Scenario scenario;
            // Reuses the meter's existing Actual scenario; otherwise creates one and registers it
            // under the Actual key.
            if (!meter.Scenarios.TryGetValue(ScenarioType, out scenario))
            {
                scenario = new Scenario
                {
                    Meter = meter,
                    ScenarioType = ScenarioType
                };
                meter.Scenarios.Add(ScenarioType, scenario);
            }
            var items = meter.Bills.ToList().OrderBy(b => b.EndDate);
            var actualResolver = new ActualResolver(meter.MeterTouTypes);
            foreach (var result in actualResolver.ResolveScenario(items.ToList()))
            {
                // Sets the back-reference so each appended bill points at its owning scenario.
                result.Scenario = scenario;
                scenario.CalculatedBills.Add(result);
            }
        }
    }
}

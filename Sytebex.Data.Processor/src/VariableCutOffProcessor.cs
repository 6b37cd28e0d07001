/*
 * Builds cut-off normalized register items for one variable. The registers are sorted by period
 * start and grouped by their PeriodMonth advanced one step with Add(1), the same step the loop
 * uses. For every period from the first group's key through the period of
 * DateHelpers.GetEndDate(), a normalized item is created. It is filled from that period's group
 * when one exists and left empty otherwise.
 */
using System;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public class VariableCutOffProcessor : IVariableProcessor
    {
        public NormalizationMethod NormalizationMethod => NormalizationMethod.CutOff;

        public void Process(Variable variable)
        {
            var registers = variable.VariableRegisterItems.ToList().OrderBy(b => b.PeriodMonth.StartDate);

            if (!registers.Any())
            {
                return;
            }

            var groups = registers.GroupBy(x => x.PeriodMonth.Add(1)).ToList();

            var startDate = groups.First().Key;

            var endDate = ModelHelpers.NewPeriodMonth(DateHelpers.GetEndDate());

            for (var period = startDate;
                 period <= endDate;
                 period = period.Add(1))
            {
                VariableRegister r = null;
                var g = groups.FirstOrDefault(x => x.Key == period);

                if (g != null && g.Count() > 0)
                {
                    // GroupBy keeps the source order, so when several registers fall in the same
                    // month, the one with the latest start date is used.
                    r = g.Last();
                }

                var item = variable.NewNormalizedVariableRegisterItem(NormalizationMethod, period);

                // When the factory returns null, that period gets no item at all. A period with no
                // register still gets an empty item.
                if (item != null)
                {
                    if (r != null)
                    {
                        item.AddFrom(r);
                    }
                    variable.NormalizedVariableRegisterItems.Add(item);
                }
            }
        }

    }
}

/*
 * Assigns generated Int64 ids to a meter's scenarios, to their calculated, normalized and TMY
 * bills, and to the bill items that will be stored. Each id comes from the session's generator for
 * that row type. Only items that GetIsUsed marks get an id, plus a calculated bill's
 * variable-charge lines. The walk goes scenario, then bill, then that bill's items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Engine;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public partial class MeterProcessor
    {
        /// <summary>
        /// The items of a calculated bill that WriteScenarios stores: those marked as used, then the
        /// variable-charge lines.
        /// </summary>
        private static IEnumerable<CalculatedBillItem> StoredItems(CalculatedBill calculatedBill) =>
            calculatedBill.CalculatedBillItems.Values.Where(x => x.GetIsUsed()).Concat(calculatedBill.VariableChargeItems);

        /// <summary>
        /// Gives every scenario row that WriteScenarios inserts an id from its map's generator,
        /// parents before children, so that the children carry their parents' ids.
        /// </summary>
        private static void AssignIds(ISessionImplementor session, Meter meter)
        {
            // Scenarios are taken from the dictionary's Values in its enumeration order, so ids
            // are handed out in that order.
            foreach (var scenario in meter.Scenarios.Values)
            {
                // Each scenario gets its id before any of its bills are visited.
                scenario.Id = Convert.ToInt64(IdUtils.GenerateId<Scenario>(session));

                foreach (var calculatedBill in scenario.CalculatedBills)
                {
                    calculatedBill.Id = Convert.ToInt64(IdUtils.GenerateId<CalculatedBill>(session));
                    foreach (var calculatedBillItem in StoredItems(calculatedBill))
                    {
                        // Items that are not used are skipped and keep whatever Id they already
                        // held.
                        calculatedBillItem.Id = Convert.ToInt64(IdUtils.GenerateId<CalculatedBillItem>(session));
                    }
                }

                foreach (var normalizedBill in scenario.NormalizedBills)
                {
                    normalizedBill.Id = Convert.ToInt64(IdUtils.GenerateId<NormalizedBill>(session));
                    // Unlike calculated bills, normalized bills add no extra lines beyond the used
                    // items.
                    foreach (var normalizedBillItem in normalizedBill.NormalizedBillItems.Values.Where(x => x.GetIsUsed()))
                    {
                        normalizedBillItem.Id = Convert.ToInt64(IdUtils.GenerateId<NormalizedBillItem>(session));
                    }
                }

                foreach (var tmyBill in scenario.TMYBills)
                {
                    tmyBill.Id = Convert.ToInt64(IdUtils.GenerateId<TMYBill>(session));
                    // TMY bills use the same used-items filter as normalized bills.
                    foreach (var tmyBillItem in tmyBill.TMYBillItems.Values.Where(x => x.GetIsUsed()))
                    {
                        tmyBillItem.Id = Convert.ToInt64(IdUtils.GenerateId<TMYBillItem>(session));
                    }
                }
            }
        }
    }
}

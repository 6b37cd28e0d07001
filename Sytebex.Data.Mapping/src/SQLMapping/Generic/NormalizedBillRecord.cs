/*
 * Maps a NormalizedBill for the generic Inserter. Its Id and cost totals are mapped directly.
 * PeriodMonth, Scenario and Meter are mapped through their Ids with a Ref naming each type.
 * NormalizationMethod and ScenarioType get an explicit Int32 type.
 */
using System.Data;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.SQLMapping.Generic
{
    public class NormalizedBillRecord: Inserter<Sytebex.Data.Model.NormalizedBill>
{
    public NormalizedBillRecord()
    {
        Map(x => x.Id);
        Map(x => x.NormalizationMethod, type: DbType.Int32);
        Map(x => x.PeriodMonth.Id, MapUtils.Ref<Sytebex.Data.Model.PeriodMonth>(p => p.Id));
        Map(x => x.CreditCost);
        Map(x => x.MiscCost);
        Map(x => x.TaxCost);
        Map(x => x.TotalCost);
        Map(x => x.TotalCost2);
        Map(x => x.Scenario.Id, MapUtils.Ref<Sytebex.Data.Model.Scenario>(s => s.Id));
        Map(x => x.ScenarioType, type: DbType.Int32);
        Map(x => x.Meter.Id, MapUtils.Ref<Sytebex.Data.Model.Meter>(m => m.Id));
    }
}
}

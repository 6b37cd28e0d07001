/*
 * Describes how a NormalizedBillItem is mapped for the generic Inserter. It maps its own Id, the
 * Id of each related object, the usage and cost pair for every peak band in two parallel sets, and
 * three values given as Int32.
 */
using System.Data;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.SQLMapping.Generic
{
    public class NormalizedBillItemRecord: Inserter<Sytebex.Data.Model.NormalizedBillItem>
{
    public NormalizedBillItemRecord()
    {
        Map(x => x.Id);
        // Related objects are mapped through their Id. The Ref argument names the referenced type
        // and its key, here NormalizedBill and its Id.
        Map(x => x.NormalizedBill.Id, MapUtils.Ref<Sytebex.Data.Model.NormalizedBill>(b => b.Id));
        Map(x => x.MeterTouType.Id, MapUtils.Ref<Sytebex.Data.Model.MeterTouType>(t => t.Id));
        Map(x => x.OnPeakUsage);
        Map(x => x.OnPeakCost);
        Map(x => x.OffPeakUsage);
        Map(x => x.OffPeakCost);
        Map(x => x.PartPeakUsage);
        Map(x => x.PartPeakCost);
        Map(x => x.SuperOffPeakUsage);
        Map(x => x.SuperOffPeakCost);
        Map(x => x.SuperOnPeakUsage);
        Map(x => x.SuperOnPeakCost);
        Map(x => x.SumMaxUsage);
        Map(x => x.SumMaxCost);
        Map(x => x.OnPeakUsage2);
        Map(x => x.OnPeakCost2);
        Map(x => x.OffPeakUsage2);
        Map(x => x.OffPeakCost2);
        Map(x => x.PartPeakUsage2);
        Map(x => x.PartPeakCost2);
        Map(x => x.SuperOffPeakUsage2);
        Map(x => x.SuperOffPeakCost2);
        Map(x => x.SuperOnPeakUsage2);
        Map(x => x.SuperOnPeakCost2);
        Map(x => x.SumMaxUsage2);
        Map(x => x.SumMaxCost2);
        // These three values get an explicit Int32 database type instead of whatever Map would
        // choose by default.
        Map(x => x.NormalizationMethod, type: DbType.Int32);
        Map(x => x.TouType, type: DbType.Int32);
        Map(x => x.ScenarioType, type: DbType.Int32);
        Map(x => x.PeriodMonth.Id, MapUtils.Ref<Sytebex.Data.Model.PeriodMonth>(p => p.Id));
        Map(x => x.Meter.Id, MapUtils.Ref<Sytebex.Data.Model.Meter>(m => m.Id));
    }
}
}

/*
 * Declares how Inserter writes a CalculatedBillItem row. Plain properties become columns named
 * from the selector, referenced entities are stored by their Id, and TouType and ScenarioType are
 * sent as Int32.
 */
using System;
using System.Data;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Generic
{
    public class CalculatedBillItemRecord : Inserter<CalculatedBillItem>
    {
        public CalculatedBillItemRecord()
        {
            Map(x => x.Id);
            // The value is the referenced MeterTouType's Id, while the column name comes from
            // MapUtils.Ref over that type's Id rather than from this selector.
            Map(x => x.MeterTouType.Id, MapUtils.Ref<MeterTouType>(t => t.Id));            
            Map(x => x.CalculatedBill.Id, MapUtils.Ref<CalculatedBill>(b => b.Id));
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
            Map(x => x.TotalCost);
            Map(x => x.TouType, DbType.Int32);
            Map(x => x.ScenarioType, DbType.Int32);
            Map(x => x.PeriodMonth.Id, MapUtils.Ref<PeriodMonth>(x => x.Id));
            Map(x => x.Meter.Id, MapUtils.Ref<Meter>(x=>x.Id));
        }
    }
}

/*
 * Maps a CalculatedBill onto Inserter's insert parameters, sending its dates as text and its
 * referenced entities by their Id.
 */
using System.Data;
using System.Globalization;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.SQLMapping.Generic
{
    public class CalculatedBillRecord : Inserter<CalculatedBill>
    {
        public CalculatedBillRecord()
        {
            Map(x => x.Id);
            // The date goes out as an invariant "yyyy-MM-dd" string. The name and DbType are
            // passed explicitly because the selector is a method call, and Inserter's type
            // inference can only read member accesses.
            Map(x => x.StartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), MapUtils.Col<CalculatedBill>(x=>x.StartDate), DbType.String);
            Map(x => x.EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), MapUtils.Col<CalculatedBill>(x => x.EndDate), DbType.String);
            Map(x => x.PeriodMonth.Id, MapUtils.Ref<PeriodMonth>(b => b.Id));
            Map(x => x.CreditCost);
            Map(x => x.MiscCost);
            Map(x => x.TaxCost);
            Map(x => x.TotalCost);
            Map(x => x.Estimated);
            Map(x => x.Scenario.Id, MapUtils.Ref<Scenario>(s => s.Id));
            Map(x => x.ScenarioType, DbType.Int32);
            Map(x => x.Meter.Id, MapUtils.Ref<Meter>(m => m.Id));
        }
        
    }
}

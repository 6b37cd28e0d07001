/*
 * Maps a normalized bill line item: a generated identity, a link back to its owning bill, and
 * usage and cost pairs for each time-of-use period in two parallel sets (unsuffixed and suffixed
 * 2), each set with its own total. NormalizedBillMap loads these items as a dictionary keyed by
 * TouType, so TouType is what tells items within one bill apart.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    class NormalizedBillItemMap : ClassMap<NormalizedBillItem>
    {


        public NormalizedBillItemMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<NormalizedBillItem>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[NormalizedBillItem]'").Not.Nullable();
            // NormalizedBill's inverse HasMany relies on this reference to store the link, so it
            // must be set on the item for the link to be saved.
            References(x => x.NormalizedBill).Index(MapUtils.Idx<NormalizedBillItem, NormalizedBill>(x => x.Id));
            // ForeignKey("none") stops schema export from creating a constraint for this column;
            // the same holds for PeriodMonth and Meter below.
            References(x => x.MeterTouType).ForeignKey("none");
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
            Map(x => x.TotalCost2);
            Map(x => x.Notes);
            Map(x => x.NormalizationMethod).EnumType<NormalizationMethod>();
            Map(x => x.TouType).EnumType<TouType>();
            Map(x => x.ScenarioType).EnumType<ScenarioType>();
            References(x => x.PeriodMonth).ForeignKey("none");
            References(x => x.Meter).ForeignKey("none");
        }
    }
}

/*
 * Maps a normalized bill for a meter, scenario and period month, with bill-level costs and the
 * line items it owns.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    class NormalizedBillMap : ClassMap<NormalizedBill>
    {
        public NormalizedBillMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<NormalizedBill>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[NormalizedBill]'").Not.Nullable();
            References(x => x.Meter).ForeignKey("none");
            References(x => x.Scenario).Index(MapUtils.Idx<NormalizedBill, Scenario>(x => x.Id));
            References(x => x.PeriodMonth).ForeignKey("none");
            Map(x => x.NormalizationMethod).EnumType<NormalizationMethod>();
            Map(x => x.CreditCost);
            Map(x => x.MiscCost);
            Map(x => x.TaxCost);
            Map(x => x.TotalCost);
            Map(x => x.TotalCost2);
            Map(x => x.ScenarioType).EnumType<ScenarioType>();
            // Items form a dictionary keyed by each item's TouType, so a bill holds at most one
            // item per TouType. Inverse leaves the key column to the item's reference, and
            // deleting a bill removes its items through a database cascade.
            HasMany(x => x.NormalizedBillItems).Inverse().AsMap(x => x.TouType).ForeignKeyCascadeOnDelete().Not.KeyNullable();
        }
    }
}

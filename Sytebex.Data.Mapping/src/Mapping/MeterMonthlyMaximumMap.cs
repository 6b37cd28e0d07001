/*
 * Maps a record that ties a required, indexed Meter and a required day-only EndDate to two pricing
 * maximum values.
 */
namespace Sytebex.Data.Mapping {
    using FluentNHibernate.Mapping;
    using Helpers;
    using Sytebex.Data.Model;
    using Sytebex.Data.NHibernate;

    public class MeterMonthlyMaximumMap : ClassMap<MeterMonthlyMaximum> {
        public MeterMonthlyMaximumMap() {

            Id(x => x.Id)
            .UniqueKey(MapUtils.Col<MeterMonthlyMaximum>(x => x.Id))
            .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeterMonthlyMaximum]'")
            .Not.Nullable();

            References(x => x.Meter)
            .Index(MapUtils.Idx<MeterMonthlyMaximum, Meter>(x => x.Id))
            .Not.Nullable();

            // EndDate is stored as yyyy-MM-dd text, so only the day survives, and the text sorts
            // in date order.
            Map(x => x.EndDate)
            .CustomType<TruncatedDateTimeAsStringType>()
            .Not.Nullable();

            Map(x => x.PricingMaximumUsage);
            Map(x => x.PricingMaximumDemand);

        }
    }
}

/*
 * Maps MeterMonthlyMinimum for FluentNHibernate: a generated key, a required indexed link to its
 * Meter, a required EndDate and two pricing minimum columns.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeterMonthlyMinimumMap : ClassMap<MeterMonthlyMinimum>
    {
        public MeterMonthlyMinimumMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<MeterMonthlyMinimum>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeterMonthlyMinimum]'")
                .Not.Nullable();
            References(x => x.Meter)
                .Index(MapUtils.Idx<MeterMonthlyMinimum, Meter>(x => x.Id))
                .Not.Nullable();
            // EndDate goes through TruncatedDateTimeAsStringType like the Date columns of the
            // event and note maps, but it gets no index here.
            Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>()
                .Not.Nullable();
            Map(x => x.PricingMinimumUsage);
            Map(x => x.PricingMinimumDemand);
        }
    }
}

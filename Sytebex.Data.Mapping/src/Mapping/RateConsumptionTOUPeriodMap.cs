/*
 * Maps one time-of-use period of a consumption item, held by a required indexed key to its
 * RateConsumptionItem, and owning its thresholds and charges.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class RateConsumptionTOUPeriodMap : ClassMap<RateConsumptionTOUPeriod>
    {
        public RateConsumptionTOUPeriodMap()
        {
			Id(x => x.Id).UniqueKey(MapUtils.Col<RateConsumptionTOUPeriod>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateConsumptionTOUPeriod]'").Not.Nullable();
			References(x => x.RateConsumptionItem).Index(MapUtils.Idx<RateConsumptionTOUPeriod, RateConsumptionItem>(x => x.Id)).Not.Nullable();
			Map(x => x.TOUPeriod);
			Map(x => x.HasTiers);
			Map(x => x.HasThresholds);
			Map(x => x.TierSizesUnit);
			Map(x => x.Denominator);
			// DemandTOUperiod is mapped with the TouPeriod enum type, while TOUPeriod above keeps
			// the default mapping for its property type.
			Map(x => x.DemandTOUperiod).EnumType<TouPeriod>();
			Map(x => x.ThresholdsCount);
			// Both child collections are inverse, are removed by a database cascade together with
			// this row, and are fetched by a separate select.
			HasMany(x => x.RateConsumptionThresholds).Inverse().ForeignKeyCascadeOnDelete()
                .Fetch.Select();
			HasMany(x => x.RateConsumptionCharges).Inverse().ForeignKeyCascadeOnDelete()
                .Fetch.Select();
        }
    }
}

/*
 * Maps a threshold row under a time-of-use period: a hi/lo id, a required indexed reference to its
 * RateConsumptionTOUPeriod, and four plain value columns. It has no child collections, so deleting
 * it cascades no further.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class RateConsumptionThresholdMap : ClassMap<RateConsumptionThreshold>
    {
        public RateConsumptionThresholdMap()
        {
			Id(x => x.Id).UniqueKey(MapUtils.Col<RateConsumptionThreshold>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateConsumptionThreshold]'").Not.Nullable();
			References(x => x.RateConsumptionTOUPeriod).Index(MapUtils.Idx<RateConsumptionThreshold, RateConsumptionTOUPeriod>(x => x.Id)).Not.Nullable();
			Map(x => x.ThresholdNumber);
			Map(x => x.ThresholdUnit);
			Map(x => x.ApplyForAll);
			Map(x => x.ThresholdValue);
        }
    }
}

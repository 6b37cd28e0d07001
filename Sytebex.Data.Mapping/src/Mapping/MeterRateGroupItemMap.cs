/*
 * Maps MeterRateGroupItem for FluentNHibernate as a row with a generated key and two required
 * links, one to a Meter and one to a RateGroup.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeterRateGroupItemMap : ClassMap<MeterRateGroupItem>
    {
        public MeterRateGroupItemMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<MeterRateGroupItem>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeterRateGroupItem]'")
                .Not.Nullable();

            References(x => x.Meter)
                .Index(MapUtils.Idx<MeterRateGroupItemMap, Meter>(x => x.Id))
                .Not.Nullable();

            // Like the Meter link, the RateGroup foreign key is indexed and cannot be null.
            References(x => x.RateGroup)
                .Index(MapUtils.Idx<MeterRateGroupItemMap, RateGroup>(x => x.Id))
                .Not.Nullable();
        }
    }
}

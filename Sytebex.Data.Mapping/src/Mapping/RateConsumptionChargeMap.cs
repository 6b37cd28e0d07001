/*
 * Maps RateConsumptionCharge for FluentNHibernate: a generated key, a required indexed link to the
 * RateConsumptionTOUPeriod it belongs to, and ChargeNumber, Threshold, ChargeValue, SizeValue and
 * SizeUnit columns.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class RateConsumptionChargeMap : ClassMap<RateConsumptionCharge>
    {
        public RateConsumptionChargeMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col<RateConsumptionCharge>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateConsumptionCharge]'")
                .Not.Nullable();
            // The owning period is a many-to-one reference, and its foreign key column can't be
            // null.
            References(x => x.RateConsumptionTOUPeriod)
                .Index(MapUtils.Idx<RateConsumptionCharge, RateConsumptionTOUPeriod>(x => x.Id))
                .Not.Nullable();
            Map(x => x.ChargeNumber);
            Map(x => x.Threshold);
            Map(x => x.ChargeValue);
            Map(x => x.SizeValue);
            Map(x => x.SizeUnit);
        }
    }
}

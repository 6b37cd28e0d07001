/*
 * Maps MeterTouType, the child rows behind Meter's MeterTouTypes dictionary. Each row requires its
 * meter and stores the TouType used as that dictionary's key, an optional display unit and a set
 * of boolean period and detail flags.
 */
using System;
using System.Linq;
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeterTouTypeMap : ClassMap<MeterTouType>
    {
        public MeterTouTypeMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<MeterTouType>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeterTouType]'").Not.Nullable();

            References(x => x.Meter).Index(MapUtils.Idx<MeterTouType, Meter>(x => x.Id)).Not.Nullable();
            
            Map(x => x.TouType).EnumType<TouType>();
            // The display unit is optional and is stored in an explicitly named Unit_Id column.
            References(x => x.DisplayUnit).Column("Unit_Id").Index(MapUtils.Idx<Unit, Meter>(x => x.Id));
            Map(x => x.HasOnPeak);
            Map(x => x.HasOffPeak);
            Map(x => x.HasPartPeak);
            Map(x => x.HasSuperOffPeak);
            Map(x => x.HasSuperOnPeak);
            Map(x => x.HasDetailedCost);
            Map(x => x.HasDetailedRates);
        }
    }
}

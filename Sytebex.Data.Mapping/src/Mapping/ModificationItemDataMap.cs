/*
 * Maps ModificationItemData, the TouType and band modifier and offset values that belong to a
 * ModificationItem. It has the same band columns as MeasureItemData, plus a SumMax modifier and
 * offset pair.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class ModificationItemDataMap : ClassMap<ModificationItemData>
    {

        public ModificationItemDataMap()
        {
            // The generator's row filter names this entity. A copied Id line needs this name
            // changed, or it would draw hi values from the same row as another entity.
            this.Id(x => x.Id).UniqueKey(MapUtils.Col<ModificationItemData>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ModificationItemData]'").Not.Nullable();
            this.Map(x => x.TouType).EnumType<TouType>();
            this.Map(x => x.OffPeakUsageModifer);
            this.Map(x => x.OffPeakUsageOffset);
            this.Map(x => x.OnPeakUsageModifer);
            this.Map(x => x.OnPeakUsageOffset);
            this.Map(x => x.PartPeakUsageModifer);
            this.Map(x => x.PartPeakUsageOffset);
            this.Map(x => x.SuperOffPeakUsageModifer);
            this.Map(x => x.SuperOffPeakUsageOffset);
            this.Map(x => x.SuperOnPeakUsageModifer);
            this.Map(x => x.SuperOnPeakUsageOffset);
            this.Map(x => x.SumMaxUsageModifer);
            this.Map(x => x.SumMaxUsageOffset);
            // A required, indexed reference that holds the foreign key for the parent's inverse
            // collection.
            this.References(x => x.ModificationItem).Index(MapUtils.Idx<ModificationItemData, ModificationItem>(x => x.Id)).Not.Nullable();
        }
    }
}

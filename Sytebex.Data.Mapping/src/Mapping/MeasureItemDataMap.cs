/*
 * Maps MeasureItemData for NHibernate: each row holds a TouType plus a modifier and offset pair
 * for each of five peak bands, and belongs to one MeasureItem. The parent's collection is inverse,
 * so these rows are linked only through their own MeasureItem reference.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeasureItemDataMap : ClassMap<MeasureItemData>
    {

        public MeasureItemDataMap()
        {
            this.Id(x => x.Id).UniqueKey(MapUtils.Col<MeasureItemData>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[MeasureItemData]'").Not.Nullable();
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
            // This reference is required and indexed, and it writes the foreign key. A new row
            // must have MeasureItem set before it is saved.
            this.References(x => x.MeasureItem).Index(MapUtils.Idx<MeasureItemData, MeasureItem>(x => x.Id)).Not.Nullable();
        }
    }
}

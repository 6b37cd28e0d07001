/*
 * Maps Measure, which belongs to a Meter, holds MeasureItem rows (each with its MeasureItemData),
 * and has MeasureModifierMember rows. Both child collections are inverse and use database-level
 * cascade on delete. Deleting a Measure row therefore removes its items and modifier members in
 * the database without NHibernate loading them.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Model;
using Sytebex.Data.Helpers;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeasureMap : ClassMap<Measure>
    {
        public MeasureMap()
        {
            this.Id(x => x.Id).UniqueKey(MapUtils.Col<Measure>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Measure]'").Not.Nullable();
            this.Map(x => x.Name).Not.Nullable();
            this.Map(x => x.StartDate).CustomType<TruncatedDateTimeAsStringType>().Not.Nullable();
            this.Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>().Not.Nullable();
            this.Map(x => x.MeasureType).EnumType<MeasureKind>().Not.Nullable();
            // These defaults become column defaults in the generated schema, next to the not-null
            // constraint.
            this.Map(x => x.IsUtilityCost).Not.Nullable().Default("false");
            this.Map(x => x.IsCostOnlyMode).Not.Nullable().Default("false");
            this.Map(x => x.ConsumptionPeriod);
            this.Map(x => x.DemandPeriod);
            this.Map(x => x.SupplyPeriod);
            this.Map(x => x.PowerFactorPeriod);
            this.Map(x => x.TimePeriodKind).EnumType<MeasurePeriodKind>().Not.Nullable();
            this.Map(x => x.RepeatItemCount).Not.Nullable().Default("0");
            this.Map(x => x.RepeatItemsThrough);
            this.Map(x => x.DemandKind).EnumType<MeasureDemandKind>();
            // Unlike the flags above, this one has a default but may still be null.
            this.Map(x => x.IsCopyYearData).Default("false");
            this.Map(x => x.Notes);
            this.References(x => x.Meter).Index(MapUtils.Idx<Measure, Meter>(x => x.Id)).Not.Nullable();
            this.HasMany(x => x.MeasureItems).Inverse().ForeignKeyCascadeOnDelete().KeyNullable();
            // Not.KeyNullable makes the member's key column non-null, which matches the required
            // Measure reference on MeasureModifierMember.
            this.HasMany(x => x.MeasureModifierMembers).Inverse().Not.KeyNullable().ForeignKeyCascadeOnDelete();
        }
    }
}

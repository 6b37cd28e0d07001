/*
 * Maps VariableCharge, which belongs to a required RateGroup, and its VariableChargeValue rows
 * with Fluent NHibernate. Both ids come from the shared NHHiLoIdentity table, each filtered to its
 * own EntityName row. The value collection is inverse, so each value's required VariableCharge
 * reference writes the foreign key, not the collection.
 */
namespace Sytebex.Data.Mapping
{
    using FluentNHibernate.Mapping;
    using Helpers;
    using Model;
    using NHibernate;

    public class VariableChargeMap : ClassMap<VariableCharge>
    {
        public VariableChargeMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<VariableCharge>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[VariableCharge]'").Not.Nullable();

            References(x => x.RateGroup).Not.Nullable().Index(MapUtils.Idx<VariableCharge, RateGroup>(x => x.Id));
            Map(x => x.Name);
            Map(x => x.Description);
            Map(x => x.Type);
            Map(x => x.TouPeriod).Nullable().EnumType<TouPeriod>();
            Map(x => x.DataInterval).EnumType<DataIntervalType>();

            // The foreign key is declared with on-delete cascade, so removing a charge row also
            // removes its values in the database; the values load through a separate select.
            HasMany(x => x.VariableChargeValues)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .Fetch.Select();
        }
    }

    public class VariableChargeValueMap : ClassMap<VariableChargeValue>
    {
        public VariableChargeValueMap()
        {
            Id(x => x.Id).UniqueKey(MapUtils.Col<VariableChargeValue>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[VariableChargeValue]'").Not.Nullable();

            References(x => x.VariableCharge).Index(MapUtils.Idx<VariableChargeValue, VariableCharge>(x => x.Id)).Not.Nullable();
            // EndDate is stored through TruncatedDateTimeAsStringType rather than the default date
            // mapping.
            Map(x => x.EndDate).CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.Value);
        }
    }
}

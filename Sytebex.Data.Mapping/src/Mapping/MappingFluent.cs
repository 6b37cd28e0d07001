/*
 * Fluent NHibernate class maps that tell NHibernate how to persist six entity types:
 * modifications, monthly rate limits, rate power-factor items and their charges, and TMY bills
 * with their items. Each constructor only declares the mapping (id generation, columns, references
 * and collections), so the classes hold no state and need no call order. Every id uses TsHiLo
 * against the NHHiLoIdentity table and its NextHiValue column, with a filter on the entity's own
 * EntityName row. In each parent–child pair the child's References column owns the link, and the
 * parent's HasMany is Inverse with a database cascade on delete.
 */
using System;
using System.Linq;
using FluentNHibernate;
using FluentNHibernate.Conventions;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;
using Sytebex.Data.Helpers;
using NHibernate.Type;
using FluentNHibernate.Mapping;

namespace Sytebex.Data.Mapping
{
    #region Modification

    /// <summary>
    /// Maps Modification, whose rows hang off a Meter and own modification items and modifier
    /// members.
    /// </summary>
    public class ModificationMap : ClassMap<Modification>
    {
        public ModificationMap()
        {
            // The last TsHiLo argument selects this entity's row in NHHiLoIdentity, so the string
            // must keep matching that row when copied to a new map.
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col((Modification x) => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Modification]'")
                .Not.Nullable();
            // Not.Nullable makes the column NOT NULL in generated schema and marks the property as
            // required for NHibernate.
            Map(x => x.Name)
                .Not.Nullable();
            Map(x => x.Description);
            Map(x => x.StartDate)
                .CustomType<TruncatedDateTimeAsStringType>()
                .Not.Nullable();
            Map(x => x.EndDate)
                .CustomType<TruncatedDateTimeAsStringType>()
                .Not.Nullable();

            // Default only sets the column default in generated DDL; a value set in code is still
            // written on insert.
            Map(x => x.AddEventOnMeter)
                .Not.Nullable().Default("true");

            Map(x => x.AddEventOnArea)
                .Not.Nullable().Default("false");
            Map(x => x.AddEventOnSite)
                .Not.Nullable().Default("false");
            Map(x => x.AddEventOnProject)
                .Not.Nullable().Default("false");

            // The three enum-typed columns go through EnumType with their own enum, and two of
            // them are required.
            Map(x => x.ModificationType)
                .EnumType<ModificationKind>()
                .Not.Nullable();
            Map(x => x.TuningType)
                .EnumType<TuningType>()
                .Not.Nullable();

            Map(x => x.IsUtilityCost)
                .Not.Nullable().Default("false");
            Map(x => x.ConsumptionPeriod);
            Map(x => x.DemandPeriod);
            Map(x => x.SupplyPeriod);
            Map(x => x.PowerFactorPeriod);
            Map(x => x.IsMatchExludedBills)
                .Not.Nullable().Default("false");
            Map(x => x.IsMatchIncludedBills)
                .Not.Nullable().Default("false");
            // The column name is given explicitly, so renaming the property leaves the column as
            // IsApplyQuantity; the next mapping does the same with IsApplyDemand.
            Map(x => x.IsApplyingToConsumption, "IsApplyQuantity")
                .Not.Nullable().Default("false");
            Map(x => x.IsApplyingToDemand, "IsApplyDemand")
                .Not.Nullable().Default("false");

            Map(x => x.IsAccountForLeapYears)
                .Not.Nullable().Default("true");

            Map(x => x.IsShowingInTuningContract)
                .Not.Nullable().Default("false");

            Map(x => x.IsApplyingToSumTOUonly)
                .Not.Nullable().Default("false");

            Map(x => x.IsApplyingToYear1Baseline)
                .Not.Nullable().Default("false");
            Map(x => x.TimePeriodKind)
                .EnumType<ModificationPeriodKind>()
                .Not.Nullable();
            Map(x => x.RepeatItemCount)
                .Not.Nullable().Default("0");
            // Unlike StartDate and EndDate, this date may be null.
            Map(x => x.RepeatItemsThrough)
                .CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.DemandKind)
                .EnumType<ModificationDemandKind>();

            Map(x => x.IsCopyYearData)
                .Default("false");

            Map(x => x.CalcultionCompleted);

            Map(x => x.Notes);

            // Every modification must belong to a meter; the index name comes from MapUtils.Idx
            // for this type pair.
            References(x => x.Meter)
                .Index(MapUtils.Idx<Modification, Meter>((Meter x) => x.Id))
                .Not.Nullable();
            // Inverse means the items' own reference writes the key; KeyNullable allows that key
            // column to be null, unlike the members collection below.
            HasMany(x => x.ModificationItems)
                .Inverse()
                .KeyNullable()
                .ForeignKeyCascadeOnDelete();
            // Not.KeyNullable requires every member row to carry its modification's key, and the
            // cascade on delete removes those rows in the database when the modification is
            // deleted.
            HasMany(x => x.ModificationModifierMembers)
                .Inverse()
                .Not.KeyNullable()
                .ForeignKeyCascadeOnDelete();
        }
    }

    #endregion

    #region RateMaxMinMonthlyItemMap

    /// <summary>
    /// Maps monthly minimum and maximum limits and charges for a Rate, stored per season and date
    /// range.
    /// </summary>
    public class RateMaxMinMonthlyItemMap : ClassMap<RateMaxMinMonthlyItem>
    {
        public RateMaxMinMonthlyItemMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col((RateMaxMinMonthlyItem x) => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RateMaxMinMonthlyItem]'")
                .Not.Nullable();
            // Each row must point to a rate, so one rate can have many of these items.
            References(x => x.Rate)
                .Index(MapUtils.Idx<RateMaxMinMonthlyItem, Rate>((Rate x) => x.Id))
                .Not.Nullable();
            Map(x => x.SeasonNum);
            Map(x => x.SeasonName);
            // Both bounds of the effective range are optional.
            Map(x => x.EffectiveFrom)
                .CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.EffectiveTo)
                .CustomType<TruncatedDateTimeAsStringType>();
            Map(x => x.MonthlyCharge);
            Map(x => x.DailyCharge);
            Map(x => x.MinConsumption);
            Map(x => x.MaxConsumption);
            Map(x => x.MinDemand);
            Map(x => x.MaxDemand);
            Map(x => x.MinTotalBill);
            Map(x => x.MaxTotalBill);
        }
    }

    #endregion

    #region RatePowerFactorChargeMap

    /// <summary>
    /// Maps one charge row of a power-factor item.
    /// </summary>
    public class RatePowerFactorChargeMap : ClassMap<RatePowerFactorCharge>
    {
        public RatePowerFactorChargeMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col((RatePowerFactorCharge x) => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RatePowerFactorCharge]'")
                .Not.Nullable();
            // The required reference is the owning side of
            // RatePowerFactorItem.RatePowerFactorCharges.
            References(x => x.RatePowerFactorItem)
                .Index(MapUtils.Idx<RatePowerFactorCharge, RatePowerFactorItem>((RatePowerFactorItem x) => x.Id))
                .Not.Nullable();
            Map(x => x.TableRow);
            Map(x => x.Value1);
            Map(x => x.Value2);
            Map(x => x.Value3);
        }
    }

    #endregion

    #region RatePowerFactorItemMap

    /// <summary>
    /// Maps the power-factor settings of a rate, together with their table of charges.
    /// </summary>
    public class RatePowerFactorItemMap : ClassMap<RatePowerFactorItem>
    {
        public RatePowerFactorItemMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col((RatePowerFactorItem x) => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[RatePowerFactorItem]'")
                .Not.Nullable();
            // Unique puts a unique constraint on the rate column, so each rate has at most one
            // power-factor item.
            References(x => x.Rate)
                .Unique()
                .Index(MapUtils.Idx<RatePowerFactorItem, Rate>((Rate x) => x.Id))
                .Not.Nullable();
            Map(x => x.PFOption);
            Map(x => x.Opt1Value1);
            Map(x => x.Opt1Value2);
            Map(x => x.Opt2Cond1Active);
            Map(x => x.Opt2Cond1Value);
            Map(x => x.Opt2Cond2Active);
            Map(x => x.Opt2Cond2Value);
            Map(x => x.Opt2Cond3Active);
            Map(x => x.Opt2Calc1Active);
            Map(x => x.Opt2Calc1Value1Active);
            Map(x => x.Opt2Calc1Value1d1);
            Map(x => x.Opt2Calc1Value1d2);
            Map(x => x.Opt2Calc1Value2Active);
            Map(x => x.Opt2Calc1Value2d1);
            Map(x => x.Opt2Calc1Value2d2);
            Map(x => x.Opt2Calc1Value3Active);
            Map(x => x.Opt2Calc1Value3);
            Map(x => x.Opt2Calc1Value4Active);
            Map(x => x.Opt2Calc1Value4d1);
            Map(x => x.Opt2Calc1Value4d2);
            Map(x => x.Opt2Calc2Active);
            Map(x => x.Opt2Calc2Value1);
            Map(x => x.PenaltyOption);
            Map(x => x.Opt2Calc3Active);
            Map(x => x.IndependedVariable);

            // Fetch.Select loads the charges with a separate SELECT instead of a join, and the
            // cascade lets the database delete them together with the item.
            HasMany(x => x.RatePowerFactorCharges)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .Fetch.Select();
        }
    }

    #endregion

    #region TMY BILLS

    /// <summary>
    /// Maps one TOU-type line of a TMY bill.
    /// </summary>
    internal class TMYBillItemMap : ClassMap<TMYBillItem>
    {
        public TMYBillItemMap()
        {
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col((TMYBillItem x) => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[TMYBillItem]'")
                .Not.Nullable();
            // The bill reference is required and owns the key that the bill's keyed collection
            // reads.
            References(x => x.TMYBill)
                .Index(MapUtils.Idx<TMYBillItem, TMYBill>((TMYBill x) => x.Id))
                .Not.Nullable();
            // ForeignKey("none") tells NHibernate schema export not to create a foreign-key
            // constraint, so this column can hold ids with no matching MeterTouType row.
            References(x => x.MeterTouType)
                .ForeignKey("none");
            // This column is also the key of TMYBill.TMYBillItems, so two items of one bill with
            // the same TouType would collide in that map.
            Map(x => x.TouType).EnumType<TouType>().Not.Nullable();
            Map(x => x.CDD);
            Map(x => x.HDD);
            Map(x => x.OnPeakUsage);
            Map(x => x.OnPeakCost);
            Map(x => x.OffPeakUsage);
            Map(x => x.OffPeakCost);
            Map(x => x.PartPeakUsage);
            Map(x => x.PartPeakCost);
            Map(x => x.SuperOffPeakUsage);
            Map(x => x.SuperOffPeakCost);
            Map(x => x.SuperOnPeakUsage);
            Map(x => x.SuperOnPeakCost);
            Map(x => x.SumMaxUsage);
            Map(x => x.SumMaxCost);
            Map(x => x.TotalCost);
        }
    }

    /// <summary>
    /// Maps a monthly TMY bill for a meter and scenario, holding its items keyed by TOU type.
    /// </summary>
    internal class TMYBillMap : ClassMap<TMYBill>
    {
        public TMYBillMap()
        {
            // This entity passes 10000 as the third TsHiLo argument, where every other map passes
            // 1000.
            Id(x => x.Id)
                .UniqueKey(MapUtils.Col((TMYBill x) => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "10000", "[EntityName] = '[TMYBill]'")
                .Not.Nullable();
            // As with MeterTouType above, no foreign-key constraint is generated for the meter
            // column.
            References(x => x.Meter)
                .ForeignKey("none");
            // The scenario reference is optional, but it is indexed.
            References(x => x.Scenario)
                .Index(MapUtils.Idx<TMYBill, Scenario>((Scenario x) => x.Id));
            Map(x => x.ScenarioType).EnumType<ScenarioType>();
            Map(x => x.TMYMonth);
            Map(x => x.Days);
            Map(x => x.CreditCost);
            Map(x => x.MiscCost);
            Map(x => x.TaxCost);
            Map(x => x.TotalCost);
            // AsMap exposes the items as a dictionary keyed by each item's TouType column, and
            // Not.KeyNullable requires every item row to carry its bill's key.
            HasMany(x => x.TMYBillItems)
                .Inverse()
                .AsMap<TouType>(x => x.TouType)
                .ForeignKeyCascadeOnDelete()
                .Not.KeyNullable();
        }

    }

    #endregion

}

/*
 * Registers the NHibernate mapping for Meter: an id from the TsHiLo generator, scalar columns, two
 * required parent references and the collections a meter owns. Every collection is inverse with a
 * database-level cascade on delete, so children write their own meter key and removing a meter row
 * removes them too. Scenarios and MeterTouTypes load as dictionaries keyed by a property of each
 * child.
 */
using System;
using System.Linq;
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
    public class MeterMap : ClassMap<Meter>
    {
        public MeterMap()
        {
            // Only the last argument differs between maps, and it names the entity; a map copied
            // from this one must change that name.
            Id(x => x.Id).UniqueKey(MapUtils.Col<Meter>(x => x.Id))
                .GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[Meter]'").Not.Nullable();

            // Default affects only the generated column default; new Meter objects still carry
            // whatever value the property holds.
            Map(x => x.IsReverse).Default("false");
            Map(x => x.IsUsingYear1Tuning).Default("false");
            Map(x => x.Name).Not.Nullable();
            Map(x => x.Description);
            Map(x => x.AccountNumber).Index(MapUtils.Idx<Meter>(x => x.AccountNumber));
            Map(x => x.MeterNumber).Index(MapUtils.Idx<Meter>(x => x.MeterNumber));
            Map(x => x.FirstBillDate);

            Map(x => x.HasCredit);
            Map(x => x.HasMisc);
            Map(x => x.HasTax);

            Map(x => x.IsTuningClosed).Default("false");
            Map(x => x.IsTuneBySumTou).Default("false");
            Map(x => x.MaxDeltaTDemand).Default("null");
            // This is the only flag here whose column defaults to true.
            Map(x => x.IncludeInPortfolioStatistic).Default("true");

            Map(x => x.TotalType).EnumType<BillTotalType>();

            Map(x => x.TuningStartBillNumber);
            Map(x => x.TuningNumberOfBills);
            Map(x => x.Tuning2StartBillNumber);
            Map(x => x.Tuning2NumberOfBills);
            Map(x => x.DegreeDaysCalculationMethod).EnumType<DDCalculationMethod>();

            Map(x => x.ScenarioStartBillNumber);
            Map(x => x.ScenarioNumberOfBills);

            Map(x => x.DisabledForMultipleTargets);
            Map(x => x.Target2Multiplier);

            Map(x => x.PricingMode).EnumType<PricingModeKind>();
            Map(x => x.IsPricingAdjustMisc);
            Map(x => x.IsPricingAdjustCredit);
            Map(x => x.PricingMinimumMode).EnumType<PricingMinimumKind>();
            Map(x => x.PricingMinimumUsage);
            Map(x => x.PricingMinimumDemand);
            Map(x => x.MonthlyMinimumEscalationFactor);
            Map(x => x.MonthlyMinimumEscalationDate);
            Map(x => x.ManualPricingMinimums);
            Map(x => x.PricingMaximumMode).EnumType<PricingMaximumKind>();
            Map(x => x.PricingMaximumUsage);
            Map(x => x.PricingMaximumDemand);
            Map(x => x.MonthlyMaximumEscalationFactor);
            Map(x => x.MonthlyMaximumEscalationDate);

            Map(x => x.BillCutoffDay);
            Map(x => x.BillCutoffDayStart);
            Map(x => x.BillCutoffManual);
            Map(x => x.ContractDemand);
            Map(x => x.DemandCredit);
            Map(x => x.DemandCreditTouPeriod).EnumType<TouPeriod>();

            Map(x => x.Status).EnumType<Status>().Not.Nullable();
            // Both parents are required foreign keys, so a meter cannot be saved without an Area
            // and a Utility.
            References(x => x.Area).Index(MapUtils.Idx<Meter, Area>(x => x.Id)).Not.Nullable();
            References(x => x.Utility).Index(MapUtils.Idx<Meter, Utility>(x => x.Id)).Not.Nullable();
            // Inverse means each Bill's own reference writes the key, so adding a bill only to
            // this collection stores no link; the key column is also NOT NULL.
            HasMany(x => x.Bills)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .Not.KeyNullable();
            // Variables take a nullable key here and in ProjectMap, so one variable row may point
            // to a meter, a project or neither.
            HasMany(x => x.Variables)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .KeyNullable();
            HasMany(x => x.Modifications)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .KeyNullable();
            HasMany(x => x.MeterMonthlyMinimums)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .KeyNullable();
            HasMany(x => x.MeterMonthlyMaximums)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .KeyNullable();
            HasMany(x => x.Measures)
                .Inverse()
                .ForeignKeyCascadeOnDelete()
                .KeyNullable();
            // Loaded as a dictionary keyed by each scenario's ScenarioType, so at most one
            // scenario per type per meter is reachable through it.
            HasMany(x => x.Scenarios)
                .Inverse()
                .AsMap(x => x.ScenarioType)
                .ForeignKeyCascadeOnDelete();
            // Keyed by TouType, the column that MeterTouTypeMap stores; the required key matches
            // that map's non-null Meter reference.
            HasMany(x => x.MeterTouTypes)
                .Inverse()
                .AsMap(x => x.TouType)
                .ForeignKeyCascadeOnDelete().Not.KeyNullable();
            // Key nullability is left at its default for these last collections.
            HasMany(x => x.Tunings)
                .ForeignKeyCascadeOnDelete()
                .Inverse();
            HasMany(x => x.MeterRateGroupItems)
                .ForeignKeyCascadeOnDelete()
                .Inverse();
            HasMany(x => x.Calculations)
                .ForeignKeyCascadeOnDelete()
                .Inverse();
            HasMany(x => x.EventItems)
                .ForeignKeyCascadeOnDelete()
                .Inverse();
            HasMany(x => x.NoteItems)
                .ForeignKeyCascadeOnDelete()
                .Inverse();

        }
    }
}

/*
 * Lets callers read, write and test the per-period usage and cost figures of an ICompositeBill by
 * a (TouType, TouPeriod) pair instead of naming one of its many properties. Four static lookup
 * tables, built once when the class is first used, map each of 25 pairs (five types by five
 * periods) to a lambda that reads or assigns the matching usage (double?) or cost (decimal?)
 * property. The public extension methods build a key, look it up and call the lambda. An unmapped
 * pair reads as null and writes as a no-op, with no exception. HasTouType scans the tables by type
 * to tell whether any figure of that type is filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Globals;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    /// <summary>
    /// Holds no instance state; its only shared state is the four read-only tables below. Adding a
    /// new type or period means adding an entry to each table that should support it; otherwise the
    /// get and set methods treat that pair as absent without any error.
    /// </summary>
    public static class CompositeBillExtensions
    {
        /// <summary>
        /// Reads the usage property for each pair. Every lambda ignores its type and period
        /// arguments because the key has already picked the property, so the (Demand, PartPeak)
        /// entry always returns bill.PartPeakDemandUsage. The tables must stay in step: a pair
        /// present here but missing from UsageMutators can be read, but SetUsage drops writes to
        /// it.
        /// </summary>
        private static readonly Dictionary<Tuple<TouType, TouPeriod>, Func<ICompositeBill, TouType, TouPeriod, double?>> UsageAccessors =
            new Dictionary<Tuple<TouType, TouPeriod>, Func<ICompositeBill, TouType, TouPeriod, double?>>
        {
            // consump
            { Tuple.Create(TouType.Consumption, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakConsumptionUsage },
            { Tuple.Create(TouType.Consumption, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakConsumptionUsage },
            { Tuple.Create(TouType.Consumption, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakConsumptionUsage },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakConsumptionUsage },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakConsumptionUsage },

            // demand
            { Tuple.Create(TouType.Demand, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakDemandUsage },
            { Tuple.Create(TouType.Demand, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakDemandUsage },
            { Tuple.Create(TouType.Demand, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakDemandUsage },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakDemandUsage },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakDemandUsage },

            // supply
            { Tuple.Create(TouType.Supply, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakSupplyUsage },
            { Tuple.Create(TouType.Supply, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakSupplyUsage },
            { Tuple.Create(TouType.Supply, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakSupplyUsage },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakSupplyUsage },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakSupplyUsage },

            // power factor
            { Tuple.Create(TouType.PF, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakPFUsage },
            { Tuple.Create(TouType.PF, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakPFUsage },
            { Tuple.Create(TouType.PF, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakPFUsage },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakPFUsage },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakPFUsage },

            // billed demand
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakBilledDemandUsage },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakBilledDemandUsage },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakBilledDemandUsage },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakBilledDemandUsage },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakBilledDemandUsage },
        };

        /// <summary>
        /// Same 25 keys as UsageAccessors but returning the decimal? cost properties. GetCost,
        /// HasCost and the second pass of HasTouType read from this table.
        /// </summary>
        private static readonly Dictionary<Tuple<TouType, TouPeriod>, Func<ICompositeBill, TouType, TouPeriod, decimal?>> CostAccessors =
            new Dictionary<Tuple<TouType, TouPeriod>, Func<ICompositeBill, TouType, TouPeriod, decimal?>>
        {
            // consump
            { Tuple.Create(TouType.Consumption, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakConsumptionCost },
            { Tuple.Create(TouType.Consumption, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakConsumptionCost },
            { Tuple.Create(TouType.Consumption, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakConsumptionCost },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakConsumptionCost },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakConsumptionCost },

            // demand
            { Tuple.Create(TouType.Demand, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakDemandCost },
            { Tuple.Create(TouType.Demand, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakDemandCost },
            { Tuple.Create(TouType.Demand, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakDemandCost },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakDemandCost },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakDemandCost },

            // supply
            { Tuple.Create(TouType.Supply, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakSupplyCost },
            { Tuple.Create(TouType.Supply, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakSupplyCost },
            { Tuple.Create(TouType.Supply, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakSupplyCost },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakSupplyCost },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakSupplyCost },

            // power factor
            { Tuple.Create(TouType.PF, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakPFCost },
            { Tuple.Create(TouType.PF, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakPFCost },
            { Tuple.Create(TouType.PF, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakPFCost },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakPFCost },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakPFCost },

            // billed demand
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OnPeak), (bill, type, period) => bill.OnPeakBilledDemandCost },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OffPeak), (bill, type, period) => bill.OffPeakBilledDemandCost },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.PartPeak), (bill, type, period) => bill.PartPeakBilledDemandCost },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOffPeak), (bill, type, period) => bill.SuperOffPeakBilledDemandCost },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOnPeak), (bill, type, period) => bill.SuperOnPeakBilledDemandCost },
        };

        /// <summary>
        /// Assigns the usage property for each pair, including null, which clears it; only SetUsage
        /// uses this table.
        /// </summary>
        private static readonly Dictionary<Tuple<TouType, TouPeriod>, Action<ICompositeBill, TouType, TouPeriod, double?>> UsageMutators =
            new Dictionary<Tuple<TouType, TouPeriod>, Action<ICompositeBill, TouType, TouPeriod, double?>>
        {
            // consump
            { Tuple.Create(TouType.Consumption, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakConsumptionUsage = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakConsumptionUsage = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakConsumptionUsage = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakConsumptionUsage = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakConsumptionUsage = value },

            // demand
            { Tuple.Create(TouType.Demand, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakDemandUsage = value },
            { Tuple.Create(TouType.Demand, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakDemandUsage = value },
            { Tuple.Create(TouType.Demand, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakDemandUsage = value },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakDemandUsage = value },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakDemandUsage = value },

            // supply
            { Tuple.Create(TouType.Supply, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakSupplyUsage = value },
            { Tuple.Create(TouType.Supply, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakSupplyUsage = value },
            { Tuple.Create(TouType.Supply, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakSupplyUsage = value },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakSupplyUsage = value },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakSupplyUsage = value },

            // power factor
            { Tuple.Create(TouType.PF, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakPFUsage = value },
            { Tuple.Create(TouType.PF, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakPFUsage = value },
            { Tuple.Create(TouType.PF, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakPFUsage = value },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakPFUsage = value },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakPFUsage = value },

            // billed demand
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakBilledDemandUsage = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakBilledDemandUsage = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakBilledDemandUsage = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakBilledDemandUsage = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakBilledDemandUsage = value },
        };
        
        /// <summary>
        /// Cost counterpart of UsageMutators, used by SetCost. The decimal? value is written as
        /// given, so passing null clears the stored cost.
        /// </summary>
        private static readonly Dictionary<Tuple<TouType, TouPeriod>, Action<ICompositeBill, TouType, TouPeriod, decimal?>> CostMutators =
            new Dictionary<Tuple<TouType, TouPeriod>, Action<ICompositeBill, TouType, TouPeriod, decimal?>>
        {
            // consump
            { Tuple.Create(TouType.Consumption, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakConsumptionCost = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakConsumptionCost = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakConsumptionCost = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakConsumptionCost = value },
            { Tuple.Create(TouType.Consumption, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakConsumptionCost = value },

            // demand
            { Tuple.Create(TouType.Demand, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakDemandCost = value },
            { Tuple.Create(TouType.Demand, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakDemandCost = value },
            { Tuple.Create(TouType.Demand, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakDemandCost = value },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakDemandCost = value },
            { Tuple.Create(TouType.Demand, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakDemandCost = value },

            // supply
            { Tuple.Create(TouType.Supply, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakSupplyCost = value },
            { Tuple.Create(TouType.Supply, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakSupplyCost = value },
            { Tuple.Create(TouType.Supply, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakSupplyCost = value },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakSupplyCost = value },
            { Tuple.Create(TouType.Supply, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakSupplyCost = value },

            // power factor
            { Tuple.Create(TouType.PF, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakPFCost = value },
            { Tuple.Create(TouType.PF, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakPFCost = value },
            { Tuple.Create(TouType.PF, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakPFCost = value },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakPFCost = value },
            { Tuple.Create(TouType.PF, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakPFCost = value },

            // billed demand
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OnPeak), (bill, type, period, value) => bill.OnPeakBilledDemandCost = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.OffPeak), (bill, type, period, value) => bill.OffPeakBilledDemandCost = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.PartPeak), (bill, type, period, value) => bill.PartPeakBilledDemandCost = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOffPeak), (bill, type, period, value) => bill.SuperOffPeakBilledDemandCost = value },
            { Tuple.Create(TouType.BilledDemand, TouPeriod.SuperOnPeak), (bill, type, period, value) => bill.SuperOnPeakBilledDemandCost = value },
        };

        /// <summary>
        /// Returns the cost stored for the pair, or null when the pair has no entry in
        /// CostAccessors, so callers cannot tell an unmapped pair from a cost that is unset. For
        /// example, (Supply, OffPeak) returns bill.OffPeakSupplyCost.
        /// </summary>
        public static decimal? GetCost(this ICompositeBill compositeBill, TouType touType, TouPeriod touPeriod)
        {
            // Tuple compares its components by value, so this new instance matches the key created
            // in the table initializer.
            var key = Tuple.Create(touType, touPeriod);
            Func<ICompositeBill, TouType, TouPeriod, decimal?> accessor;
            // TryGetValue makes a single lookup and avoids the KeyNotFoundException an indexer
            // would throw for an unmapped pair, returning null instead.
            return CostAccessors.TryGetValue(key, out accessor) ? accessor(compositeBill, touType, touPeriod) : default(decimal?);
        }

        /// <summary>
        /// Writes value to the cost property chosen by the pair, changing the bill in place through
        /// the interface; nothing is returned to report whether a write happened.
        /// </summary>
        public static void SetCost(this ICompositeBill compositeBill, TouType touType, TouPeriod touPeriod, decimal? value)
        {
            var key = Tuple.Create(touType, touPeriod);
            Action<ICompositeBill, TouType, TouPeriod, decimal?> mutator;
            // An unmapped pair is skipped without error, so an enum value outside the table leaves
            // the bill unchanged.
            if (CostMutators.TryGetValue(key, out mutator))
                mutator(compositeBill, touType, touPeriod, value);
        }

        /// <summary>
        /// Usage counterpart of GetCost: returns the double? usage for the pair, or null for an
        /// unmapped pair. For example, (PF, SuperOnPeak) gives bill.SuperOnPeakPFUsage.
        /// </summary>
        public static double? GetUsage(this ICompositeBill compositeBill, TouType touType, TouPeriod touPeriod)
        {
            var key = Tuple.Create(touType, touPeriod);
            Func<ICompositeBill, TouType, TouPeriod, double?> accessor;
            // Same single-lookup pattern as GetCost, falling back to null when the key is absent.
            return UsageAccessors.TryGetValue(key, out accessor) ? accessor(compositeBill, touType, touPeriod) : default(double?);
        }
        
        /// <summary>
        /// Usage counterpart of SetCost; passing null clears the figure, and an unmapped pair
        /// leaves the bill untouched.
        /// </summary>
        public static void SetUsage(this ICompositeBill compositeBill, TouType touType, TouPeriod touPeriod, double? value)
        {
            var key = Tuple.Create(touType, touPeriod);
            Action<ICompositeBill, TouType, TouPeriod, double?> mutator;
            if (UsageMutators.TryGetValue(key, out mutator))
                mutator(compositeBill, touType, touPeriod, value);
        }

        /// <summary>
        /// Reports whether the bill holds any usage or cost figure of the given type in any period.
        /// Only null counts as missing, so a stored zero makes this true. Usage is checked before
        /// cost and the method returns at the first non-null value, so a bill with only a cost
        /// filled in still returns true once the usage pass finds nothing.
        /// </summary>
        public static bool HasTouType(this ICompositeBill compositeBill, TouType touType)
        {
            // Selects the table entries whose key has this type, one per period, so up to five; a
            // type with no entries yields nothing here and skips straight to the cost pass.
            foreach (var touTypeAccessor in UsageAccessors.Where(x => x.Key.Item1 == touType))
            {
                // Each entry's lambda disregards the period passed in and reads its own fixed
                // property, so this inner loop reads the same property once per value in
                // AllTouPeriods; if that collection is empty, no property is read.
                foreach (var touPeriod in Enumerations.AllTouPeriods)
                {
                    // The type argument equals the entry's key type because of the Where filter
                    // above.
                    var value = touTypeAccessor.Value(compositeBill, touType, touPeriod);
                    if (value.HasValue)
                        return true;
                }
            }
            
            // Second pass, over the cost table, reached only when every usage figure of this type
            // is null.
            foreach (var touTypeAccessor in CostAccessors.Where(x => x.Key.Item1 == touType))
            {
                foreach (var touPeriod in Enumerations.AllTouPeriods)
                {
                    var value = touTypeAccessor.Value(compositeBill, touType, touPeriod);
                    // For a nullable decimal this is the same test as HasValue in the usage pass.
                    if (value != null)
                        return true;
                }
            }
            // Reached when every mapped usage and cost property of this type is null, or when the
            // type has no table entries at all.
            return false;
        }

        /// <summary>
        /// True only when the pair is mapped and its usage property is non-null; a stored 0 returns
        /// true.
        /// </summary>
        public static bool HasUsage(this ICompositeBill compositeBill, TouType touType, TouPeriod touPeriod)
        {
            var key = Tuple.Create(touType, touPeriod);
            // The && short-circuits, so the indexer runs only after ContainsKey has confirmed the
            // key and cannot throw KeyNotFoundException; this costs two dictionary lookups rather
            // than one.
            return UsageAccessors.ContainsKey(key) && UsageAccessors[key](compositeBill, touType, touPeriod) != null;
        }
        
        /// <summary>
        /// Cost counterpart of HasUsage: false for unmapped pairs and for null costs, true for any
        /// stored amount including zero.
        /// </summary>
        public static bool HasCost(this ICompositeBill compositeBill, TouType touType, TouPeriod touPeriod)
        {
            var key = Tuple.Create(touType, touPeriod);
            // Same guarded double lookup as HasUsage, applied to the cost table.
            return CostAccessors.ContainsKey(key) && CostAccessors[key](compositeBill, touType, touPeriod) != null;
        }
    }
}

/*
 * Extension helpers for the model: iterating a possibly null sequence, resolving the id of the
 * object a Calculation targets, and mapping a DataObjectType value to its CLR type.
 * GetCalculatableObjectId reads the navigation property picked by DataObjectType, and
 * Calculation.AsString builds its text from that id. None of the helpers keeps state, so they can
 * be called in any order. Only Area, Meter and Variable are calculatable targets, while
 * GetObjectType handles a much wider set of kinds.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    /// <summary>
    /// Helpers shared across the model.
    /// </summary>
    public static class ModelExtensions
    {
        /// <summary>
        /// A null sequence does nothing instead of throwing; a null action still throws once there
        /// is an item.
        /// </summary>
        public static void ForEachNullable<T>(this IEnumerable<T> items, Action<T> action)
        {
            // foreach on a null reference would throw a NullReferenceException, so this check has
            // to run before the loop.
            if (items == null)
            {
                // Returning here makes a null sequence behave exactly like an empty one: the
                // action is never called.
                return;
            }

            // The sequence is enumerated once, in its own order, so a deferred query runs here. If
            // the action throws, the exception propagates and the remaining items are skipped.
            foreach (var item in items)
            {
                action.Invoke(item);
            }
        }

        /// <summary>
        /// Returns the Id of the object the calculation targets, chosen by DataObjectType.
        /// </summary>
        public static long GetCalculatableObjectId(this Calculation calculation)
        {
            // The matching navigation property must be set, or this throws a
            // NullReferenceException.
            switch (calculation.DataObjectType)
            {
                // DataObjectType alone chooses the property, and other targets are ignored even
                // when set. For example, with DataObjectType.Area, Area.Id 42 and Meter also set,
                // the result is 42 and AsString gives "Area 42".
                case DataObjectType.Area:
                    return calculation.Area.Id;
                case DataObjectType.Meter:
                    // Meter is read only when the kind is Meter, so a calculation copied with the
                    // copy constructor throws here until its Meter is set again.
                    return calculation.Meter.Id;
                case DataObjectType.Variable:
                    return calculation.Variable.Id;
                // Kinds that GetObjectType does map, such as DataObjectType.Project, still land
                // here and throw. This exception carries no parameter name or value, unlike the
                // one in GetObjectType.
                default:
                    // Any other kind is not a calculatable target.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps an object kind to its CLR type, for example DataObjectType.Meter gives
        /// typeof(Meter).
        /// </summary>
        public static Type GetObjectType(this DataObjectType dataObjectType)
        {
            // A kind with no case here throws, so each new entity kind needs a case added.
            switch (dataObjectType)
            {
                // Each case returns the model type with the same name as the enum member. A caller
                // can use the result for reflection or generic dispatch, for example resolving
                // DataObjectType.Bill to typeof(Bill).
                case DataObjectType.Project:
                    return typeof(Project);
                case DataObjectType.ProjectSettings:
                    return typeof(ProjectSettings);
                case DataObjectType.VariableDefinition:
                    return typeof(VariableDefinition);
                case DataObjectType.Variable:
                    return typeof(Variable);
                case DataObjectType.VariableAdjustment:
                    return typeof(VariableAdjustment);
                case DataObjectType.Weather:
                    return typeof(Weather);
                case DataObjectType.WeatherDay:
                    return typeof(WeatherDay);
                case DataObjectType.Rate:
                    return typeof(Rate);
                case DataObjectType.RateGroup:
                    return typeof(RateGroup);
                case DataObjectType.MeterRateGroupItem:
                    return typeof(MeterRateGroupItem);
                case DataObjectType.Site:
                    return typeof(Site);
                // Area, Meter and Variable are mapped here as well as in GetCalculatableObjectId,
                // so a new calculatable kind needs a case in both switches.
                case DataObjectType.Area:
                    return typeof(Area);
                case DataObjectType.AreaHistoryItem:
                    return typeof(AreaHistoryItem);
                case DataObjectType.Meter:
                    return typeof(Meter);
                case DataObjectType.MeterTouType:
                    return typeof(MeterTouType);
                case DataObjectType.Bill:
                    return typeof(Bill);
                case DataObjectType.BillItem:
                    return typeof(BillItem);
                case DataObjectType.Tuning:
                    return typeof(Tuning);
                case DataObjectType.TuningEquationMember:
                    return typeof(TuningEquationMember);
                case DataObjectType.Measure:
                    return typeof(Measure);
                case DataObjectType.MeasureItem:
                    return typeof(MeasureItem);
                case DataObjectType.MeasureItemData:
                    return typeof(MeasureItemData);
                case DataObjectType.MeasureModifierMember:
                    return typeof(MeasureModifierMember);
                case DataObjectType.Modification:
                    return typeof(Modification);
                case DataObjectType.ModificationItem:
                    return typeof(ModificationItem);
                case DataObjectType.ModificationItemData:
                    return typeof(ModificationItemData);
                case DataObjectType.ProjectNoteItem:
                    return typeof(ProjectNoteItem);
                case DataObjectType.MeterNoteItem:
                    return typeof(MeterNoteItem);
                case DataObjectType.RateConsumptionItem:
                    return typeof(RateConsumptionItem);
                case DataObjectType.RateConsumptionTOUPeriod:
                    return typeof(RateConsumptionTOUPeriod);
                case DataObjectType.RateConsumptionThreshold:
                    return typeof(RateConsumptionThreshold);
                case DataObjectType.RateConsumptionCharge:
                    return typeof(RateConsumptionCharge);
                case DataObjectType.RateDemandItem:
                    return typeof(RateDemandItem);
                case DataObjectType.RateDemandTOUPeriod:
                    return typeof(RateDemandTOUPeriod);
                case DataObjectType.RatePowerFactorItem:
                    return typeof(RatePowerFactorItem);
                case DataObjectType.RatePowerFactorCharge:
                    return typeof(RatePowerFactorCharge);
                case DataObjectType.RateMaxMinMonthlyItem:
                    return typeof(RateMaxMinMonthlyItem);
                case DataObjectType.VariableCharge:
                    return typeof(VariableCharge);
                case DataObjectType.VariableChargeValue:
                    return typeof(VariableChargeValue);
                case DataObjectType.UtilityProvider:
                    return typeof(UtilityProvider);
                case DataObjectType.UtilityProviderUtility:
                    return typeof(UtilityProviderUtility);
                case DataObjectType.MeterMonthlyMinimum:
                    return typeof(MeterMonthlyMinimum);
                case DataObjectType.MeterMonthlyMaximum:
                    return typeof(MeterMonthlyMaximum);
                case DataObjectType.VariableRegister:
                    return typeof(VariableRegister);
                default:
                    // The exception records the parameter name and the offending enum value, which
                    // helps identify an unmapped kind, and leaves the message at its default.
                    throw new ArgumentOutOfRangeException(nameof(dataObjectType), dataObjectType, null);
            }
        }
    }
}

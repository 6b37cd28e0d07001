/*
 * Helpers over the five per-period flags of a MeterTouType. Get/SetHasTouPeriod map a TouPeriod to
 * its flag. SumMax has no flag of its own: it counts as present when more than one flag is set,
 * and setting it is ignored. GetTouPeriods and TouPeriodCount walk the same five flags, so all
 * four methods stay consistent. Clone copies the fields, Id included.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    public static class MeterTouTypeExtensions
    {
        /// <summary>
        /// Creates a clone of this MeterTouType.  Does not clone the meter property.
        /// </summary>
        public static MeterTouType Clone(this MeterTouType source)
        {
            // Id and the Meter reference are copied as they are; Meter.Clone replaces Meter
            // afterwards.
            var newMeterTouType = new MeterTouType
            {
                Id = source.Id,
                Meter = source.Meter,
                TouType = source.TouType,
                DisplayUnit = source.DisplayUnit,
                HasOnPeak = source.HasOnPeak,
                HasOffPeak = source.HasOffPeak,
                HasPartPeak = source.HasPartPeak,
                HasSuperOffPeak = source.HasSuperOffPeak,
                HasSuperOnPeak = source.HasSuperOnPeak,
                HasDetailedCost = source.HasDetailedCost,
                HasDetailedRates = source.HasDetailedRates,
            };

            return newMeterTouType;
        }

        public static bool GetHasTouPeriod(this MeterTouType source, TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return source.HasOnPeak;

                case TouPeriod.OffPeak:
                    return source.HasOffPeak;

                case TouPeriod.PartPeak:
                    return source.HasPartPeak;

                case TouPeriod.SuperOffPeak:
                    return source.HasSuperOffPeak;

                case TouPeriod.SuperOnPeak:
                    return source.HasSuperOnPeak;

                // Derived from the flags: OnPeak and OffPeak both set gives count 2, so true;
                // OnPeak alone gives false.
                case TouPeriod.SumMax:
                    int count = 0;
                    if (source.HasOnPeak) count++;
                    if (source.HasOffPeak) count++;
                    if (source.HasPartPeak) count++;
                    if (source.HasSuperOnPeak) count++;
                    if (source.HasSuperOffPeak) count++;
                    return count > 1;

                // Any TouPeriod value outside these six throws.
                default:
                    throw new ArgumentOutOfRangeException("touPeriod");
            }
        }

        public static void SetHasTouPeriod(this MeterTouType source, TouPeriod touPeriod, bool value)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    source.HasOnPeak = value;
                    break;

                case TouPeriod.OffPeak:
                    source.HasOffPeak = value;
                    break;

                case TouPeriod.PartPeak:
                    source.HasPartPeak = value;
                    break;

                case TouPeriod.SuperOffPeak:
                    source.HasSuperOffPeak = value;
                    break;

                case TouPeriod.SuperOnPeak:
                    source.HasSuperOnPeak = value;
                    break;

                // SumMax has no stored flag, so setting it does nothing.
                case TouPeriod.SumMax:
                    break;

                default:
                    throw new ArgumentOutOfRangeException("touPeriod");
            }
        }

        /// <summary>
        /// Yields the enabled periods in a fixed order, then the sum period last when at least two
        /// are enabled and skipSumTou is false. For example, on- and off-peak enabled yields
        /// OnPeak, OffPeak, SumMax.
        /// </summary>
        public static IEnumerable<TouPeriod> GetTouPeriods(this MeterTouType meterTouType, bool skipSumTou = false)
        {
            // Lazy iterator: the flags are read as enumeration proceeds, and the SumMax decision
            // waits until all five have been counted.
            int count = 0;

            if (meterTouType.HasOnPeak)
            {
                count++;
                yield return TouPeriod.OnPeak;
            }

            if (meterTouType.HasOffPeak)
            {
                count++;
                yield return TouPeriod.OffPeak;
            }

            if (meterTouType.HasPartPeak)
            {
                count++;
                yield return TouPeriod.PartPeak;
            }

            if (meterTouType.HasSuperOffPeak)
            {
                count++;
                yield return TouPeriod.SuperOffPeak;
            }

            if (meterTouType.HasSuperOnPeak)
            {
                count++;
                yield return TouPeriod.SuperOnPeak;
            }

            if (count > 1 && !skipSumTou)
            {
                yield return TouPeriod.SumMax;
            }
        }

        /// <summary>
        /// Counts the enabled periods from 0 to 5, excluding SumMax; it equals the number of
        /// periods GetTouPeriods yields with skipSumTou true, and GetHasTouPeriod reports SumMax
        /// exactly when this is above 1.
        /// </summary>
        public static int TouPeriodCount(this MeterTouType meterTouType)
        {
            int count = 0;

            if (meterTouType.HasOnPeak)
            {
                count++;
            }

            if (meterTouType.HasOffPeak)
            {
                count++;
            }

            if (meterTouType.HasPartPeak)
            {
                count++;
            }

            if (meterTouType.HasSuperOffPeak)
            {
                count++;
            }

            if (meterTouType.HasSuperOnPeak)
            {
                count++;
            }

            return count;
        }

    }
}

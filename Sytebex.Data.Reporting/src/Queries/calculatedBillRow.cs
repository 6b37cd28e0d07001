/*
 * Holds one meter's calculated bill as flat values for five time-of-use periods (on-peak,
 * off-peak, part-peak, super-on-peak, super-off-peak), covering consumption, demand, billed demand
 * and power factor, each with a matching cost. The lookup methods take a TouPeriod and return the
 * matching period field, or a derived total for any other value. Totals are computed lazily and
 * cached on first read: consumption and costs by adding the periods, and demand, billed demand and
 * power factor by taking the largest. When a consumption or demand cost is missing or zero, the
 * lookups and totals fall back to spreading TotalCost according to which kinds of quantity the
 * bill carries. Because of the caching, all period properties should be set before any total or
 * lookup is read.
 */
using System;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Queries
{
    /// <summary>
    /// Quantities are double and costs are decimal. A null period value means the bill does not
    /// carry that value; the sums and maximums below skip null periods rather than adding a zero.
    /// </summary>
    public class CalculatedBillRow
    {
        public long MeterId { get; set; }
        public string Name { get; set; }
        public bool IsReverse { get; set; }
        public long BillId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double CreditCost { get; set; }
        public double MiscCost { get; set; }
        public double TaxCost { get; set; }
        /// <summary>
        /// The whole bill amount as a double. The cost lookups and totals spread it over the
        /// periods when their own cost fields are missing or zero.
        /// </summary>
        public double TotalCost { get; set; }
        /// <summary>
        /// Consumption per period. TotalConsumption adds these, and ConsumptionCost uses them to
        /// prorate TotalCost.
        /// </summary>
        public double? OnPeakConsumption { get; set; }
        public double? OffPeakConsumption { get; set; }
        public double? PartPeakConsumption { get; set; }
        public double? SuperOnPeakConsumption { get; set; }
        public double? SuperOffPeakConsumption { get; set; }
        public decimal? OnPeakConsumptionCost { get; set; }
        public decimal? OffPeakConsumptionCost { get; set; }
        public decimal? PartPeakConsumptionCost { get; set; }
        public decimal? SuperOnPeakConsumptionCost { get; set; }
        public decimal? SuperOffPeakConsumptionCost { get; set; }
        /// <summary>
        /// Demand per period. MaxDemand takes the largest, and DemandCost scales TotalCost by each
        /// period's share of that maximum.
        /// </summary>
        public double? OnPeakDemand { get; set; }
        public double? OffPeakDemand { get; set; }
        public double? PartPeakDemand { get; set; }
        public double? SuperOnPeakDemand { get; set; }
        public double? SuperOffPeakDemand { get; set; }
        public decimal? OnPeakDemandCost { get; set; }
        public decimal? OffPeakDemandCost { get; set; }
        public decimal? PartPeakDemandCost { get; set; }
        public decimal? SuperOnPeakDemandCost { get; set; }
        public decimal? SuperOffPeakDemandCost { get; set; }
        /// <summary>
        /// Billed demand per period, handled the same way as demand but through MaxBilledDemand and
        /// BilledDemandCost.
        /// </summary>
        public double? OnPeakBilledDemand { get; set; }
        public double? OffPeakBilledDemand { get; set; }
        public double? PartPeakBilledDemand { get; set; }
        public double? SuperOnPeakBilledDemand { get; set; }
        public double? SuperOffPeakBilledDemand { get; set; }
        public decimal? OnPeakBilledDemandCost { get; set; }
        public decimal? OffPeakBilledDemandCost { get; set; }
        public decimal? PartPeakBilledDemandCost { get; set; }
        public decimal? SuperOnPeakBilledDemandCost { get; set; }
        public decimal? SuperOffPeakBilledDemandCost { get; set; }
        /// <summary>
        /// Power factor per period. MaxPF takes the largest; PFCost has no TotalCost fallback.
        /// </summary>
        public double? OnPeakPF { get; set; }
        public double? OffPeakPF { get; set; }
        public double? PartPeakPF { get; set; }
        public double? SuperOnPeakPF { get; set; }
        public double? SuperOffPeakPF { get; set; }
        public decimal? OnPeakPFCost { get; set; }
        public decimal? OffPeakPFCost { get; set; }
        public decimal? PartPeakPFCost { get; set; }
        public decimal? SuperOnPeakPFCost { get; set; }
        public decimal? SuperOffPeakPFCost { get; set; }
        public int Year { get; set; }
        public short Month { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public long OrgBillId { get; set; }

        /// <summary>
        /// Maps a period to its consumption field. Any TouPeriod value other than the five named
        /// periods returns the cached TotalConsumption, so callers can ask for the whole bill
        /// through the same method.
        /// </summary>
        public double? Consumption(TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return OnPeakConsumption;
                case TouPeriod.OffPeak:
                    return OffPeakConsumption;
                case TouPeriod.PartPeak:
                    return PartPeakConsumption;
                case TouPeriod.SuperOffPeak:
                    return SuperOffPeakConsumption;
                case TouPeriod.SuperOnPeak:
                    return SuperOnPeakConsumption;
                default:
                    return TotalConsumption;
            }
        }

        /// <summary>
        /// Returns the stored cost for the period, or the consumption total cost for any other
        /// TouPeriod value, and derives a prorated figure only when that cost is null or exactly
        /// zero.
        /// </summary>
        public decimal? ConsumptionCost(TouPeriod touPeriod)
        {
            decimal? cost;
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    cost = OnPeakConsumptionCost;
                    break;
                case TouPeriod.OffPeak:
                    cost = OffPeakConsumptionCost;
                    break;
                case TouPeriod.PartPeak:
                    cost = PartPeakConsumptionCost;
                    break;
                case TouPeriod.SuperOffPeak:
                    cost = SuperOffPeakConsumptionCost;
                    break;
                case TouPeriod.SuperOnPeak:
                    cost = SuperOnPeakConsumptionCost;
                    break;
                default:
                    cost = TotalConsumptionCost;
                    break;
            }

            // A zero cost is treated the same as a missing one, so an explicitly stored 0 can
            // still be replaced by a prorated amount.
            if (!cost.HasValue || cost.Value == 0.0M)
            {
                // Despite its name, rate holds the period's consumption quantity, not a price.
                var rate = Consumption(touPeriod);
                if (rate.GetValueOrDefault() != 0.0)
                {
                    // Proration applies only to a consumption-only bill: it needs some
                    // consumption, no demand and no billed demand in any period, and a nonzero
                    // TotalCost. If any of these checks fails, the null or zero cost is returned
                    // unchanged.
                    if (TotalConsumption.GetValueOrDefault() != 0.0)
                    {
                        if (MaxDemand.GetValueOrDefault() == 0.0)
                        {
                            if (MaxBilledDemand.GetValueOrDefault() == 0.0)
                            {
                                if (TotalCost != 0.0)
                                {
                                    var totalConsumption = TotalConsumption.GetValueOrDefault();
                                    // This is the average price per unit of consumption. Example:
                                    // TotalCost 200, on-peak 300 and off-peak 700 give
                                    // TotalConsumption 1000 and a price of 0.2. The on-peak cost
                                    // is then 300 × 0.2 = 60 and the off-peak cost is 140.
                                    var rateValue = TotalCost / totalConsumption;
                                    // The product is a double and is converted by the ToDecimal
                                    // extension to match the decimal cost fields.
                                    cost = (rate.GetValueOrDefault() * rateValue).ToDecimal();
                                }
                            }
                        }
                    }
                }
            }
            return cost;
        }

        /// <summary>
        /// Maps a period to its demand field. Any TouPeriod value other than the five named periods
        /// returns the cached MaxDemand.
        /// </summary>
        public double? Demand(TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return OnPeakDemand;
                case TouPeriod.OffPeak:
                    return OffPeakDemand;
                case TouPeriod.PartPeak:
                    return PartPeakDemand;
                case TouPeriod.SuperOffPeak:
                    return SuperOffPeakDemand;
                case TouPeriod.SuperOnPeak:
                    return SuperOnPeakDemand;
                default:
                    return MaxDemand;
            }
        }

        /// <summary>
        /// Returns the stored demand cost for the period, or TotalDemandCost for any other
        /// TouPeriod value, and derives a scaled figure only when that cost is null or exactly
        /// zero.
        /// </summary>
        public decimal? DemandCost(TouPeriod touPeriod)
        {
            decimal? cost;
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    cost = OnPeakDemandCost;
                    break;
                case TouPeriod.OffPeak:
                    cost = OffPeakDemandCost;
                    break;
                case TouPeriod.PartPeak:
                    cost = PartPeakDemandCost;
                    break;
                case TouPeriod.SuperOffPeak:
                    cost = SuperOffPeakDemandCost;
                    break;
                case TouPeriod.SuperOnPeak:
                    cost = SuperOnPeakDemandCost;
                    break;
                default:
                    cost = TotalDemandCost;
                    break;
            }

            if (!cost.HasValue || cost.Value == 0.0M)
            {
                // Here rate holds the period's demand quantity.
                var rate = Demand(touPeriod);
                if (rate.GetValueOrDefault() != 0.0)
                {
                    // Scaling applies only to a demand-only bill: it needs some demand, no
                    // consumption in any period, and a nonzero TotalCost. Billed demand is not
                    // checked here.
                    if (MaxDemand.GetValueOrDefault() != 0.0)
                    {
                        if (TotalConsumption.GetValueOrDefault() == 0.0)
                        {
                            if (TotalCost != 0.0)
                            {
                                var maxDemand = MaxDemand.GetValueOrDefault();
                                // The divisor is the maximum demand, not a sum. Example: TotalCost
                                // 500 with on-peak 50 and off-peak 40 gives MaxDemand 50 and a
                                // factor of 10, so the on-peak cost is 500 and the off-peak cost
                                // is 400.
                                var rateValue = TotalCost / maxDemand;
                                cost = (rate.GetValueOrDefault() * rateValue).ToDecimal();
                            }
                        }
                    }
                }
            }
            return cost;
        }

        /// <summary>
        /// Maps a period to its billed demand field. Any TouPeriod value other than the five named
        /// periods returns the cached MaxBilledDemand.
        /// </summary>
        public double? BilledDemand(TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return OnPeakBilledDemand;
                case TouPeriod.OffPeak:
                    return OffPeakBilledDemand;
                case TouPeriod.PartPeak:
                    return PartPeakBilledDemand;
                case TouPeriod.SuperOffPeak:
                    return SuperOffPeakBilledDemand;
                case TouPeriod.SuperOnPeak:
                    return SuperOnPeakBilledDemand;
                default:
                    return MaxBilledDemand;
            }
        }

        /// <summary>
        /// Same pattern as DemandCost, but it uses the billed demand fields, TotalBilledDemandCost
        /// and MaxBilledDemand.
        /// </summary>
        public decimal? BilledDemandCost(TouPeriod touPeriod)
        {
            decimal? cost;
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    cost = OnPeakBilledDemandCost;
                    break;
                case TouPeriod.OffPeak:
                    cost = OffPeakBilledDemandCost;
                    break;
                case TouPeriod.PartPeak:
                    cost = PartPeakBilledDemandCost;
                    break;
                case TouPeriod.SuperOffPeak:
                    cost = SuperOffPeakBilledDemandCost;
                    break;
                case TouPeriod.SuperOnPeak:
                    cost = SuperOnPeakBilledDemandCost;
                    break;
                default:
                    cost = TotalBilledDemandCost;
                    break;
            }

            if (!cost.HasValue || cost.Value == 0.0M)
            {
                // Here rate holds the period's billed demand quantity.
                var rate = BilledDemand(touPeriod);
                if (rate.GetValueOrDefault() != 0.0)
                {
                    // The fallback requires some billed demand, no consumption and a nonzero
                    // TotalCost. Demand is not checked, so a bill with both kinds of demand can be
                    // scaled by DemandCost and by this method.
                    if (MaxBilledDemand.GetValueOrDefault() != 0.0)
                    {
                        if (TotalConsumption.GetValueOrDefault() == 0.0)
                        {
                            if (TotalCost != 0.0)
                            {
                                var maxBilledDemand = MaxBilledDemand.GetValueOrDefault();
                                // The factor is TotalCost divided by the largest billed demand.
                                // Example: TotalCost 300 with MaxBilledDemand 60 gives 5, so a
                                // period billed at 30 costs 150.
                                var rateValue = TotalCost / maxBilledDemand;
                                cost = (rate.GetValueOrDefault() * rateValue).ToDecimal();
                            }
                        }
                    }
                }
            }
            return cost;
        }

        /// <summary>
        /// Maps a period to its power factor field. Any TouPeriod value other than the five named
        /// periods returns the cached MaxPF.
        /// </summary>
        public double? PF(TouPeriod touPeriod)
        {
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    return OnPeakPF;
                case TouPeriod.OffPeak:
                    return OffPeakPF;
                case TouPeriod.PartPeak:
                    return PartPeakPF;
                case TouPeriod.SuperOffPeak:
                    return SuperOffPeakPF;
                case TouPeriod.SuperOnPeak:
                    return SuperOnPeakPF;
                default:
                    return MaxPF;
            }
        }

        /// <summary>
        /// Returns only the stored value, or TotalPFCost for any other TouPeriod value. Unlike the
        /// other cost lookups, it never derives a cost from TotalCost.
        /// </summary>
        public decimal? PFCost(TouPeriod touPeriod)
        {
            decimal? cost;
            switch (touPeriod)
            {
                case TouPeriod.OnPeak:
                    cost = OnPeakPFCost;
                    break;
                case TouPeriod.OffPeak:
                    cost = OffPeakPFCost;
                    break;
                case TouPeriod.PartPeak:
                    cost = PartPeakPFCost;
                    break;
                case TouPeriod.SuperOffPeak:
                    cost = SuperOffPeakPFCost;
                    break;
                case TouPeriod.SuperOnPeak:
                    cost = SuperOnPeakPFCost;
                    break;
                default:
                    cost = TotalPFCost;
                    break;
            }
            return cost;
        }

        /// <summary>
        /// Cache for TotalConsumption. The flag, not a null check, marks it as computed, because
        /// null is itself a valid cached result when no period has consumption.
        /// </summary>
        private double? _totalConsumption;
        private bool _totalConsumptionCalced;
        public double? TotalConsumption
        {
            get
            {
                if (!_totalConsumptionCalced)
                {
                    // The flag is set before the sum is built, so the getter runs once per
                    // instance. Setting a consumption property later does not change the cached
                    // total.
                    _totalConsumptionCalced = true;
                    if (OnPeakConsumption.HasValue)
                    {
                        _totalConsumption = OnPeakConsumption.Value;
                    }

                    if (OffPeakConsumption.HasValue)
                    {
                        // GetValueOrDefault lets a period after a null on-peak value start the sum
                        // from 0. Example: on-peak null and off-peak 40 gives 40, and the total
                        // stays null only if every period is null.
                        _totalConsumption = _totalConsumption.GetValueOrDefault() + OffPeakConsumption.Value;
                    }

                    if (PartPeakConsumption.HasValue)
                    {
                        _totalConsumption = _totalConsumption.GetValueOrDefault() + PartPeakConsumption.Value;
                    }

                    if (SuperOnPeakConsumption.HasValue)
                    {
                        _totalConsumption = _totalConsumption.GetValueOrDefault() + SuperOnPeakConsumption.Value;
                    }

                    if (SuperOffPeakConsumption.HasValue)
                    {
                        _totalConsumption = _totalConsumption.GetValueOrDefault() + SuperOffPeakConsumption.Value;
                    }
                }

                return _totalConsumption;
            }
        }

        /// <summary>
        /// Cache for MaxDemand, computed once on first read like TotalConsumption.
        /// </summary>
        private double? _maxDemand;
        private bool _maxDemandCalced;
        public double? MaxDemand
        {
            get
            {
                if (!_maxDemandCalced)
                {
                    _maxDemandCalced = true;
                    if (OnPeakDemand.HasValue)
                    {
                        _maxDemand = OnPeakDemand.Value;
                    }

                    if (OffPeakDemand.HasValue)
                    {
                        // A missing earlier maximum counts as 0 in the comparison. Example:
                        // on-peak null, off-peak 80 and part-peak 120 give 120.
                        _maxDemand = Math.Max(_maxDemand.HasValue ? _maxDemand.Value : 0, OffPeakDemand.Value);
                    }

                    if (PartPeakDemand.HasValue)
                    {
                        _maxDemand = Math.Max(_maxDemand.HasValue ? _maxDemand.Value : 0, PartPeakDemand.Value);
                    }

                    if (SuperOnPeakDemand.HasValue)
                    {
                        _maxDemand = Math.Max(_maxDemand.HasValue ? _maxDemand.Value : 0, SuperOnPeakDemand.Value);
                    }

                    if (SuperOffPeakDemand.HasValue)
                    {
                        _maxDemand = Math.Max(_maxDemand.HasValue ? _maxDemand.Value : 0, SuperOffPeakDemand.Value);
                    }
                }

                return _maxDemand;
            }
        }

        /// <summary>
        /// Cache for MaxBilledDemand. It takes the largest billed demand across the periods,
        /// following the same rules as MaxDemand.
        /// </summary>
        private double? _maxBilledDemand;
        private bool _maxBilledDemandCalced;
        public double? MaxBilledDemand
        {
            get
            {
                if (!_maxBilledDemandCalced)
                {
                    _maxBilledDemandCalced = true;
                    if (OnPeakBilledDemand.HasValue)
                    {
                        _maxBilledDemand = OnPeakBilledDemand.Value;
                    }

                    if (OffPeakBilledDemand.HasValue)
                    {
                        _maxBilledDemand = Math.Max(_maxBilledDemand.HasValue ? _maxBilledDemand.Value : 0, OffPeakBilledDemand.Value);
                    }

                    if (PartPeakBilledDemand.HasValue)
                    {
                        _maxBilledDemand = Math.Max(_maxBilledDemand.HasValue ? _maxBilledDemand.Value : 0, PartPeakBilledDemand.Value);
                    }

                    if (SuperOnPeakBilledDemand.HasValue)
                    {
                        _maxBilledDemand = Math.Max(_maxBilledDemand.HasValue ? _maxBilledDemand.Value : 0, SuperOnPeakBilledDemand.Value);
                    }

                    if (SuperOffPeakBilledDemand.HasValue)
                    {
                        _maxBilledDemand = Math.Max(_maxBilledDemand.HasValue ? _maxBilledDemand.Value : 0, SuperOffPeakBilledDemand.Value);
                    }
                }

                return _maxBilledDemand;
            }
        }

        /// <summary>
        /// Cache for MaxPF. It takes the largest power factor across the periods, again with a
        /// missing earlier value counted as 0.
        /// </summary>
        private double? _maxPF;
        private bool _maxPFCalced;
        public double? MaxPF
        {
            get
            {
                if (!_maxPFCalced)
                {
                    _maxPFCalced = true;
                    if (OnPeakPF.HasValue)
                    {
                        _maxPF = OnPeakPF.Value;
                    }

                    if (OffPeakPF.HasValue)
                    {
                        _maxPF = Math.Max(_maxPF.HasValue ? _maxPF.Value : 0, OffPeakPF.Value);
                    }

                    if (PartPeakPF.HasValue)
                    {
                        _maxPF = Math.Max(_maxPF.HasValue ? _maxPF.Value : 0, PartPeakPF.Value);
                    }

                    if (SuperOnPeakPF.HasValue)
                    {
                        _maxPF = Math.Max(_maxPF.HasValue ? _maxPF.Value : 0, SuperOnPeakPF.Value);
                    }

                    if (SuperOffPeakPF.HasValue)
                    {
                        _maxPF = Math.Max(_maxPF.HasValue ? _maxPF.Value : 0, SuperOffPeakPF.Value);
                    }
                }

                return _maxPF;
            }
        }

        /// <summary>
        /// Cache for TotalConsumptionCost. It adds the period consumption costs and may then
        /// replace a zero or missing sum with the whole TotalCost.
        /// </summary>
        private decimal? _consumptionCost;
        private bool _consumptionCostCalced;
        public decimal? TotalConsumptionCost
        {
            get
            {
                if (!_consumptionCostCalced)
                {
                    _consumptionCostCalced = true;
                    if (OnPeakConsumptionCost.HasValue)
                    {
                        _consumptionCost = OnPeakConsumptionCost.Value;
                    }

                    if (OffPeakConsumptionCost.HasValue)
                    {
                        _consumptionCost = _consumptionCost.GetValueOrDefault() + OffPeakConsumptionCost.Value;
                    }

                    if (PartPeakConsumptionCost.HasValue)
                    {
                        _consumptionCost = _consumptionCost.GetValueOrDefault() + PartPeakConsumptionCost.Value;
                    }

                    if (SuperOnPeakConsumptionCost.HasValue)
                    {
                        _consumptionCost = _consumptionCost.GetValueOrDefault() + SuperOnPeakConsumptionCost.Value;
                    }

                    if (SuperOffPeakConsumptionCost.HasValue)
                    {
                        _consumptionCost = _consumptionCost.GetValueOrDefault() + SuperOffPeakConsumptionCost.Value;
                    }

                    // When the sum is zero or null and the bill is consumption-only (some
                    // consumption, no demand, no billed demand) with a nonzero TotalCost, the
                    // whole bill amount is used. This matches the proration condition in
                    // ConsumptionCost.
                    if (_consumptionCost.GetValueOrDefault() == 0.0M)
                    {
                        // Reading TotalConsumption, MaxDemand and MaxBilledDemand here also fills
                        // their caches, so those totals are fixed from this point on.
                        if (TotalConsumption.GetValueOrDefault() != 0.0)
                        {
                            if (MaxDemand.GetValueOrDefault() == 0.0)
                            {
                                if (MaxBilledDemand.GetValueOrDefault() == 0.0)
                                {
                                    if (TotalCost != 0.0)
                                    {
                                        _consumptionCost = TotalCost.ToDecimal();
                                    }
                                }
                            }
                        }
                    }
                }

                return _consumptionCost;
            }
        }

        /// <summary>
        /// Cache for TotalDemandCost. It adds the period demand costs and then applies its own
        /// TotalCost fallback.
        /// </summary>
        private decimal? _demandCost;
        private bool _demandCostCalced;
        public decimal? TotalDemandCost
        {
            get
            {
                if (!_demandCostCalced)
                {
                    _demandCostCalced = true;
                    if (OnPeakDemandCost.HasValue)
                    {
                        _demandCost = OnPeakDemandCost.Value;
                    }

                    if (OffPeakDemandCost.HasValue)
                    {
                        _demandCost = _demandCost.GetValueOrDefault() + OffPeakDemandCost.Value;
                    }

                    if (PartPeakDemandCost.HasValue)
                    {
                        _demandCost = _demandCost.GetValueOrDefault() + PartPeakDemandCost.Value;
                    }

                    if (SuperOnPeakDemandCost.HasValue)
                    {
                        _demandCost = _demandCost.GetValueOrDefault() + SuperOnPeakDemandCost.Value;
                    }

                    if (SuperOffPeakDemandCost.HasValue)
                    {
                        _demandCost = _demandCost.GetValueOrDefault() + SuperOffPeakDemandCost.Value;
                    }

                    // The fallback needs a zero or missing sum, no consumption and a nonzero
                    // TotalCost.
                    if (_demandCost.GetValueOrDefault() == 0.0M)
                    {
                        if (TotalConsumption.GetValueOrDefault() == 0.0)
                        {
                            // Demand and billed demand are added here, so either one being present
                            // is enough. Example: MaxDemand 0 and MaxBilledDemand 25 still
                            // qualify.
                            if (MaxDemand.GetValueOrDefault() + MaxBilledDemand.GetValueOrDefault() != 0.0)
                            {
                                if (TotalCost != 0.0)
                                {
                                    _demandCost = TotalCost.ToDecimal();
                                }
                            }
                        }
                    }
                }

                return _demandCost;
            }
        }

        /// <summary>
        /// Cache for TotalBilledDemandCost. It adds the period billed demand costs and applies a
        /// TotalCost fallback.
        /// </summary>
        private decimal? _billedDemandCost;
        private bool _billedDemandCostCalced;
        public decimal? TotalBilledDemandCost
        {
            get
            {
                if (!_billedDemandCostCalced)
                {
                    _billedDemandCostCalced = true;
                    if (OnPeakBilledDemandCost.HasValue)
                    {
                        _billedDemandCost = OnPeakBilledDemandCost.Value;
                    }

                    if (OffPeakBilledDemandCost.HasValue)
                    {
                        _billedDemandCost = _billedDemandCost.GetValueOrDefault() + OffPeakBilledDemandCost.Value;
                    }

                    if (PartPeakBilledDemandCost.HasValue)
                    {
                        _billedDemandCost = _billedDemandCost.GetValueOrDefault() + PartPeakBilledDemandCost.Value;
                    }

                    if (SuperOnPeakBilledDemandCost.HasValue)
                    {
                        _billedDemandCost = _billedDemandCost.GetValueOrDefault() + SuperOnPeakBilledDemandCost.Value;
                    }

                    if (SuperOffPeakBilledDemandCost.HasValue)
                    {
                        _billedDemandCost = _billedDemandCost.GetValueOrDefault() + SuperOffPeakBilledDemandCost.Value;
                    }

                    // The fallback uses the whole TotalCost when the sum is zero or missing, there
                    // is no consumption, some billed demand exists and TotalCost is nonzero.
                    // Unlike TotalDemandCost, plain demand alone does not qualify.
                    if (_billedDemandCost.GetValueOrDefault() == 0.0M)
                    {
                        if (TotalConsumption.GetValueOrDefault() == 0.0)
                        {
                            if (MaxBilledDemand.GetValueOrDefault() != 0.0)
                            {
                                if (TotalCost != 0.0)
                                {
                                    _billedDemandCost = TotalCost.ToDecimal();
                                }
                            }
                        }
                    }
                }

                return _billedDemandCost;
            }
        }

        /// <summary>
        /// Cache for TotalPFCost, which has no TotalCost fallback.
        /// </summary>
        private decimal? _pfCost;
        private bool _pfCostCalced;
        public decimal? TotalPFCost
        {
            get
            {
                if (!_pfCostCalced)
                {
                    _pfCostCalced = true;
                    if (OnPeakPFCost.HasValue)
                    {
                        // The later additions use lifted nullable arithmetic without
                        // GetValueOrDefault. The result therefore stays null whenever the on-peak
                        // cost is null, whatever the other periods hold.
                        _pfCost = OnPeakPFCost.Value;
                    }

                    if (OffPeakPFCost.HasValue)
                    {
                        _pfCost = _pfCost + OffPeakPFCost.Value;
                    }

                    if (PartPeakPFCost.HasValue)
                    {
                        _pfCost = _pfCost + PartPeakPFCost.Value;
                    }

                    if (SuperOnPeakPFCost.HasValue)
                    {
                        _pfCost = _pfCost + SuperOnPeakPFCost.Value;
                    }

                    if (SuperOffPeakPFCost.HasValue)
                    {
                        _pfCost = _pfCost + SuperOffPeakPFCost.Value;
                    }
                }

                return _pfCost;
            }
        }
    }
}

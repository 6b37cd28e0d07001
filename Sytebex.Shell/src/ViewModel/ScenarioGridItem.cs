/*
 * Holds one bill row for a scenario grid: an id, an end date, and nullable usage and cost figures
 * for the actual, baseline, year-one base, preliminary base, simulated actual and two target
 * series. The constructor copies its inputs into read-only properties and then works out every
 * difference property once from them, so no figure or diff changes after construction. Only
 * IsOnChart can change, and it raises change notification through the MvvmLight base class so
 * bound views can react when a row is put on or taken off a chart.
 */
using System;
using GalaSoft.MvvmLight;


namespace Sytebex.Shell.ViewModel
{
    public class ScenarioGridItem : GalaSoft.MvvmLight.ObservableObject
    {
        private bool _isOnChart;

        /// <summary>
        /// Arguments are positional pairs, each usage before its cost, so swapping two of the same
        /// type compiles but stores figures under the wrong series.
        /// </summary>
        public ScenarioGridItem(
            long billId, DateTime billDate, double? actualUsage, decimal? actualCost,
            double? baselineUsage, decimal? baselineCost,
            double? year1baseUsage, decimal? year1baseCost,
            double? prelimbaseUsage, decimal? prelimbaseCost,
            double? simactualUsage, decimal? simactualCost,
            double? targetUsage, decimal? targetCost,
           double? target2Usage, decimal? target2Cost)
        {
            Id = billId;
            EndDate = billDate;
            ActualUsage = actualUsage;
            ActualCost = actualCost;
            BaselineUsage = baselineUsage;
            BaselineCost = baselineCost;
            Year1BaseUsage = year1baseUsage;
            Year1BaseCost = year1baseCost;
            PrelimBaseUsage = prelimbaseUsage;
            PrelimBaseCost = prelimbaseCost;
            SimActualUsage = simactualUsage;
            SimActualCost = simactualCost;
            TargetUsage = targetUsage;
            TargetCost = targetCost;
            Target2Usage = target2Usage;
            Target2Cost = target2Cost;
            // The diffs read the properties assigned above, so these lines must stay after those
            // assignments; moved earlier, they would subtract unset nulls. Each diff uses lifted
            // nullable subtraction, so a null on either side gives a null result. For example, a
            // baseline usage of 120 and an actual usage of 100 give BAusageDiff 20, but a null
            // actual usage gives null. Decimal cost subtraction throws OverflowException when the
            // result is out of range.
            BAusageDiff = BaselineUsage - ActualUsage;
            BAcostDiff = BaselineCost - ActualCost;
            BSusageDiff = BaselineUsage - SimActualUsage;
            BScostDiff = BaselineCost - SimActualCost;
            AY1BusageDiff = ActualUsage - Year1BaseUsage;
            AY1BcostDiff = ActualCost - Year1BaseCost;
            SY1BusageDiff = SimActualUsage - Year1BaseUsage;
            SY1BcostDiff = SimActualCost - Year1BaseCost;
            TAusageDiff = TargetUsage - ActualUsage;
            TAcostDiff = TargetCost - ActualCost;
            T2AusageDiff = Target2Usage - ActualUsage;
            T2AcostDiff = Target2Cost - ActualCost;
            TSusageDiff = TargetUsage - SimActualUsage;
            TScostDiff = TargetCost - SimActualCost;
            T2SusageDiff = Target2Usage - SimActualUsage;
            T2ScostDiff = Target2Cost - SimActualCost;
            ASusageDiff = ActualUsage - SimActualUsage;
            AScostDiff = ActualCost - SimActualCost;
        }

        public long Id { get; }

        public DateTime EndDate { get; }
        
        public double? ActualUsage { get; }

        public decimal? ActualCost { get; }

        public double? BaselineUsage { get; }

        public decimal? BaselineCost { get; }

        public double? Year1BaseUsage { get; }

        public decimal? Year1BaseCost { get; }

        public double? PrelimBaseUsage { get; }

        public decimal? PrelimBaseCost { get; }
        public double? SimActualUsage { get; }
        public decimal? SimActualCost { get; }

        public double? TargetUsage { get; }

        public decimal? TargetCost { get; }
        public double? Target2Usage { get; }
        public decimal? Target2Cost { get; }

        // +++++++++++++++++++ D I F F S ++++++++++++++++++
        public double? BAusageDiff { get; }

        public decimal? BAcostDiff { get; }

        public double? AY1BusageDiff { get; }

        public decimal? AY1BcostDiff { get; }

        public double? BSusageDiff { get; }

        public decimal? BScostDiff { get; }

        public double? SY1BusageDiff { get; }

        public decimal? SY1BcostDiff { get; }

        public double? TAusageDiff { get; }
    
        public double? T2AusageDiff { get; }

        public decimal? TAcostDiff { get; }


        public decimal? T2AcostDiff { get; }

        public double? TSusageDiff { get; }

        public double? T2SusageDiff { get; }

        public decimal? TScostDiff { get; }

        public decimal? T2ScostDiff { get; }

        public double? ASusageDiff { get; }


        public decimal? AScostDiff { get; }

        /// <summary>
        /// Set compares the new value with _isOnChart and raises PropertyChanged for IsOnChart only
        /// when it differs, so assigning the same value again sends no notification.
        /// </summary>
        public bool IsOnChart
        {
            get { return _isOnChart; }
            set { Set(() => IsOnChart, ref _isOnChart, value); }
        }
    }
}

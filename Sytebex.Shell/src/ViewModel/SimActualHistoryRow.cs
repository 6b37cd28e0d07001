/*
 * Row and column models for the simulated-actual bill grid. A SimActualHistoryRow copies one
 * CalculatedBill's id, end date, summary costs and rates when constructed, and starts with an
 * empty SimActualRowItems list. SimActualViewModel fills that list with one SimActualRowItem per
 * SimActualColumn, in the same order. A column names the TOU type, period, usage index and cost
 * flags that choose which bill value a cell shows. The matching row item repeats those keys and
 * holds the value.
 */
using System;
using System.Collections.Generic;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using GalaSoft.MvvmLight;

namespace Sytebex.Shell.ViewModel
{
    public class SimActualHistoryRow : ObservableObject
    {
        private readonly CalculatedBill _calculatedBill;

        public SimActualHistoryRow(CalculatedBill calculatedBill)
        {
            _calculatedBill = calculatedBill;
            EndDate = _calculatedBill.EndDate;
            Id = _calculatedBill.Id;
            Total = calculatedBill.TotalCost;
            Misc = calculatedBill.MiscCost;
            Credit = calculatedBill.CreditCost;
            Tax = calculatedBill.TaxCost;
            MinConsumption = calculatedBill.MinConsumptionCost;
            MinDemand = calculatedBill.MinDemandCost;
            MaxConsumption = calculatedBill.MaxConsumptionCost;
            MaxDemand = calculatedBill.MaxDemandCost;
            ConsumptionRate = calculatedBill.ConsumptionRate;
            DemandRate = calculatedBill.DemandRate;
            // Cells are appended later by the caller, so a row has no cells until that is done.
            SimActualRowItems = new List<SimActualRowItem>();
        }

        public long Id { get; }
        public DateTime EndDate { get; }
        public decimal Total { get; set; }
        public decimal MinConsumption { get; set; }
        public decimal MinDemand { get; set; }
        public decimal MaxConsumption { get; set; }
        public decimal MaxDemand { get; set; }
        public decimal Misc { get; set; }
        public decimal Credit { get; set; }
        public decimal Tax { get; set; }
        public decimal? ConsumptionRate { get; set; }
        public decimal? DemandRate { get; set; }
        public IList<SimActualRowItem> SimActualRowItems { get; private set; }

    }
    public class SimActualRowItem
    {
        /// <summary>
        /// SimActualViewModel fills RowValue for usage cells and RowCostValue for cost cells, as
        /// chosen by IsCost. Either can stay null.
        /// </summary>
        public double? RowValue { get; set; }
        public decimal? RowCostValue { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public int UsageIndex { get; set; }
        public bool IsCost { get; set; }
        public bool IsTotalCost { get; set; }
        public long Tag { get; set; }
    }

    [Serializable]
    public class SimActualColumn
    {
        public string Caption { get; set; }
        public string SuperHeader { get; set; }
        public Utility UsageUtility { get; set; }
        public Unit DisplayUnit { get; set; }
        public string ModificationUnit { get; set; }
        public string FieldName { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        /// <summary>
        /// UsageIndex 0 reads the bill's main usage. Indexes 2 and 3 read a bill item's second and
        /// third usage, as the power-factor columns do.
        /// </summary>
        public int UsageIndex { get; set; }
        public bool IsCost { get; set; }
        public bool IsTotalCost { get; set; }
        public long Tag { get; set; }
    }
}

/*
 * Holds one flat export record for a bill. It carries fields that identify the meter, account,
 * utility and billing period, and a nullable usage and cost pair for each time-of-use period
 * (super on-peak, on-peak, part-peak, off-peak, super off-peak) crossed with each charge kind
 * (consumption, demand, supply, power factor, billed demand, reactive consumption, reactive
 * demand). It implements ICompositeBill and IConversionFactor, so code written against those
 * interfaces can fill or read the same properties. The type has only auto-properties, so whatever
 * builds the row must set every value.
 */
using System;
using Sytebex.Data.Model;
using Microsoft.VisualBasic.CompilerServices;

namespace Sytebex.ImportExport.Bills.Export
{
    /// <summary>
    /// Usages are double? and costs are decimal?, so a null usage or cost is distinct from an
    /// explicit zero.
    /// </summary>
    public class BillExportRow : ICompositeBill, IConversionFactor
    {
        /// <summary>
        /// Points back to the export run the row belongs to; nothing in this class reads it.
        /// </summary>
        public ImportExport.Export.Export Export { get; set; }
        public Bill Bill { get; set; }
        public MeterTouType MeterTouType { get; set; }
        public long RowNumber { get; set; }
        public string MeterName { get; set; }
        public string AccountNumber { get; set; }
        public string UtilityCode { get; set; }
        /// <summary>
        /// Year, Month and Day are separate ints with no range check, so a value such as Month = 13
        /// is stored as given.
        /// </summary>
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        /// <summary>
        /// Not derived from StartDate and EndDate; whoever fills the row must keep it consistent
        /// with them.
        /// </summary>
        public int NumberOfDays { get; set; }
        public string UtilityName { get; set; }
        /// <summary>
        /// Each unit id sits beside its own name field, and the class does no lookup between them,
        /// so the two can disagree if set separately.
        /// </summary>
        public long ConsumptionUnitId { get; set; }
        public string ConsumptionUnitName { get; set; }
        public long DemandUnitId { get; set; }
        public string DemandUnitName { get; set; }
        public long MeterId { get; set; }
        public string MeterNumber { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a row that never sets it reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime ReportingPeriod { get; set; }
        /// <summary>
        /// Sets nothing, so every nullable property starts null, numbers start at zero and strings
        /// start null.
        /// </summary>
        public BillExportRow()
        {
        }

        /// <summary>
        /// Returns a row with every property at its default, as the constructor leaves it; the bill
        /// and export arguments are not read.
        /// </summary>
        public static BillExportRow CreateRow(Bill bill, ImportExport.Export.Export export)
        {
            return new BillExportRow();
        }

        /// <summary>
        /// The four cost totals are set on their own and are not summed from the per-period costs
        /// below, so they can differ from them.
        /// </summary>
        public decimal? TotalCost { get; set; }
        public decimal? MiscCost { get; set; }
        public decimal? CreditCost { get; set; }
        public decimal? TaxCost { get; set; }

        public double? SuperOnPeakConsumptionUsage { get; set; }
        public decimal? SuperOnPeakConsumptionCost { get; set; }
        public double? OnPeakConsumptionUsage { get; set; }
        public decimal? OnPeakConsumptionCost { get; set; }
        public double? OffPeakConsumptionUsage { get; set; }
        public decimal? OffPeakConsumptionCost { get; set; }
        public double? PartPeakConsumptionUsage { get; set; }
        public decimal? PartPeakConsumptionCost { get; set; }
        public double? SuperOffPeakConsumptionUsage { get; set; }
        public decimal? SuperOffPeakConsumptionCost { get; set; }
        public double? SuperOnPeakDemandUsage { get; set; }
        public decimal? SuperOnPeakDemandCost { get; set; }
        public double? OnPeakDemandUsage { get; set; }
        public decimal? OnPeakDemandCost { get; set; }
        public double? OffPeakDemandUsage { get; set; }
        public decimal? OffPeakDemandCost { get; set; }
        public double? PartPeakDemandUsage { get; set; }
        public decimal? PartPeakDemandCost { get; set; }
        public double? SuperOffPeakDemandUsage { get; set; }
        public decimal? SuperOffPeakDemandCost { get; set; }
        public double? SuperOnPeakSupplyUsage { get; set; }
        public decimal? SuperOnPeakSupplyCost { get; set; }
        public double? OnPeakSupplyUsage { get; set; }
        public decimal? OnPeakSupplyCost { get; set; }
        public double? OffPeakSupplyUsage { get; set; }
        public decimal? OffPeakSupplyCost { get; set; }
        public double? PartPeakSupplyUsage { get; set; }
        public decimal? PartPeakSupplyCost { get; set; }
        public double? SuperOffPeakSupplyUsage { get; set; }
        public decimal? SuperOffPeakSupplyCost { get; set; }
        public double? SuperOnPeakPFUsage { get; set; }
        public decimal? SuperOnPeakPFCost { get; set; }
        public double? OnPeakPFUsage { get; set; }
        public decimal? OnPeakPFCost { get; set; }
        public double? OffPeakPFUsage { get; set; }
        public decimal? OffPeakPFCost { get; set; }
        public double? PartPeakPFUsage { get; set; }
        public decimal? PartPeakPFCost { get; set; }
        public double? SuperOffPeakPFUsage { get; set; }
        public decimal? SuperOffPeakPFCost { get; set; }
        public double? SuperOnPeakBilledDemandUsage { get; set; }
        public decimal? SuperOnPeakBilledDemandCost { get; set; }
        public double? OnPeakBilledDemandUsage { get; set; }
        public decimal? OnPeakBilledDemandCost { get; set; }
        public double? OffPeakBilledDemandUsage { get; set; }
        public decimal? OffPeakBilledDemandCost { get; set; }
        public double? PartPeakBilledDemandUsage { get; set; }
        public decimal? PartPeakBilledDemandCost { get; set; }
        public double? SuperOffPeakBilledDemandUsage { get; set; }
        public decimal? SuperOffPeakBilledDemandCost { get; set; }
        public double? SuperOnPeakReactiveConsumptionUsage { get; set; }
        public decimal? SuperOnPeakReactiveConsumptionCost { get; set; }
        public double? OnPeakReactiveConsumptionUsage { get; set; }
        public decimal? OnPeakReactiveConsumptionCost { get; set; }
        public double? OffPeakReactiveConsumptionUsage { get; set; }
        public decimal? OffPeakReactiveConsumptionCost { get; set; }
        public double? PartPeakReactiveConsumptionUsage { get; set; }
        public decimal? PartPeakReactiveConsumptionCost { get; set; }
        public double? SuperOffPeakReactiveConsumptionUsage { get; set; }
        public decimal? SuperOffPeakReactiveConsumptionCost { get; set; }
        public double? SuperOnPeakReactiveDemandUsage { get; set; }
        public decimal? SuperOnPeakReactiveDemandCost { get; set; }
        public double? OnPeakReactiveDemandUsage { get; set; }
        public decimal? OnPeakReactiveDemandCost { get; set; }
        public double? OffPeakReactiveDemandUsage { get; set; }
        public decimal? OffPeakReactiveDemandCost { get; set; }
        public double? PartPeakReactiveDemandUsage { get; set; }
        public decimal? PartPeakReactiveDemandCost { get; set; }
        public double? SuperOffPeakReactiveDemandUsage { get; set; }
        public decimal? SuperOffPeakReactiveDemandCost { get; set; }
        /// <summary>
        /// Unlike the usages, the two factors are plain doubles, so an unset factor reads 0.0
        /// rather than null, and multiplying a usage of 12.5 by it gives 0.
        /// </summary>
        public double ConsumptionConversionFactor { get; set; }
        public double DemandConversionFactor { get; set; }
    }
}

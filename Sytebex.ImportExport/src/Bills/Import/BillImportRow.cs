/*
 * Holds one parsed row of a bill import file: identifying meter, account and utility fields, the
 * bill's dates, flat misc, credit, tax and total costs, a usage and cost pair for each time-of-use
 * type and period, conversion factors, and the row's error state. ImportMeter groups these rows
 * per meter. ImportMeterValidator marks a meter Invalid when every row has a data error.
 * ImportMeterProcessor copies each row without a data error into a bill found by EndDate. A null
 * usage or cost means the file gave no value for it.
 */
using System;
using System.Collections.Generic;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.ImportExport.Bills.Import
{
    /// <summary>
    /// ImportMeter and ImportMeterProcessor call HasTouType, HasUsage, HasCost, GetUsage, GetCost
    /// and GetConversionFactor on rows; none of these is declared here, so they are reached through
    /// the implemented interfaces.
    /// </summary>
    public class BillImportRow : IImportRow, ICompositeBill, IConversionFactor
    {
        /// <summary>
        /// Starts with an empty error list and an empty message, so errors can be added and the
        /// message read without null checks.
        /// </summary>
        public BillImportRow()
        {
            ReadErrorFields = new List<FileField>();
            DataErrorMessage = "";
        }

        // Data
        public long Id { get; set; }

        // Parents
        public Sytebex.ImportExport.Import.Import Import { get; set; }

        /// <summary>
        /// When null, the processor keeps the target bill's existing PeriodMonth; bills still
        /// without one are given a period month later in ImportMeterProcessor.Calculate.
        /// </summary>
        public PeriodMonth ReportingPeriodMonth { get; set; }

        public Meter Meter { get; set; }

        public Utility Utility { get; set; }

        public bool HasData { get; set; }

        public string MeterName { get; set; }

        public string AccountNumber { get; set; }

        public string UtilityCode { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }

        public int Day { get; set; }

        public int NumberOfDays { get; set; }

        public long? UtilityId { get; set; }

        public string UtilityName { get; set; }

        public long? ConsumptionUnitId { get; set; }

        public string ConsumptionUnitName { get; set; }

        public long? DemandUnitId { get; set; }

        public string DemandUnitName { get; set; }

        public long? MeterId { get; set; }

        public string MeterNumber { get; set; }

        public int ReportingMonth { get; set; }

        public int ReportingYear { get; set; }

        /// <summary>
        /// Always copied onto the bill; if it passes IsInAcceptableRange and is earlier than the
        /// meter's FirstBillDate, or that date is out of range, it becomes the meter's
        /// FirstBillDate.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Identifies the bill within its meter: two rows of one meter with the same EndDate write
        /// to the same bill, and the later row overwrites the earlier.
        /// </summary>
        public DateTime EndDate { get; set; }

        public DateTime ReportingPeriodDate { get; set; }

        /// <summary>
        /// Stored only when the target meter's TotalType is Manual; otherwise the bill total is
        /// recalculated and this value is ignored.
        /// </summary>
        public decimal? TotalCost { get; set; }

        /// <summary>
        /// A value on any row turns on the meter's HasMisc flag (CreditCost and TaxCost work the
        /// same way). The value is copied to the bill even when null, which sets the bill's value
        /// to null.
        /// </summary>
        public decimal? MiscCost { get; set; }

        public decimal? CreditCost { get; set; }

        public decimal? TaxCost { get; set; }

        #region ICompositeBill Members

        /// <summary>
        /// Usages are converted to database units with the row's factor before storage; costs are
        /// stored unconverted.
        /// </summary>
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

        #endregion

        #region IConversionFactor Members

        /// <summary>
        /// Not nullable, so an unset factor is 0; the processor fetches a factor for each TOU type
        /// with GetConversionFactor and applies it to every usage of that type.
        /// </summary>
        public double ConsumptionConversionFactor { get; set; }

        public double DemandConversionFactor { get; set; }

        #endregion

        #region IImportRow Members

        public long RowNumber { get; set; }

        /// <summary>
        /// Counted by ImportMeter.HasBillsWithErrors but, unlike HasDataError, does not keep the
        /// processor from importing the row.
        /// </summary>
        public bool HasReadErrors { get; set; }

        public IList<FileField> ReadErrorFields { get; set; }

        /// <summary>
        /// The processor skips rows with this flag. A meter whose rows all have it becomes Invalid
        /// in validation.
        /// </summary>
        public bool HasDataError { get; set; }

        public string DataErrorMessage { get; set; }
        #endregion
    }
}

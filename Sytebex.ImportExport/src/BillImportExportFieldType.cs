/*
 * Enumerates the kinds of column a bill import or export can carry, each with an explicit integer
 * from 0 to 76. The kinds are meter, account and utility identifiers; billing date parts; cost
 * totals; usage and cost pairs for five time-of-use bands in five charge categories; then unit,
 * meter and reporting-period fields. Explicit values keep each member's number fixed even if
 * members are reordered.
 */
namespace Sytebex.ImportExport
{
    public enum BillImportExportFieldType
    {
        /// <summary>
        /// None is 0 and so the default value of the type, so an unassigned field of this type
        /// reads as None.
        /// </summary>
        None = 0,
        RowId = 1,
        MeterName = 2,
        AccountNumber = 3,
        UtilityCode = 4,
        ConsumptionConversionFactor = 5,
        DemandConversionFactor = 6,
        Year = 7,
        Month = 8,
        /// <summary>
        /// From 15 through 64 the members come in usage/cost pairs, with usage odd and cost even.
        /// Each category repeats the band order super-on, on, off, part, super-off, which gives ten
        /// values per category: consumption 15–24, demand 25–34, supply 35–44, PF 45–54, billed
        /// demand 55–64.
        /// </summary>
        Day = 9,
        NumberOfDays = 10,
        TotalCost = 11,
        MiscCost = 12,
        CreditCost = 13,
        TaxCost = 14,
        SuperOnPeakConsumptionUsage = 15,
        SuperOnPeakConsumptionCost = 16,
        OnPeakConsumptionUsage = 17,
        OnPeakConsumptionCost = 18,
        OffPeakConsumptionUsage = 19,
        OffPeakConsumptionCost = 20,
        PartPeakConsumptionUsage = 21,
        PartPeakConsumptionCost = 22,
        SuperOffPeakConsumptionUsage = 23,
        SuperOffPeakConsumptionCost = 24,
        SuperOnPeakDemandUsage = 25,
        SuperOnPeakDemandCost = 26,
        OnPeakDemandUsage = 27,
        OnPeakDemandCost = 28,
        OffPeakDemandUsage = 29,
        OffPeakDemandCost = 30,
        PartPeakDemandUsage = 31,
        PartPeakDemandCost = 32,
        SuperOffPeakDemandUsage = 33,
        SuperOffPeakDemandCost = 34,
        SuperOnPeakSupplyUsage = 35,
        SuperOnPeakSupplyCost = 36,
        OnPeakSupplyUsage = 37,
        OnPeakSupplyCost = 38,
        OffPeakSupplyUsage = 39,
        OffPeakSupplyCost = 40,
        PartPeakSupplyUsage = 41,
        PartPeakSupplyCost = 42,
        SuperOffPeakSupplyUsage = 43,
        SuperOffPeakSupplyCost = 44,
        SuperOnPeakPFUsage = 45,
        SuperOnPeakPFCost = 46,
        OnPeakPFUsage = 47,
        OnPeakPFCost = 48,
        OffPeakPFUsage = 49,
        OffPeakPFCost = 50,
        PartPeakPFUsage = 51,
        PartPeakPFCost = 52,
        SuperOffPeakPFUsage = 53,
        SuperOffPeakPFCost = 54,
        SuperOnPeakBilledDemandUsage = 55,
        SuperOnPeakBilledDemandCost = 56,
        OnPeakBilledDemandUsage = 57,
        OnPeakBilledDemandCost = 58,
        /// <summary>
        /// Values from 65 on are appended after the banded block, so related kinds such as
        /// MeterName (2) and MeterNumber (71) are not numbered together.
        /// </summary>
        OffPeakBilledDemandUsage = 59,
        OffPeakBilledDemandCost = 60,
        PartPeakBilledDemandUsage = 61,
        PartPeakBilledDemandCost = 62,
        SuperOffPeakBilledDemandUsage = 63,
        SuperOffPeakBilledDemandCost = 64,
        UtilityName = 65,
        ConsumptionUnitId = 66,
        ConsumptionUnitName = 67,
        DemandUnitId = 68,
        DemandUnitName = 69,
        MeterId = 70,
        MeterNumber = 71,
        ReportingMonth = 72,
        ReportingYear = 73,
        StartDate = 74,
        EndDate = 75,
        ReportingPeriodDate = 76
    }
}

/*
 * Builds, once per process, two static lookup tables keyed by template type: the fields each type
 * offers, and the field that stands for a column mapped to nothing. The None template type gets an
 * empty field list and a null default. The bill template type gets a fixed list of BillField
 * entries, each carrying a display name, a bill field type, a processing method and import and
 * export flags. The bill default is then picked out of that same list by its None field type, so
 * it is the very object the list holds rather than a copy. All of this is done inside the static
 * constructor, before any other code can read either table.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills;

namespace Sytebex.ImportExport
{
    /// <summary>
    /// Static catalogue of the fields each template type offers, plus the field used when a column
    /// maps to nothing.
    /// </summary>
    public class Fields
    {
        /// <summary>
        /// Only the None and BillImportExport keys are ever added, so indexing with any other
        /// template type throws KeyNotFoundException. The readonly modifier fixes only the
        /// reference. The dictionary and the lists inside it can still be changed, and they are
        /// shared by every caller, so anything added or removed through this field is seen by all
        /// later lookups in the process.
        /// </summary>
        public static readonly IDictionary<ImportExportTemplateType, IList<IField>> TemplateFields;
        /// <summary>
        /// For each template type this holds the field a column falls back to when it maps to
        /// nothing. The None key holds null, so a successful lookup does not by itself guarantee a
        /// usable field, and callers must handle null. The BillImportExport key holds the bill
        /// field whose type is None, which is the same instance that TemplateFields lists for
        /// bills.
        /// </summary>
        public static readonly IDictionary<ImportExportTemplateType, IField> DefaultFields;

        /// <summary>
        /// The runtime runs this static constructor once, before the first access to either static
        /// field. If it throws, for example because of a duplicate key or because Single does not
        /// find exactly one None entry, the class cannot be initialized. Every later use of Fields
        /// then fails with a TypeInitializationException instead of the original error.
        /// </summary>
        static Fields()
        {
            // Both dictionaries must exist before any of the Add calls below. Dictionary.Add
            // throws on a key that is already present, so each template type can be registered
            // only once. Registering a new template type therefore means adding one entry to each
            // dictionary here, with matching keys, so that lookups in both tables succeed for it.
            TemplateFields = new Dictionary<ImportExportTemplateType, IList<IField>>();
            DefaultFields = new Dictionary<ImportExportTemplateType, IField>();

            // The None type has no fields and a null default, so lookups by any template type
            // find an entry.
            TemplateFields.Add(ImportExportTemplateType.None, new List<IField>());
            // Because the key is present with a null value, ContainsKey and TryGetValue both
            // report success for the None template type. A caller that treats a found entry as a
            // usable field will therefore receive null and must guard against it.
            DefaultFields.Add(ImportExportTemplateType.None, null);

            // The list holds 74 entries. There are 24 single fields, from None through
            // ReportingPeriod, followed by 50 time-of-use fields. The time-of-use fields cover
            // five categories (Consumption, Demand, Supply, PF, BilledDemand), and each category
            // has five periods in the order SuperOnPeak, OnPeak, OffPeak, PartPeak, SuperOffPeak.
            // Each period appears as a Usage entry followed by its matching Cost entry. Names,
            // codes and meter numbers are processed as Text; ids, factors, date parts, costs and
            // usages as Numeric; the start, end and reporting period dates as DateTime. Each Name
            // matches its enum member except ReportingPeriod, whose type is ReportingPeriodDate.
            List<BillField> billFields = new List<BillField>
            {
                new BillField {
                    // The None field marks a column that is neither read nor written; the reader
                    // skips any mapping whose field has this type.
                    Name = "None",
                    FieldType = BillImportExportFieldType.None,
                    ProcessingMethod = ProcessingMethod.None,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "MeterName",
                    FieldType = BillImportExportFieldType.MeterName,
                    ProcessingMethod = ProcessingMethod.Text,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "AccountNumber",
                    FieldType = BillImportExportFieldType.AccountNumber,
                    ProcessingMethod = ProcessingMethod.Text,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "UtilityCode",
                    FieldType = BillImportExportFieldType.UtilityCode,
                    ProcessingMethod = ProcessingMethod.Text,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "ConsumptionConversionFactor",
                    FieldType = BillImportExportFieldType.ConsumptionConversionFactor,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                 new BillField {
                    Name = "DemandConversionFactor",
                    FieldType = BillImportExportFieldType.DemandConversionFactor,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "Year",
                    FieldType = BillImportExportFieldType.Year,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "Month",
                    FieldType = BillImportExportFieldType.Month,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "Day",
                    FieldType = BillImportExportFieldType.Day,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "NumberOfDays",
                    FieldType = BillImportExportFieldType.NumberOfDays,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "TotalCost",
                    FieldType = BillImportExportFieldType.TotalCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "MiscCost",
                    FieldType = BillImportExportFieldType.MiscCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "CreditCost",
                    FieldType = BillImportExportFieldType.CreditCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "TaxCost",
                    FieldType = BillImportExportFieldType.TaxCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "UtilityName",
                    FieldType = BillImportExportFieldType.UtilityName,
                    ProcessingMethod = ProcessingMethod.Text,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "ConsumptionUnitId",
                    FieldType = BillImportExportFieldType.ConsumptionUnitId,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "ConsumptionUnitName",
                    FieldType = BillImportExportFieldType.ConsumptionUnitName,
                    ProcessingMethod = ProcessingMethod.Text,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "DemandUnitId",
                    FieldType = BillImportExportFieldType.DemandUnitId,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "DemandUnitName",
                    FieldType = BillImportExportFieldType.DemandUnitName,
                    ProcessingMethod = ProcessingMethod.Text,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "MeterId",
                    FieldType = BillImportExportFieldType.MeterId,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "MeterNumber",
                    FieldType = BillImportExportFieldType.MeterNumber,
                    ProcessingMethod = ProcessingMethod.Text,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "StartDate",
                    FieldType = BillImportExportFieldType.StartDate,
                    ProcessingMethod = ProcessingMethod.DateTime,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "EndDate",
                    FieldType = BillImportExportFieldType.EndDate,
                    ProcessingMethod = ProcessingMethod.DateTime,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "ReportingPeriod",
                    FieldType = BillImportExportFieldType.ReportingPeriodDate,
                    ProcessingMethod = ProcessingMethod.DateTime,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOnPeakConsumptionUsage",
                    FieldType = BillImportExportFieldType.SuperOnPeakConsumptionUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOnPeakConsumptionCost",
                    FieldType = BillImportExportFieldType.SuperOnPeakConsumptionCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OnPeakConsumptionUsage",
                    FieldType = BillImportExportFieldType.OnPeakConsumptionUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OnPeakConsumptionCost",
                    FieldType = BillImportExportFieldType.OnPeakConsumptionCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OffPeakConsumptionUsage",
                    FieldType = BillImportExportFieldType.OffPeakConsumptionUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OffPeakConsumptionCost",
                    FieldType = BillImportExportFieldType.OffPeakConsumptionCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "PartPeakConsumptionUsage",
                    FieldType = BillImportExportFieldType.PartPeakConsumptionUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "PartPeakConsumptionCost",
                    FieldType = BillImportExportFieldType.PartPeakConsumptionCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOffPeakConsumptionUsage",
                    FieldType = BillImportExportFieldType.SuperOffPeakConsumptionUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOffPeakConsumptionCost",
                    FieldType = BillImportExportFieldType.SuperOffPeakConsumptionCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOnPeakDemandUsage",
                    FieldType = BillImportExportFieldType.SuperOnPeakDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOnPeakDemandCost",
                    FieldType = BillImportExportFieldType.SuperOnPeakDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OnPeakDemandUsage",
                    FieldType = BillImportExportFieldType.OnPeakDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OnPeakDemandCost",
                    FieldType = BillImportExportFieldType.OnPeakDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OffPeakDemandUsage",
                    FieldType = BillImportExportFieldType.OffPeakDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OffPeakDemandCost",
                    FieldType = BillImportExportFieldType.OffPeakDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "PartPeakDemandUsage",
                    FieldType = BillImportExportFieldType.PartPeakDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "PartPeakDemandCost",
                    FieldType = BillImportExportFieldType.PartPeakDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOffPeakDemandUsage",
                    FieldType = BillImportExportFieldType.SuperOffPeakDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOffPeakDemandCost",
                    FieldType = BillImportExportFieldType.SuperOffPeakDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOnPeakSupplyUsage",
                    FieldType = BillImportExportFieldType.SuperOnPeakSupplyUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOnPeakSupplyCost",
                    FieldType = BillImportExportFieldType.SuperOnPeakSupplyCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OnPeakSupplyUsage",
                    FieldType = BillImportExportFieldType.OnPeakSupplyUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OnPeakSupplyCost",
                    FieldType = BillImportExportFieldType.OnPeakSupplyCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OffPeakSupplyUsage",
                    FieldType = BillImportExportFieldType.OffPeakSupplyUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OffPeakSupplyCost",
                    FieldType = BillImportExportFieldType.OffPeakSupplyCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "PartPeakSupplyUsage",
                    FieldType = BillImportExportFieldType.PartPeakSupplyUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "PartPeakSupplyCost",
                    FieldType = BillImportExportFieldType.PartPeakSupplyCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOffPeakSupplyUsage",
                    FieldType = BillImportExportFieldType.SuperOffPeakSupplyUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOffPeakSupplyCost",
                    FieldType = BillImportExportFieldType.SuperOffPeakSupplyCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOnPeakPFUsage",
                    FieldType = BillImportExportFieldType.SuperOnPeakPFUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOnPeakPFCost",
                    FieldType = BillImportExportFieldType.SuperOnPeakPFCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OnPeakPFUsage",
                    FieldType = BillImportExportFieldType.OnPeakPFUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OnPeakPFCost",
                    FieldType = BillImportExportFieldType.OnPeakPFCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OffPeakPFUsage",
                    FieldType = BillImportExportFieldType.OffPeakPFUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OffPeakPFCost",
                    FieldType = BillImportExportFieldType.OffPeakPFCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "PartPeakPFUsage",
                    FieldType = BillImportExportFieldType.PartPeakPFUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "PartPeakPFCost",
                    FieldType = BillImportExportFieldType.PartPeakPFCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOffPeakPFUsage",
                    FieldType = BillImportExportFieldType.SuperOffPeakPFUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOffPeakPFCost",
                    FieldType = BillImportExportFieldType.SuperOffPeakPFCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOnPeakBilledDemandUsage",
                    FieldType = BillImportExportFieldType.SuperOnPeakBilledDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOnPeakBilledDemandCost",
                    FieldType = BillImportExportFieldType.SuperOnPeakBilledDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OnPeakBilledDemandUsage",
                    FieldType = BillImportExportFieldType.OnPeakBilledDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OnPeakBilledDemandCost",
                    FieldType = BillImportExportFieldType.OnPeakBilledDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "OffPeakBilledDemandUsage",
                    FieldType = BillImportExportFieldType.OffPeakBilledDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "OffPeakBilledDemandCost",
                    FieldType = BillImportExportFieldType.OffPeakBilledDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "PartPeakBilledDemandUsage",
                    FieldType = BillImportExportFieldType.PartPeakBilledDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "PartPeakBilledDemandCost",
                    FieldType = BillImportExportFieldType.PartPeakBilledDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                new BillField {
                    Name = "SuperOffPeakBilledDemandUsage",
                    FieldType = BillImportExportFieldType.SuperOffPeakBilledDemandUsage,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                },
                  new BillField {
                    Name = "SuperOffPeakBilledDemandCost",
                    FieldType = BillImportExportFieldType.SuperOffPeakBilledDemandCost,
                    ProcessingMethod = ProcessingMethod.Numeric,
                    IsImport = true,
                    IsExport = true
                }
            };

            // The list order here is the order in which the fields are offered; Single requires
            // exactly one None entry in the list.
            TemplateFields.Add(ImportExportTemplateType.BillImportExport, billFields.Cast<IField>().ToList());
            // Cast and ToList build a new list but keep the same BillField objects, so the default
            // stored here is the same reference as the first element of the bills list. A property
            // changed on either one is therefore visible through both tables, and a reference
            // comparison against this default also matches that list entry. If a second field with
            // the None type were added to the list, Single would throw InvalidOperationException
            // during initialization.
            DefaultFields.Add(ImportExportTemplateType.BillImportExport, billFields.Single(x => x.FieldType == BillImportExportFieldType.None));
        }
    }
}

/*
 * Defines a comma-delimited, quote-qualified bill export layout of 46 columns, each pairing an
 * ordinal with one entry taken from BillExport.ExportFields by its field type. The constructor
 * assigns every setting, so each new instance carries the full layout and nothing here changes it
 * afterwards. Columns run from a fixed leading column, through meter and account identifiers,
 * conversion factors and bill date parts, to cost totals, then cost/usage pairs for four
 * time-of-use periods across consumption, demand, supply and PF charges. Each lookup uses Single,
 * so building the definition fails unless every field type it asks for appears exactly once in
 * BillExport.ExportFields.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.ImportExport.Export;

namespace Sytebex.ImportExport.Bills.Export.Mt1
{
    /// <summary>
    /// Derives from BillExportDefinition and only fills in inherited properties; it declares no
    /// members or behavior of its own, so the layout lives entirely in the constructor's
    /// assignments.
    /// </summary>
    public class Mt1ExportDefinition : BillExportDefinition
    {
        /// <summary>
        /// Builds the whole layout eagerly. The 46 Single lookups run on every construction, so no
        /// instance can be created when BillExport.ExportFields lacks a needed field type or holds
        /// one twice. Single throws InvalidOperationException in both cases, and the exception
        /// leaves the constructor.
        /// </summary>
        public Mt1ExportDefinition()
        {
            // The name "MT1" is the same text given as FixedText to the ordinal 1 column, which is
            // the only column that sets FixedText and the only one mapped to the None field type.
            // The two strings are separate literals, so changing one leaves the other as it was.
            Name = "MT1";
            // Description is a plain text label and plays no part in how any column is looked up
            // or ordered.
            Description = "Exports MT1 files";
            // FirstDataRow is 0, the lowest index. No header text is defined for any column in
            // this layout.
            FirstDataRow = 0;
            // A single comma separates values. Cost and usage values therefore reach the output as
            // separate fields, in ordinal order.
            Delimiter = ",";
            // The double quote is set as the text qualifier, the usual partner of a comma
            // delimiter in CSV-style files.
            TextQualifier = "\"";

            // Ordinals run 1 to 46 with no gaps. Ordinal 1 is the fixed column. Ordinals 2 to 6
            // hold meter number, account number, utility code and the consumption and demand
            // conversion factors. Ordinals 7 to 10 hold year, month, day and number of days.
            // Ordinals 11 to 14 hold total, misc, credit and tax cost. From 15 on, each charge
            // category takes eight columns in the period order OnPeak, OffPeak, PartPeak,
            // SuperOffPeak, with cost before usage. The cost ordinal is 15 + 8 × category + 2 ×
            // period, with consumption 0, demand 1, supply 2, PF 3, and usage is the cost ordinal
            // plus one. For example, PartPeakSupplyCost is 15 + 16 + 4 = 35 and
            // PartPeakSupplyUsage is 36. Adding a column in the middle means renumbering every
            // later ordinal to keep this sequence.
            Fields = new List<ExportFieldMap<Data.Model.Bill>>
            {
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 1, FixedText = "MT1" }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.None) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 2 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.MeterNumber) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 3 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.AccountNumber) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 4 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.UtilityCode) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 5 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.ConsumptionConversionFactor) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 6 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.DemandConversionFactor) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 7 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.Year) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 8 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.Month) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 9 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.Day) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 10 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.NumberOfDays) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 11 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.TotalCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 12 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.MiscCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 13 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.CreditCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 14 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.TaxCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 15 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakConsumptionCost) },                
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 16 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakConsumptionUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 17 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakConsumptionCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 18 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakConsumptionUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 19 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakConsumptionCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 20 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakConsumptionUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 21 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakConsumptionCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 22 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakConsumptionUsage) },             
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 23 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakDemandCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 24 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakDemandUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 25 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakDemandCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 26 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakDemandUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 27 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakDemandCost) },  
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 28 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakDemandUsage) },    
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 29 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakDemandCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 30 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakDemandUsage) },                   
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 31 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakSupplyCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 32 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakSupplyUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 33 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakSupplyCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 34 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakSupplyUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 35 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakSupplyCost) },  
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 36 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakSupplyUsage) },    
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 37 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakSupplyCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 38 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakSupplyUsage) },  
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 39 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakPFCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 40 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakPFUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 41 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakPFCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 42 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakPFUsage) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 43 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakPFCost) },  
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 44 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakPFUsage) },    
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 45 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakPFCost) },
                new ExportFieldMap<Data.Model.Bill> { FileField = new FileField() { Ordinal = 46 }, ExportField = BillExport.ExportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakPFUsage) }                  
            };
        }
    }
}

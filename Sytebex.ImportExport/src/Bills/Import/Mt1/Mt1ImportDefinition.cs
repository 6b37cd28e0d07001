/*
 * Describes the layout of a comma-separated MT1 bill file so that a generic bill importer can read
 * it. The constructor sets the parsing options inherited from BillImportDefinition and builds a
 * list that ties each column position to one bill import field. The 46 maps cover ordinals 1
 * through 46 in ascending order: a fixed marker column, meter and account identifiers, a utility
 * code, two conversion factors, the bill date and span, four cost totals, and then four blocks of
 * eight time-of-use columns. Each map finds its target in BillImport.ImportFields by field type,
 * so that collection must hold exactly one entry for every type used here.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport.Bills.Import.Mt1
{

    /// <summary>
    /// The class has no members of its own beyond the constructor; it only fixes configuration
    /// values on properties of the base type.
    /// </summary>
    public class Mt1ImportDefinition : BillImportDefinition
    {
        /// <summary>
        /// All setup happens here, so each new instance rebuilds the field list and repeats the 46
        /// lookups. If a lookup finds no match or more than one, Single throws
        /// InvalidOperationException, and the constructor fails instead of yielding a partly filled
        /// definition.
        /// </summary>
        public Mt1ImportDefinition()
        {
            // Name and Description are plain labels; the Name text is the same as the fixed text
            // expected in the first column below.
            Name = "MT1";
            Description = "Imports MT1 files";
            // Set to 0, the lowest row index. With zero-based counting this means no header row is
            // declared and data begins on the first line of the file.
            FirstDataRow = 0;
            // Columns are split on commas, so a value that itself contains a comma must be wrapped
            // in the text qualifier set below.
            Delimiter = ",";
            // Ordinal mapping matches columns by position through the Ordinal values below rather
            // than by header names, which suits a file with no header row.
            MapType = MapType.Ordinal;
            // The qualifier is a single double-quote character, as in ordinary CSV; changing it
            // alters how quoted values that contain commas are split.
            TextQualifier = "\"";

            // Entries are listed in ascending ordinal order with one entry per column. Inserting a
            // column into the file layout means renumbering every later Ordinal, not just adding
            // an entry.
            Fields = new List<ImportFieldMap<BillImportRow>>()
            {
                {new ImportFieldMap<BillImportRow>
                {
                    // Column 1 carries the FixedText MT1 and maps to the field whose type is None
                    // rather than to a bill value, so it serves as a record marker; FixedText
                    // gives the content this column is expected to hold.
                    FileField = new FileField {Ordinal = 1,FixedText = "MT1"},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.None)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    // Columns 2 and 3 hold the meter number and the account number, the
                    // identifiers for the bill row.
                    FileField = new FileField {Ordinal = 2},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.MeterNumber)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField{Ordinal = 3},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.AccountNumber)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField{Ordinal = 4},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.UtilityCode)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    // Columns 5 and 6 hold the consumption and demand conversion factors, one
                    // column each, ahead of the date columns.
                    FileField = new FileField{Ordinal = 5},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.ConsumptionConversionFactor)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField{Ordinal = 6},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.DemandConversionFactor)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    // The bill date arrives split across three columns rather than as one date
                    // string: year in 7, month in 8 and day in 9.
                    FileField = new FileField{Ordinal = 7},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.Year)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField{Ordinal = 8},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.Month)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField {Ordinal = 9},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.Day)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    // Column 10 gives the number of days the bill covers, read alongside the date
                    // parts in columns 7 to 9.
                    FileField = new FileField {Ordinal = 10},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.NumberOfDays)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    // Columns 11 to 14 hold the total, miscellaneous, credit and tax costs, one
                    // column each and in that order.
                    FileField = new FileField {Ordinal = 11},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.TotalCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 12},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.MiscCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 13},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.CreditCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 14},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.TaxCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    // From column 15 onward the file is four blocks of eight columns: consumption
                    // 15–22, demand 23–30, supply 31–38 and PF 39–46. Inside each block the
                    // periods run on-peak, off-peak, part-peak and super-off-peak, each as a cost
                    // column followed by a usage column. A column therefore sits at block start +
                    // 2 × period index, plus 1 for usage. For example, off-peak supply usage is 31
                    // + 2 × 1 + 1 = 34, which matches the map for that field.
                    FileField = new FileField {Ordinal = 15},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakConsumptionCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 16},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakConsumptionUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 17},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakConsumptionCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 18},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakConsumptionUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 19},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakConsumptionCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 20},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakConsumptionUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 21},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakConsumptionCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 22},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakConsumptionUsage)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    // The demand block starts at 23 and repeats the same cost-then-usage order, so
                    // super-off-peak demand usage falls on 23 + 2 × 3 + 1 = 30.
                    FileField = new FileField {Ordinal = 23},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakDemandCost)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField {Ordinal = 24},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakDemandUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 25},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakDemandCost)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField {Ordinal = 26},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakDemandUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 27},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakDemandCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 28},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakDemandUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 29},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakDemandCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 30},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakDemandUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    // The supply block covers columns 31 to 38 and keeps the same period order and
                    // cost-then-usage pairing as the blocks before it.
                    FileField = new FileField {Ordinal = 31},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakSupplyCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 32},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakSupplyUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 33},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakSupplyCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 34},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakSupplyUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 35},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakSupplyCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 36},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakSupplyUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 37},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakSupplyCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 38},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakSupplyUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    // The PF block covers columns 39 to 46 and follows the same pattern, so
                    // on-peak PF cost sits at the block start, 39, and its usage at 40.
                    FileField = new FileField {Ordinal = 39},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakPFCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 40},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakPFUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 41},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakPFCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 42},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakPFUsage)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 43},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakPFCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    FileField = new FileField {Ordinal = 44},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakPFUsage)
                }},
                {new ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField {Ordinal = 45},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakPFCost)
                }},
                {new ImportFieldMap<BillImportRow>()
                {
                    // Column 46 is the last mapped column and this entry closes the field list;
                    // any value after it in a row has no map here.
                    FileField = new FileField {Ordinal = 46},
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakPFUsage)
                }}
            };
        }
    }
}

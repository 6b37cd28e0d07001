/*
 * Sets up, entirely in the constructor, a fixed layout for reading comma-delimited bill rows. It
 * assigns the inherited Name, Description, FirstDataRow, Delimiter, MapType and TextQualifier
 * properties and builds a 46-entry Fields list. Each entry pairs a FileField, identified only by
 * its Ordinal (numbered from 1), with the one element of BillImport.ImportFields whose FieldType
 * matches, so the list works as a table from position to field. The class holds no state beyond
 * these assigned properties and has no methods that must be called in order. System.Linq is
 * imported for the Single extension used in every entry.
 */
using System.Linq;

namespace Sytebex.ImportExport.Bills.Import.Mt1
{
    /// <summary>
    /// Import layout for comma-separated bill rows whose first column holds the fixed text "MT1".
    /// Columns are matched by position, so every row must keep the exact column order declared
    /// below.
    /// </summary>
    class WeatherImportDefinition : BillImportDefinition
    {
        /// <summary>
        /// Each construction rebuilds the whole definition: it allocates a new Fields list and runs
        /// 46 separate Single scans over BillImport.ImportFields. Each scan walks the full
        /// collection to confirm there is exactly one match, so the work grows with the size of
        /// that collection times 46. A duplicated or absent FieldType surfaces here as an
        /// InvalidOperationException from Single. Because the list is created per instance, adding
        /// or removing entries on one instance's Fields leaves other instances unchanged.
        /// </summary>
        public WeatherImportDefinition()
        {
            // Name identifies this layout; the Description text speaks of weather files, but every
            // mapped field is bill data.
            Name = "Weather";
            Description = "Imports weather files";
            // Row zero is treated as data, so the file is expected to have no header line; a
            // header row would be read as a bill.
            FirstDataRow = 0;
            // The delimiter is a one-character string. Because mapping is by position, every value
            // must land at its own ordinal. For example, in a row starting MT1,"12,345",A100 the
            // quoted value stays whole as column 2 and A100 is column 3. The same value without
            // quotes would split into 12 and 345, pushing A100 to column 4 and shifting every
            // later value one ordinal off its field.
            Delimiter = ",";
            // Ordinal mapping uses the Ordinal values below rather than column names, which is why
            // headers are unnecessary and why file column order matters.
            MapType = MapType.Ordinal;
            // Values wrapped in double quotes may contain the comma delimiter without being split.
            TextQualifier = "\"";
            // Ordinals run 1 through 46 with no gaps. After the account, utility code, conversion
            // factors, bill date parts, day count and cost totals (columns 2 to 14), the remaining
            // 32 columns form four blocks of eight: consumption (15-22), demand (23-30), supply
            // (31-38) and power factor (39-46). Inside each block, periods come in the order
            // on-peak, off-peak, part-peak, super-off-peak, with cost before usage. For example,
            // part-peak demand usage is column 23 + 2*2 + 1 = 28. Inserting a column anywhere
            // means shifting every ordinal after it.
            Fields = new System.Collections.Generic.List<Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>>
            {
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    // Column 1 is fixed text "MT1" and maps to the field of type None, so it is
                    // not stored on the bill. Each ImportFields.Single lookup throws when no
                    // field, or more than one field, has the requested type, so constructing this
                    // definition fails outright if BillImport's field list changes shape.
                    FileField = new FileField
                    {
                        Ordinal = 1,
                        FixedText = "MT1",
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.None)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 2
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.MeterNumber)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 3
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.AccountNumber)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 4
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.UtilityCode)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 5
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.ConsumptionConversionFactor)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 6
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.DemandConversionFactor)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 7
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.Year)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 8
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.Month)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 9
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.Day)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 10
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.NumberOfDays)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 11
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.TotalCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 12
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.MiscCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 13
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.CreditCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 14
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.TaxCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 15
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakConsumptionCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 16
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakConsumptionUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 17
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakConsumptionCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 18
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakConsumptionUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 19
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakConsumptionCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 20
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakConsumptionUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 21
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakConsumptionCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 22
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakConsumptionUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 23
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakDemandCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 24
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakDemandUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 25
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakDemandCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 26
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakDemandUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 27
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakDemandCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 28
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakDemandUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 29
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakDemandCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 30
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakDemandUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 31
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakSupplyCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 32
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakSupplyUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 33
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakSupplyCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 34
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakSupplyUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 35
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakSupplyCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 36
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakSupplyUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 37
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakSupplyCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 38
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakSupplyUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 39
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakPFCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 40
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OnPeakPFUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 41
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakPFCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 42
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.OffPeakPFUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 43
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakPFCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 44
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.PartPeakPFUsage)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 45
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakPFCost)
                },
                new Sytebex.ImportExport.Import.ImportFieldMap<BillImportRow>
                {
                    FileField = new FileField
                    {
                        Ordinal = 46
                    },
                    ImportField = BillImport.ImportFields.Single(x => x.FieldType == BillImportExportFieldType.SuperOffPeakPFUsage)
                },
            };
        }
    }
}

/*
 * Builds a fixed table of importable bill fields and groups parsed bill rows into meters. Each
 * field pairs a name and a BillImportExportFieldType with a TryParse delegate. That delegate turns
 * one cell's text into a value and writes it onto a BillImportRow through a per-field setter.
 * CreateField chooses how the text is interpreted (ignored, trimmed text, culture-tolerant number,
 * or date) and wraps the setter accordingly, so every setter only ever receives a string, a boxed
 * double, a DateTime or null. After rows are filled, GetImportMeters collapses them into
 * ImportMeter entries keyed by meter number, account number and utility.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Import;

namespace Sytebex.ImportExport.Bills.Import
{
    /// <summary>
    /// Import related methods relating to Bills
    /// </summary>
    public static class BillImport
    {
        /// <summary>
        /// All fields which can be imported (static)
        /// </summary>
        public static IList<ImportField<BillImportRow>> ImportFields { get; private set; }

        static BillImport()
        {
            // The None entry has a setter that does nothing, and its TryParse returns false
            // without calling it, so mapping a column to None never changes a row. Year, Month,
            // Day, NumberOfDays and the unit and meter ids come from a parsed double through
            // Convert.ToInt32 or ToInt64. These round half to even, so 2.5 becomes 2 and 3.5
            // becomes 4. A value beyond the integer range throws OverflowException from inside
            // TryParse rather than making it return false.
            ImportFields = new List<ImportField<BillImportRow>>
            {
                CreateField<BillImportRow>("None", BillImportExportFieldType.None, ProcessingMethod.None,
                    (row, o) => { }),

                CreateField<BillImportRow>("MeterName", BillImportExportFieldType.MeterName, ProcessingMethod.Text,
                    (row, o) => { row.MeterName = (string) o; }),

                CreateField<BillImportRow>("AccountNumber", BillImportExportFieldType.AccountNumber,
                    ProcessingMethod.Text, (row, o) => { row.AccountNumber = (string) o; }),

                CreateField<BillImportRow>("UtilityCode", BillImportExportFieldType.UtilityCode, ProcessingMethod.Text,
                    (row, o) => { row.UtilityCode = (string) o; }),

                CreateField<BillImportRow>("ConsumptionConversionFactor",
                    BillImportExportFieldType.ConsumptionConversionFactor, ProcessingMethod.Numeric,
                    (row, o) => { row.ConsumptionConversionFactor = Convert.ToDouble(o); }),

                CreateField<BillImportRow>("DemandConversionFactor", BillImportExportFieldType.DemandConversionFactor,
                    ProcessingMethod.Numeric, (row, o) => { row.DemandConversionFactor = Convert.ToDouble(o); }),

                CreateField<BillImportRow>("Year", BillImportExportFieldType.Year, ProcessingMethod.Numeric,
                    (row, o) => { row.Year = Convert.ToInt32(o); }),

                CreateField<BillImportRow>("Month", BillImportExportFieldType.Month, ProcessingMethod.Numeric,
                    (row, o) => { row.Month = Convert.ToInt32(o); }),

                CreateField<BillImportRow>("Day", BillImportExportFieldType.Day, ProcessingMethod.Numeric,
                    (row, o) => { row.Day = Convert.ToInt32(o); }),

                CreateField<BillImportRow>("NumberOfDays", BillImportExportFieldType.NumberOfDays,
                    ProcessingMethod.Numeric, (row, o) => { row.NumberOfDays = Convert.ToInt32(o); }),

                CreateField<BillImportRow>("TotalCost", BillImportExportFieldType.TotalCost, ProcessingMethod.Numeric,
                    (row, o) => { row.TotalCost = Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("MiscCost", BillImportExportFieldType.MiscCost, ProcessingMethod.Numeric,
                    (row, o) => { row.MiscCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("CreditCost", BillImportExportFieldType.CreditCost, ProcessingMethod.Numeric,
                    (row, o) => { row.CreditCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("TaxCost", BillImportExportFieldType.TaxCost, ProcessingMethod.Numeric,
                    (row, o) => { row.TaxCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOnPeakConsumptionUsage",
                    BillImportExportFieldType.SuperOnPeakConsumptionUsage, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakConsumptionUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOnPeakConsumptionCost",
                    BillImportExportFieldType.SuperOnPeakConsumptionCost, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakConsumptionCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OnPeakConsumptionUsage", BillImportExportFieldType.OnPeakConsumptionUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakConsumptionUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OnPeakConsumptionCost", BillImportExportFieldType.OnPeakConsumptionCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakConsumptionCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OffPeakConsumptionUsage", BillImportExportFieldType.OffPeakConsumptionUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakConsumptionUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OffPeakConsumptionCost", BillImportExportFieldType.OffPeakConsumptionCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakConsumptionCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("PartPeakConsumptionUsage", BillImportExportFieldType.PartPeakConsumptionUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakConsumptionUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("PartPeakConsumptionCost",
                    BillImportExportFieldType.PartPeakConsumptionCost, ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakConsumptionCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOffPeakConsumptionUsage",
                    BillImportExportFieldType.SuperOffPeakConsumptionUsage, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakConsumptionUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOffPeakConsumptionCost",
                    BillImportExportFieldType.SuperOffPeakConsumptionCost, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakConsumptionCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOnPeakDemandUsage", BillImportExportFieldType.SuperOnPeakDemandUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOnPeakDemandCost", BillImportExportFieldType.SuperOnPeakDemandCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OnPeakDemandUsage", BillImportExportFieldType.OnPeakDemandUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OnPeakDemandCost", BillImportExportFieldType.OnPeakDemandCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OffPeakDemandUsage", BillImportExportFieldType.OffPeakDemandUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OffPeakDemandCost", BillImportExportFieldType.OffPeakDemandCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("PartPeakDemandUsage", BillImportExportFieldType.PartPeakDemandUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("PartPeakDemandCost", BillImportExportFieldType.PartPeakDemandCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOffPeakDemandUsage", BillImportExportFieldType.SuperOffPeakDemandUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOffPeakDemandCost", BillImportExportFieldType.SuperOffPeakDemandCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOnPeakSupplyUsage", BillImportExportFieldType.SuperOnPeakSupplyUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakSupplyUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOnPeakSupplyCost", BillImportExportFieldType.SuperOnPeakSupplyCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakSupplyCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OnPeakSupplyUsage", BillImportExportFieldType.OnPeakSupplyUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakSupplyUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OnPeakSupplyCost", BillImportExportFieldType.OnPeakSupplyCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakSupplyCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OffPeakSupplyUsage", BillImportExportFieldType.OffPeakSupplyUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakSupplyUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OffPeakSupplyCost", BillImportExportFieldType.OffPeakSupplyCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakSupplyCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("PartPeakSupplyUsage", BillImportExportFieldType.PartPeakSupplyUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakSupplyUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("PartPeakSupplyCost", BillImportExportFieldType.PartPeakSupplyCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakSupplyCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOffPeakSupplyUsage", BillImportExportFieldType.SuperOffPeakSupplyUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakSupplyUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOffPeakSupplyCost", BillImportExportFieldType.SuperOffPeakSupplyCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakSupplyCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOnPeakPFUsage", BillImportExportFieldType.SuperOnPeakPFUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakPFUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOnPeakPFCost", BillImportExportFieldType.SuperOnPeakPFCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakPFCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OnPeakPFUsage", BillImportExportFieldType.OnPeakPFUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakPFUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OnPeakPFCost", BillImportExportFieldType.OnPeakPFCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakPFCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OffPeakPFUsage", BillImportExportFieldType.OffPeakPFUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakPFUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OffPeakPFCost", BillImportExportFieldType.OffPeakPFCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakPFCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("PartPeakPFUsage", BillImportExportFieldType.PartPeakPFUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakPFUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("PartPeakPFCost", BillImportExportFieldType.PartPeakPFCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakPFCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOffPeakPFUsage", BillImportExportFieldType.SuperOffPeakPFUsage,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakPFUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOffPeakPFCost", BillImportExportFieldType.SuperOffPeakPFCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakPFCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOnPeakBilledDemandUsage",
                    BillImportExportFieldType.SuperOnPeakBilledDemandUsage, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakBilledDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOnPeakBilledDemandCost",
                    BillImportExportFieldType.SuperOnPeakBilledDemandCost, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOnPeakBilledDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OnPeakBilledDemandUsage",
                    BillImportExportFieldType.OnPeakBilledDemandUsage, ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakBilledDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OnPeakBilledDemandCost", BillImportExportFieldType.OnPeakBilledDemandCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OnPeakBilledDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("OffPeakBilledDemandUsage",
                    BillImportExportFieldType.OffPeakBilledDemandUsage, ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakBilledDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("OffPeakBilledDemandCost", BillImportExportFieldType.OffPeakBilledDemandCost,
                    ProcessingMethod.Numeric,
                    (row, o) => { row.OffPeakBilledDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("PartPeakBilledDemandUsage",
                    BillImportExportFieldType.PartPeakBilledDemandUsage, ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakBilledDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("PartPeakBilledDemandCost",
                    BillImportExportFieldType.PartPeakBilledDemandCost, ProcessingMethod.Numeric,
                    (row, o) => { row.PartPeakBilledDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("SuperOffPeakBilledDemandUsage",
                    BillImportExportFieldType.SuperOffPeakBilledDemandUsage, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakBilledDemandUsage = o == null ? (double?) null : Convert.ToDouble(o); }),

                CreateField<BillImportRow>("SuperOffPeakBilledDemandCost",
                    BillImportExportFieldType.SuperOffPeakBilledDemandCost, ProcessingMethod.Numeric,
                    (row, o) => { row.SuperOffPeakBilledDemandCost = o == null ? (decimal?) null : Convert.ToDecimal(o); }),

                CreateField<BillImportRow>("UtilityName", BillImportExportFieldType.UtilityName, ProcessingMethod.Text,
                    (row, o) => { row.UtilityName = (string) o; }),

                CreateField<BillImportRow>("ConsumptionUnitId", BillImportExportFieldType.ConsumptionUnitId,
                    ProcessingMethod.Numeric, (row, o) => { row.ConsumptionUnitId = Convert.ToInt64(o); }),

                CreateField<BillImportRow>("ConsumptionUnitName", BillImportExportFieldType.ConsumptionUnitName,
                    ProcessingMethod.Text, (row, o) => { row.ConsumptionUnitName = (string) o; }),

                CreateField<BillImportRow>("DemandUnitId", BillImportExportFieldType.DemandUnitId,
                    ProcessingMethod.Numeric, (row, o) => { row.DemandUnitId = Convert.ToInt64(o); }),

                CreateField<BillImportRow>("DemandUnitName", BillImportExportFieldType.DemandUnitName,
                    ProcessingMethod.Text, (row, o) => { row.DemandUnitName = (string) o; }),

                CreateField<BillImportRow>("MeterId", BillImportExportFieldType.MeterId, ProcessingMethod.Numeric,
                    (row, o) => { row.MeterId = Convert.ToInt64(o); }),

                CreateField<BillImportRow>("MeterNumber", BillImportExportFieldType.MeterNumber, ProcessingMethod.Text,
                    (row, o) => { row.MeterNumber = (string) o; }),

                CreateField<BillImportRow>("StartDate", BillImportExportFieldType.StartDate, ProcessingMethod.DateTime,
                    (row, o) => { row.StartDate = Convert.ToDateTime(o); }),

                CreateField<BillImportRow>("EndDate", BillImportExportFieldType.EndDate, ProcessingMethod.DateTime,
                    (row, o) => { row.EndDate = Convert.ToDateTime(o); }),

                CreateField<BillImportRow>("ReportingPeriodDate", BillImportExportFieldType.ReportingPeriodDate,
                    ProcessingMethod.DateTime, (row, o) => { row.ReportingPeriodDate = Convert.ToDateTime(o); })
            };
        }

        /// <summary>
        /// Given a collection of bill import rows, generate a collection of distinct import meters
        /// </summary>
        /// <param name="rows">Rows from the import file in question</param>
        public static IList<ImportMeter> GetImportMeters(IList<BillImportRow> rows)
        {
            // A row is kept only if at least one of MeterNumber, AccountNumber or Utility is
            // present. Rows with all three missing are dropped and belong to no meter. Grouping
            // uses the value equality of the anonymous key, so null and "" are different keys even
            // though IsNullOrEmpty treats both as absent. Utility is compared with its own type's
            // equality. For example, two rows with MeterNumber "A", AccountNumber "1" and the same
            // Utility give one ImportMeter holding both rows. Every meter produced starts as Skip
            // and Invalid, because this method performs no validation of its own.
            return rows.Where(r => !string.IsNullOrEmpty(r.MeterNumber) || !string.IsNullOrEmpty(r.AccountNumber) || r.Utility != null)
                       .GroupBy(r => new {r.MeterNumber, r.AccountNumber, r.Utility})
                       .Select(m => new ImportMeter
                                    {
                                        AccountNumber = m.Key.AccountNumber,
                                        MeterNumber = m.Key.MeterNumber,
                                        Utility = m.Key.Utility,
                                        ImportRows = m.ToList(),
                                        Action = ImportAction.Skip,
                                        Status = ImportStatus.Invalid
                                    }).ToList();
        }

        /// <summary>
        /// Builds one ImportField whose TryParse returns true only when the setter has been called
        /// with a converted value. When it returns false, the row is left as it was. fieldType and
        /// name are stored on the field and play no part in parsing. The format argument of
        /// TryParse is used only by the DateTime branch; the other branches ignore it.
        /// </summary>
        private static ImportField<T> CreateField<T>(string name, BillImportExportFieldType fieldType,
            ProcessingMethod processingMethod, Action<T, object> setter)
        {
            // The processing method fixes both what the setter receives and which inputs count as
            // failures. Text never fails. Numeric fails only on text that none of its four parse
            // attempts accepts. DateTime fails on any text that does not match, including blank
            // text.
            switch (processingMethod)
            {
                // A None field never reports success and never calls its setter, whatever the text
                // is.
                case ProcessingMethod.None:
                    return new ImportField<T>
                    {
                        Name = name,
                        FieldType = fieldType,
                        TryParse = (dataRow, text, format) => false
                    };

                // Text fields accept any input. Leading and trailing whitespace is removed before
                // storing, and an empty or all-space cell is stored as an empty string rather than
                // null.
                case ProcessingMethod.Text:
                    return new ImportField<T>
                    {
                        Name = name,
                        FieldType = fieldType,
                        TryParse = (dataRow, text, format) =>
                                   {
                                       // Trimming here means values such as MeterNumber and
                                       // AccountNumber reach GetImportMeters without surrounding
                                       // spaces. So " A " and "A" fall into the same group.
                                       setter(dataRow, text.Trim());
                                       return true;
                                   }
                    };

                // Numeric fields hand the setter either null (for a blank cell) or a double. Each
                // setter then converts that value to its own member type.
                case ProcessingMethod.Numeric:
                    return new ImportField<T>
                    {
                        Name = name,
                        FieldType = fieldType,
                        TryParse = (dataRow, text, format) =>
                                   {
                                       // If the text was an empty string, assume the import intented this to be null
                                       if (text.Trim().Length == 0)
                                       {
                                           // Null reaches the setter. Nullable members keep null,
                                           // while non-nullable members become 0 through Convert's
                                           // null handling.
                                           setter(dataRow, null);
                                           return true;
                                       }

                                       double result;
                                       // Each ',' in the input is replaced by the current
                                       // culture's group separator and each '.' by its decimal
                                       // separator. Input written with comma grouping and a dot
                                       // decimal then reads correctly in the running culture. For
                                       // example, under a culture that groups with '.' and uses
                                       // ',' for decimals, "1,234.5" becomes "1.234,5", which that
                                       // culture parses as 1234.5. Under a culture already using
                                       // ',' and '.', the text is unchanged.
                                       var text1 = string.Concat(text.Select(c =>
                                           c == ',' ? NumberFormatInfo.CurrentInfo.NumberGroupSeparator :
                                           c == '.' ? NumberFormatInfo.CurrentInfo.NumberDecimalSeparator :
                                           c.ToString()));
                                       // Percent signs are simply removed, with no scaling, so
                                       // "12.5%" is stored as 12.5 and not 0.125.
                                       text1 = text1.Replace("%", "");

                                       // Four attempts are made in order, and the first success
                                       // wins. They are: mapped text in the current culture,
                                       // mapped text in the invariant culture with
                                       // NumberStyles.Any, then the raw text in the current
                                       // culture, then the raw text in the invariant culture.
                                       // NumberStyles.Any also accepts forms such as parentheses
                                       // for negatives, so "(12.50)" parses as -12.5 on the
                                       // invariant attempts. The raw-text attempts still contain
                                       // any '%', which these styles do not allow.
                                       if (double.TryParse(text1, out result) ||
                                           double.TryParse(text1, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result) ||
                                           double.TryParse(text, out result) ||
                                           double.TryParse(text, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result))
                                       {
                                           // The double is passed boxed. Decimal members receive
                                           // it through Convert.ToDecimal, which keeps at most 15
                                           // significant digits of the double.
                                           setter(dataRow, result);
                                           return true;
                                       }

                                       // Returning false leaves the target member at whatever
                                       // value it had before this call.
                                       return false;
                                   }
                    };

                case ProcessingMethod.DateTime:
                    return new ImportField<T>
                    {
                        Name = name,
                        FieldType = fieldType,
                        TryParse = (dataRow, text, format) =>
                                   {
                                       // The format string decides the mode. A null, empty or
                                       // whitespace-only format means free-form parsing. Any other
                                       // format requires an exact match.
                                       DateTime dt;
                                       // Without a format, DateTime.TryParse reads the text using
                                       // the current culture's conventions. The same text can
                                       // therefore give a different day and month order on
                                       // machines with different culture settings.
                                       if (string.IsNullOrWhiteSpace(format))
                                       {
                                           if (DateTime.TryParse(text, out dt))
                                           {
                                               setter(dataRow, dt);
                                               return true;
                                           }
                                           // Blank or unrecognised text fails here, unlike a
                                           // Numeric field, which maps blank text to null.
                                           return false;
                                       }
                                       else
                                       {
                                           // With an explicit format, the invariant culture
                                           // supplies the meaning of '/' and ':' and of month and
                                           // day names in the pattern. This makes the result
                                           // independent of the machine's culture.
                                           CultureInfo culture = CultureInfo.InvariantCulture;
                                           // DateTimeStyles.None does not allow leading or
                                           // trailing whitespace in exact parsing, and unlike the
                                           // Text branch this text is not trimmed first. A cell
                                           // with a trailing space therefore fails against a
                                           // format it would otherwise match.
                                           if (DateTime.TryParseExact(text, format, culture, DateTimeStyles.None, out dt))
                                           {
                                               setter(dataRow, dt);
                                               return true;
                                           }
                                           return false;
                                       }
                                   }
                    };

                // Any ProcessingMethod value without a case above throws while the field is being
                // built. Because every field is built inside the static constructor, such an
                // exception would appear to callers as a TypeInitializationException on first use
                // of the class.
                default:
                    throw new ArgumentOutOfRangeException("fieldType");
            }
        }
    }
}

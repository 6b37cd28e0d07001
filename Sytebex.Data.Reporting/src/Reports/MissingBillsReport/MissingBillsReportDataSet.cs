/*
 * Defines a typed DataSet for the missing bills report, with a Properties table of report headings
 * and messages and a Meter table holding one row per meter. The constructor creates both tables,
 * and the Properties and Meter accessors find them again by name, so each name passed to a table's
 * base constructor must match its lookup string. Each table adds its columns in its constructor
 * and overrides CreateRow so its rows are the typed row classes, whose properties read and write
 * columns by name.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.MissingBillsReport
{
    /// <summary>
    /// Data of the missing bills report: one Meter row per meter with gaps in its bills, with the average
    /// bill interval, the range looked at and the dates of the missing reads.
    /// </summary>
    public class MissingBillsReportDataSet : DataSet
    {
        public MissingBillsReportDataSet()
        {
            DataSetName = "MissingBillsReportDataSet";
            // Both tables are added here; without them the Properties and Meter accessors below
            // would find no table.
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new MeterDataTable());
        }

        /// <summary>
        /// The table is looked up by name on every call; if no table has that name, the indexer
        /// returns null and this property returns null rather than throwing.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                // The arguments of AddPropertiesRow are passed to AddRowWithValues in this same
                // column order, so the two lists must be changed together.
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("Message", typeof(string));
                AddColumn("Title", typeof(string));
                AddColumn("SubTitle", typeof(string));
            }

            /// <summary>
            /// The cast relies on the base table building its rows through the CreateRow override
            /// below.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string Message, string Title, string SubTitle)
            {
                return AddRowWithValues(ProjectName, ReportTitle, Message, Title, SubTitle);
            }

            /// <summary>
            /// Makes every row of this table a PropertiesRow, which the typed properties and the
            /// casts above depend on.
            /// </summary>
            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        public class PropertiesRow : DataRow
        {
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ProjectName
            {
                // If the column holds DBNull.Value, this cast throws InvalidCastException instead
                // of giving null; the same holds for every property of both row classes.
                get => (string)this["ProjectName"];
                set => this["ProjectName"] = value;
            }

            public string ReportTitle
            {
                get => (string)this["ReportTitle"];
                set => this["ReportTitle"] = value;
            }

            public string Message
            {
                get => (string)this["Message"];
                set => this["Message"] = value;
            }

            public string Title
            {
                get => (string)this["Title"];
                set => this["Title"] = value;
            }

            public string SubTitle
            {
                get => (string)this["SubTitle"];
                set => this["SubTitle"] = value;
            }
        }

        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            public MeterDataTable() : base("Meter")
            {
                // AddMeterRow passes its arguments in this column order, from Id first to
                // MissingReads last, so any column added or moved here must be added or moved
                // there too.
                AddColumn("Id", typeof(int));
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("MeterName", typeof(string));
                AddColumn("AccountNumber", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("ConsumptionUnit", typeof(string));
                // AverageBillInterval and MissingReadsCount are short columns, matching the short
                // properties that unbox them on MeterRow.
                AddColumn("AverageBillInterval", typeof(short));
                // Start and end dates are kept as text, so a row carries dates that are already
                // formatted, and any sort on these columns compares strings rather than dates.
                AddColumn("StartDate", typeof(string));
                AddColumn("EndDate", typeof(string));
                AddColumn("MissingReadsCount", typeof(short));
                // The missing read dates are held together in one string beside their count in
                // MissingReadsCount; nothing in this table checks that the two agree.
                AddColumn("MissingReads", typeof(string));
            }

            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            public MeterRow AddMeterRow(int Id, string SiteName, string AreaName, string MeterName, string AccountNumber, string UtilityName, string ConsumptionUnit, short AverageBillInterval, string StartDate, string EndDate, short MissingReadsCount, string MissingReads)
            {
                return AddRowWithValues(Id, SiteName, AreaName, MeterName, AccountNumber, UtilityName, ConsumptionUnit, AverageBillInterval, StartDate, EndDate, MissingReadsCount, MissingReads);
            }

            /// <summary>
            /// Makes every row of this table a MeterRow, so the cast in NewMeterRow and the typed
            /// properties work.
            /// </summary>
            protected override MeterRow CreateRow(DataRowBuilder builder) => new MeterRow(builder);
        }

        public class MeterRow : DataRow
        {
            internal MeterRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Id
            {
                get => (int)this["Id"];
                set => this["Id"] = value;
            }

            public string SiteName
            {
                get => (string)this["SiteName"];
                set => this["SiteName"] = value;
            }

            public string AreaName
            {
                get => (string)this["AreaName"];
                set => this["AreaName"] = value;
            }

            public string MeterName
            {
                get => (string)this["MeterName"];
                set => this["MeterName"] = value;
            }

            public string AccountNumber
            {
                get => (string)this["AccountNumber"];
                set => this["AccountNumber"] = value;
            }

            public string UtilityName
            {
                get => (string)this["UtilityName"];
                set => this["UtilityName"] = value;
            }

            public string ConsumptionUnit
            {
                get => (string)this["ConsumptionUnit"];
                set => this["ConsumptionUnit"] = value;
            }

            public short AverageBillInterval
            {
                // The unboxing cast must name short exactly, since the column type is short;
                // unboxing as int would throw.
                get => (short)this["AverageBillInterval"];
                set => this["AverageBillInterval"] = value;
            }

            public string StartDate
            {
                get => (string)this["StartDate"];
                set => this["StartDate"] = value;
            }

            public string EndDate
            {
                get => (string)this["EndDate"];
                set => this["EndDate"] = value;
            }

            public short MissingReadsCount
            {
                get => (short)this["MissingReadsCount"];
                set => this["MissingReadsCount"] = value;
            }

            public string MissingReads
            {
                get => (string)this["MissingReads"];
                set => this["MissingReads"] = value;
            }
        }
    }
}

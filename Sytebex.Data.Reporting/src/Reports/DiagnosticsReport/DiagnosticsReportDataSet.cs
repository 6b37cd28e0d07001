/*
 * Holds the data of the diagnostics report as a typed ADO.NET DataSet with four tables:
 * report-level texts in Properties, the meters in Meter, and Bill and Problems rows that point
 * back to a meter through their Meter_Id column. Each nested table class declares its columns in
 * its constructor and offers NewXRow and AddXRow helpers. A typed row class pairs with each table
 * and reads and writes cells by column name. The DataSet constructor adds the tables and then
 * links Meter.Id to the two Meter_Id columns, so a MeterRow can list its bills and problems and
 * each child row can reach its meter.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.DiagnosticsReport
{
    /// <summary>
    /// Data of the diagnostics report: the meters, their bills in the date range with the numbers of the
    /// problems found on each, and the text of each problem found per meter.
    /// </summary>
    public class DiagnosticsReportDataSet : DataSet
    {
        /// <summary>
        /// Tables are added before the relations because the relation lines reach the columns
        /// through the Meter, Bill and Problems properties. Those properties look the tables up by
        /// name, so a missing table gives null and the relation line throws a
        /// NullReferenceException.
        /// </summary>
        public DiagnosticsReportDataSet()
        {
            DataSetName = "DiagnosticsReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new MeterDataTable());
            Tables.Add(new BillDataTable());
            Tables.Add(new ProblemsDataTable());
            // The last argument false creates no unique or foreign key constraint. A Bill or
            // Problems row may therefore hold a Meter_Id that matches no meter, or one shared by
            // several meters, without any error. The linked columns must keep the same type (long
            // here), or the DataRelation constructor throws.
            Relations.Add(new DataRelation("Meter_Bill", Meter.Columns["Id"], Bill.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Problems", Meter.Columns["Id"], Problems.Columns["Meter_Id"], false));
        }

        /// <summary>
        /// Each accessor finds its table by the name passed to the table's base constructor, so
        /// renaming a table in one place only makes that accessor return null.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        public BillDataTable Bill => (BillDataTable)Tables["Bill"];
        public ProblemsDataTable Problems => (ProblemsDataTable)Tables["Problems"];

        /// <summary>
        /// Report-level texts of the diagnostics report, all stored as strings.
        /// </summary>
        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Meters", typeof(string));
                AddColumn("DateRange", typeof(string));
            }

            /// <summary>
            /// The new row has this table's columns but stays outside Rows until it is passed to
            /// AddPropertiesRow.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// The values are listed in the same order as the constructor adds the columns. A
            /// column added or moved there must be added or moved here too.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Meters, string DateRange)
            {
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Meters, DateRange);
            }

            /// <summary>
            /// Builds rows as PropertiesRow; the casts in NewPropertiesRow and in the DataSet's
            /// typed accessors depend on rows of this table having that class.
            /// </summary>
            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        /// <summary>
        /// The constructor is internal, so code outside the assembly gets these rows only through
        /// the table's NewPropertiesRow or AddPropertiesRow.
        /// </summary>
        public class PropertiesRow : DataRow
        {
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The getter casts the cell straight to string, so a cell still holding DBNull throws
            /// InvalidCastException instead of returning null.
            /// </summary>
            public string ProjectName
            {
                get => (string)this["ProjectName"];
                set => this["ProjectName"] = value;
            }

            public string ReportTitle
            {
                get => (string)this["ReportTitle"];
                set => this["ReportTitle"] = value;
            }

            public string ReportSubTitle
            {
                get => (string)this["ReportSubTitle"];
                set => this["ReportSubTitle"] = value;
            }

            public string Meters
            {
                get => (string)this["Meters"];
                set => this["Meters"] = value;
            }

            public string DateRange
            {
                get => (string)this["DateRange"];
                set => this["DateRange"] = value;
            }
        }

        /// <summary>
        /// One row per meter; Id is the key that Bill and Problems rows copy into their Meter_Id to
        /// belong to that meter.
        /// </summary>
        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            public MeterDataTable() : base("Meter")
            {
                // Must stay long to match Bill.Meter_Id and Problems.Meter_Id, which the relations
                // in the DataSet constructor join to this column.
                AddColumn("Id", typeof(long));
                AddColumn("MeterName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("AccountNumber", typeof(string));
                AddColumn("ShortName", typeof(string));
                AddColumn("ConsumptionUnit", typeof(string));
                AddColumn("DemandUnit", typeof(string));
                AddColumn("CostUnit", typeof(string));
                AddColumn("PriceUnit", typeof(string));
                AddColumn("ConsumptionPerDayUnit", typeof(string));
            }

            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            /// <summary>
            /// The twelve values follow the column order of the constructor, with the meter's Id
            /// first.
            /// </summary>
            public MeterRow AddMeterRow(long Id, string MeterName, string UtilityName, string SiteName, string AreaName, string AccountNumber, string ShortName, string ConsumptionUnit, string DemandUnit, string CostUnit, string PriceUnit, string ConsumptionPerDayUnit)
            {
                return AddRowWithValues(Id, MeterName, UtilityName, SiteName, AreaName, AccountNumber, ShortName, ConsumptionUnit, DemandUnit, CostUnit, PriceUnit, ConsumptionPerDayUnit);
            }

            protected override MeterRow CreateRow(DataRowBuilder builder) => new MeterRow(builder);
        }

        public class MeterRow : DataRow
        {
            internal MeterRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                get => (long)this["Id"];
                set => this["Id"] = value;
            }

            public string MeterName
            {
                get => (string)this["MeterName"];
                set => this["MeterName"] = value;
            }

            public string UtilityName
            {
                get => (string)this["UtilityName"];
                set => this["UtilityName"] = value;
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

            public string AccountNumber
            {
                get => (string)this["AccountNumber"];
                set => this["AccountNumber"] = value;
            }

            public string ShortName
            {
                get => (string)this["ShortName"];
                set => this["ShortName"] = value;
            }

            public string ConsumptionUnit
            {
                get => (string)this["ConsumptionUnit"];
                set => this["ConsumptionUnit"] = value;
            }

            public string DemandUnit
            {
                get => (string)this["DemandUnit"];
                set => this["DemandUnit"] = value;
            }

            public string CostUnit
            {
                get => (string)this["CostUnit"];
                set => this["CostUnit"] = value;
            }

            public string PriceUnit
            {
                get => (string)this["PriceUnit"];
                set => this["PriceUnit"] = value;
            }

            public string ConsumptionPerDayUnit
            {
                get => (string)this["ConsumptionPerDayUnit"];
                set => this["ConsumptionPerDayUnit"] = value;
            }

            /// <summary>
            /// Returns the bills whose Meter_Id equals this meter's Id, found through the
            /// Meter_Bill relation at call time. The result is an empty array when the meter has no
            /// bills.
            /// </summary>
            public BillRow[] GetBillRows() => (BillRow[])GetChildRows(Table.DataSet.Relations["Meter_Bill"]);

            /// <summary>
            /// Works like GetBillRows over the Meter_Problems relation, so the result holds only
            /// problems whose Meter_Id matches this meter's Id.
            /// </summary>
            public ProblemsRow[] GetProblemsRows() => (ProblemsRow[])GetChildRows(Table.DataSet.Relations["Meter_Problems"]);
        }

        /// <summary>
        /// One row per bill of a meter. The measured values are doubles whose cells may be left as
        /// DBNull, checked through the IsXNull helpers of BillRow.
        /// </summary>
        public class BillDataTable : ReportDataTable<BillRow>
        {
            public BillDataTable() : base("Bill")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Meter_Id", typeof(long));
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                AddColumn("NumberOfDays", typeof(int));
                AddColumn("Consumption", typeof(double));
                AddColumn("Demand", typeof(double));
                AddColumn("Cost", typeof(double));
                AddColumn("Price", typeof(double));
                AddColumn("ConsumptionPerDay", typeof(double));
                AddColumn("LF", typeof(double));
                AddColumn("HDD", typeof(double));
                AddColumn("Year", typeof(short));
                AddColumn("Month", typeof(short));
                AddColumn("CDD", typeof(double));
                AddColumn("Problems", typeof(string));
            }

            public BillRow NewBillRow() => (BillRow)NewRow();

            public void AddBillRow(BillRow row) => Rows.Add(row);

            public BillRow AddBillRow(long Id, MeterRow parentMeterRowByMeter_Id, DateTime StartDate, DateTime EndDate, int NumberOfDays, double Consumption, double Demand, double Cost, double Price, double ConsumptionPerDay, double LF, double HDD, short Year, short Month, double CDD, string Problems)
            {
                // Only the meter's Id is stored, read from the given MeterRow. A null meter passes
                // null for Meter_Id, so the bill is then linked to no meter.
                return AddRowWithValues(Id, parentMeterRowByMeter_Id?["Id"], StartDate, EndDate, NumberOfDays, Consumption, Demand, Cost, Price, ConsumptionPerDay, LF, HDD, Year, Month, CDD, Problems);
            }

            protected override BillRow CreateRow(DataRowBuilder builder) => new BillRow(builder);
        }

        public class BillRow : DataRow
        {
            internal BillRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                get => (long)this["Id"];
                set => this["Id"] = value;
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public DateTime StartDate
            {
                get => (DateTime)this["StartDate"];
                set => this["StartDate"] = value;
            }

            public DateTime EndDate
            {
                get => (DateTime)this["EndDate"];
                set => this["EndDate"] = value;
            }

            public int NumberOfDays
            {
                get => (int)this["NumberOfDays"];
                set => this["NumberOfDays"] = value;
            }

            /// <summary>
            /// The getter casts the cell to double, so an empty cell throws InvalidCastException;
            /// call IsConsumptionNull first when the value may be missing.
            /// </summary>
            public double Consumption
            {
                get => (double)this["Consumption"];
                set => this["Consumption"] = value;
            }

            /// <summary>
            /// True when the Consumption cell holds DBNull or was never set.
            /// </summary>
            public bool IsConsumptionNull() => IsNull("Consumption");

            /// <summary>
            /// Marks Consumption as missing by storing DBNull; the Consumption getter then throws
            /// until a number is set again.
            /// </summary>
            public void SetConsumptionNull() => this["Consumption"] = DBNull.Value;

            public double Demand
            {
                get => (double)this["Demand"];
                set => this["Demand"] = value;
            }

            public bool IsDemandNull() => IsNull("Demand");

            public void SetDemandNull() => this["Demand"] = DBNull.Value;

            public double Cost
            {
                get => (double)this["Cost"];
                set => this["Cost"] = value;
            }

            public bool IsCostNull() => IsNull("Cost");

            public void SetCostNull() => this["Cost"] = DBNull.Value;

            public double Price
            {
                get => (double)this["Price"];
                set => this["Price"] = value;
            }

            public bool IsPriceNull() => IsNull("Price");

            public void SetPriceNull() => this["Price"] = DBNull.Value;

            public double ConsumptionPerDay
            {
                get => (double)this["ConsumptionPerDay"];
                set => this["ConsumptionPerDay"] = value;
            }

            public bool IsConsumptionPerDayNull() => IsNull("ConsumptionPerDay");

            public void SetConsumptionPerDayNull() => this["ConsumptionPerDay"] = DBNull.Value;

            public double LF
            {
                get => (double)this["LF"];
                set => this["LF"] = value;
            }

            public bool IsLFNull() => IsNull("LF");

            public void SetLFNull() => this["LF"] = DBNull.Value;

            public double HDD
            {
                get => (double)this["HDD"];
                set => this["HDD"] = value;
            }

            public bool IsHDDNull() => IsNull("HDD");

            public void SetHDDNull() => this["HDD"] = DBNull.Value;

            /// <summary>
            /// Year and Month are stored as short, so a setter or AddBillRow caller holding an int
            /// must cast it down first.
            /// </summary>
            public short Year
            {
                get => (short)this["Year"];
                set => this["Year"] = value;
            }

            public short Month
            {
                get => (short)this["Month"];
                set => this["Month"] = value;
            }

            public double CDD
            {
                get => (double)this["CDD"];
                set => this["CDD"] = value;
            }

            public bool IsCDDNull() => IsNull("CDD");

            public void SetCDDNull() => this["CDD"] = DBNull.Value;

            public string Problems
            {
                get => (string)this["Problems"];
                set => this["Problems"] = value;
            }

            /// <summary>
            /// The getter returns null when no meter has this bill's Meter_Id. The setter copies
            /// the given meter's Id into Meter_Id, and that meter must belong to the same DataSet.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Bill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Bill"]);
            }
        }

        /// <summary>
        /// Lists the problems found per meter, one text per row, linked to its meter through
        /// Meter_Id.
        /// </summary>
        public class ProblemsDataTable : ReportDataTable<ProblemsRow>
        {
            public ProblemsDataTable() : base("Problems")
            {
                // This Id is an int, unlike the long Id of meters and bills, and no relation uses
                // it.
                AddColumn("Id", typeof(int));
                AddColumn("Problem", typeof(string));
                AddColumn("Meter_Id", typeof(long));
            }

            public ProblemsRow NewProblemsRow() => (ProblemsRow)NewRow();

            public void AddProblemsRow(ProblemsRow row) => Rows.Add(row);

            public ProblemsRow AddProblemsRow(int Id, string Problem, MeterRow parentMeterRowByMeter_Id)
            {
                // A null meter passes null for Meter_Id, so the problem is then listed under no
                // meter.
                return AddRowWithValues(Id, Problem, parentMeterRowByMeter_Id?["Id"]);
            }

            protected override ProblemsRow CreateRow(DataRowBuilder builder) => new ProblemsRow(builder);
        }

        public class ProblemsRow : DataRow
        {
            internal ProblemsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Id
            {
                get => (int)this["Id"];
                set => this["Id"] = value;
            }

            public string Problem
            {
                get => (string)this["Problem"];
                set => this["Problem"] = value;
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            /// <summary>
            /// Resolves through Meter_Problems in the same way as BillRow.MeterRow, returning null
            /// when no meter matches Meter_Id.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Problems"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Problems"]);
            }
        }
    }
}

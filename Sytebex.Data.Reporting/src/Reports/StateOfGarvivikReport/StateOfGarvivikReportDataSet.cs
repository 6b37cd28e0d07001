/*
 * Holds the data for one state of savings report as four linked DataTables: utilities, the meters
 * under each utility, the monthly detail rows of each meter, and the cost avoidance rows of each
 * meter. The constructor adds the tables and then three DataRelations that join rows by matching
 * key values. A caller therefore fills Utility first, then Meters with a parent utility row, then
 * Details and CostAvoidnce with a parent meter row. Each table is a ReportDataTable of its own row
 * class, and every row property reads and writes its cell by column name, casting it to the
 * column's type.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.StateOfGarvivikReport
{
    /// <summary>
    /// Data of the state of savings report: the utilities and their meters, the rows of monthly values
    /// of each meter for the baseline and report years, and the cost avoidance of each meter per month
    /// and TOU type.
    /// </summary>
    public class StateOfGarvivikReportDataSet : DataSet
    {
        public StateOfGarvivikReportDataSet()
        {
            DataSetName = "StateOfGarvivikReportDataSet";
            // The tables go in before the relations because the relations reach their columns
            // through the typed accessors below. Those accessors find each table by name in
            // Tables, so building a relation before its tables exist would dereference a null
            // table.
            Tables.Add(new UtilityDataTable());
            Tables.Add(new MetersDataTable());
            Tables.Add(new DetailsDataTable());
            Tables.Add(new CostAvoidnceDataTable());
            // A relation's parent and child columns must share a data type, or the DataRelation
            // constructor throws. Utility.Id and Meters.Utility_Id are both long, while Meters.Id
            // and both Meters_Id columns are int. The false argument creates no unique or foreign
            // key constraint. A child whose key matches no parent is therefore accepted and is
            // simply never returned as anyone's child.
            Relations.Add(new DataRelation("Utility_Meters", Utility.Columns["Id"], Meters.Columns["Utility_Id"], false));
            Relations.Add(new DataRelation("Meters_Details", Meters.Columns["Id"], Details.Columns["Meters_Id"], false));
            // Details and CostAvoidnce both hang off Meters.Id, so one meter can own rows in both
            // tables. The two child tables are not related to each other.
            Relations.Add(new DataRelation("Meters_CostAvoidnce", Meters.Columns["Id"], CostAvoidnce.Columns["Meters_Id"], false));
        }

        /// <summary>
        /// Each accessor looks its table up by the name passed to that table's base constructor. If
        /// the two strings differ, Tables returns null and so does the accessor, rather than
        /// throwing.
        /// </summary>
        public UtilityDataTable Utility => (UtilityDataTable)Tables["Utility"];
        public MetersDataTable Meters => (MetersDataTable)Tables["Meters"];
        public DetailsDataTable Details => (DetailsDataTable)Tables["Details"];
        public CostAvoidnceDataTable CostAvoidnce => (CostAvoidnceDataTable)Tables["CostAvoidnce"];

        /// <summary>
        /// Id is the primary key of this table. Adding a second row with an Id already present
        /// raises a ConstraintException, and FindById can look rows up by that key.
        /// </summary>
        public class UtilityDataTable : ReportDataTable<UtilityRow>
        {
            public UtilityDataTable() : base("Utility")
            {
                AddColumn("Id", typeof(long));
                AddColumn("UtilityName", typeof(string));
                // Rows.Find in FindById depends on this primary key. Without it, Find throws
                // MissingPrimaryKeyException.
                PrimaryKey = new[] { Columns["Id"] };
            }

            /// <summary>
            /// Creates a detached row that joins the table only when passed to
            /// AddUtilityRow(UtilityRow). Its cells can be set in between.
            /// </summary>
            public UtilityRow NewUtilityRow() => (UtilityRow)NewRow();

            public void AddUtilityRow(UtilityRow row) => Rows.Add(row);

            /// <summary>
            /// Values reach AddRowWithValues in the same order the columns were added, Id then
            /// UtilityName. Any change to the column list must be mirrored here.
            /// </summary>
            public UtilityRow AddUtilityRow(long Id, string UtilityName)
            {
                return AddRowWithValues(Id, UtilityName);
            }

            /// <summary>
            /// Returns null when no row has the given Id.
            /// </summary>
            public UtilityRow FindById(long Id) => (UtilityRow)Rows.Find(new object[] { Id });

            /// <summary>
            /// Supplies UtilityRow instances for this table. The casts to UtilityRow in
            /// NewUtilityRow and FindById rely on rows being of this type.
            /// </summary>
            protected override UtilityRow CreateRow(DataRowBuilder builder) => new UtilityRow(builder);
        }

        /// <summary>
        /// Typed view over one Utility row. Each property casts the stored cell, so reading a cell
        /// that holds DBNull throws InvalidCastException.
        /// </summary>
        public class UtilityRow : DataRow
        {
            internal UtilityRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                get => (long)this["Id"];
                set => this["Id"] = value;
            }

            public string UtilityName
            {
                get => (string)this["UtilityName"];
                set => this["UtilityName"] = value;
            }

            /// <summary>
            /// Returns the meters whose Utility_Id equals this row's Id through Utility_Meters, or
            /// an empty array when none match. The row's table must sit inside this DataSet,
            /// because the relation is fetched through Table.DataSet.
            /// </summary>
            public MetersRow[] GetMetersRows() => (MetersRow[])GetChildRows(Table.DataSet.Relations["Utility_Meters"]);
        }

        /// <summary>
        /// Has no primary key. Id comes from an auto-increment column, and Utility_Id ties each
        /// meter to a utility only by value.
        /// </summary>
        public class MetersDataTable : ReportDataTable<MetersRow>
        {
            public MetersDataTable() : base("Meters")
            {
                // AutoIncrement keeps the DataColumn defaults of seed 0 and step 1, so the first
                // three meters added get Id 0, 1 and 2. Detail and cost avoidance rows copy this
                // Id from the meter when they are added.
                AddColumn("Id", typeof(int)).AutoIncrement = true;
                AddColumn("Utility_Id", typeof(long));
                AddColumn("MeterName", typeof(string));
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("ProjectName", typeof(string));
                // UtilityName is stored on each meter as well as on its parent utility. Nothing
                // here keeps the two copies equal.
                AddColumn("UtilityName", typeof(string));
                AddColumn("BaseReadRange", typeof(string));
                AddColumn("YearName", typeof(string));
                AddColumn("StartingMonth", typeof(int));
                AddColumn("YearNoActual", typeof(string));
            }

            public MetersRow NewMetersRow() => (MetersRow)NewRow();

            public void AddMetersRow(MetersRow row) => Rows.Add(row);

            public MetersRow AddMetersRow(UtilityRow parentUtilityRowByUtility_Id, string MeterName, string SiteName, string AreaName, string ProjectName, string UtilityName, string BaseReadRange, string YearName, int StartingMonth, string YearNoActual)
            {
                // Null is passed for Id so the auto-increment column supplies it, and Utility_Id
                // is read from the parent row. A null parent passes null for Utility_Id, so the
                // meter matches no utility and reading its Utility_Id property fails the long
                // cast.
                return AddRowWithValues(null, parentUtilityRowByUtility_Id?["Id"], MeterName, SiteName, AreaName, ProjectName, UtilityName, BaseReadRange, YearName, StartingMonth, YearNoActual);
            }

            /// <summary>
            /// Supplies MetersRow instances, which the casts in NewMetersRow and the relation
            /// helpers depend on.
            /// </summary>
            protected override MetersRow CreateRow(DataRowBuilder builder) => new MetersRow(builder);
        }

        public class MetersRow : DataRow
        {
            internal MetersRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Id
            {
                get => (int)this["Id"];
                set => this["Id"] = value;
            }

            public long Utility_Id
            {
                get => (long)this["Utility_Id"];
                set => this["Utility_Id"] = value;
            }

            public string MeterName
            {
                get => (string)this["MeterName"];
                set => this["MeterName"] = value;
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

            public string ProjectName
            {
                get => (string)this["ProjectName"];
                set => this["ProjectName"] = value;
            }

            public string UtilityName
            {
                get => (string)this["UtilityName"];
                set => this["UtilityName"] = value;
            }

            public string BaseReadRange
            {
                get => (string)this["BaseReadRange"];
                set => this["BaseReadRange"] = value;
            }

            public string YearName
            {
                get => (string)this["YearName"];
                set => this["YearName"] = value;
            }

            public int StartingMonth
            {
                get => (int)this["StartingMonth"];
                set => this["StartingMonth"] = value;
            }

            public string YearNoActual
            {
                get => (string)this["YearNoActual"];
                set => this["YearNoActual"] = value;
            }

            /// <summary>
            /// The getter returns null when no utility has this row's Utility_Id. The setter copies
            /// the given utility's Id into Utility_Id, and passing null clears that cell.
            /// </summary>
            public UtilityRow UtilityRow
            {
                get => (UtilityRow)GetParentRow(Table.DataSet.Relations["Utility_Meters"]);
                set => SetParentRow(value, Table.DataSet.Relations["Utility_Meters"]);
            }

            /// <summary>
            /// Both child lookups match on this row's Id. Because the relations carry no
            /// constraints, changing Id after children exist leaves those children pointing at the
            /// old value instead of cascading.
            /// </summary>
            public DetailsRow[] GetDetailsRows() => (DetailsRow[])GetChildRows(Table.DataSet.Relations["Meters_Details"]);

            public CostAvoidnceRow[] GetCostAvoidnceRows() => (CostAvoidnceRow[])GetChildRows(Table.DataSet.Relations["Meters_CostAvoidnce"]);
        }

        /// <summary>
        /// Has no primary key, so identical detail rows are all kept. Meters_Id is the only link
        /// back to a meter.
        /// </summary>
        public class DetailsDataTable : ReportDataTable<DetailsRow>
        {
            public DetailsDataTable() : base("Details")
            {
                AddColumn("Meters_Id", typeof(int));
                AddColumn("GroupName", typeof(string));
                AddColumn("YearName", typeof(string));
                AddColumn("ItemName", typeof(string));
                AddColumn("FormatString", typeof(string));
                // Month1 to Month12 are numbered slots, and Total is a separate stored column.
                // Nothing in this table derives Total from the month cells.
                AddColumn("Month1", typeof(double));
                AddColumn("Month2", typeof(double));
                AddColumn("Month3", typeof(double));
                AddColumn("Month4", typeof(double));
                AddColumn("Month5", typeof(double));
                AddColumn("Month6", typeof(double));
                AddColumn("Month7", typeof(double));
                AddColumn("Month8", typeof(double));
                AddColumn("Month9", typeof(double));
                AddColumn("Month10", typeof(double));
                AddColumn("Month11", typeof(double));
                AddColumn("Month12", typeof(double));
                AddColumn("Total", typeof(double));
            }

            public DetailsRow NewDetailsRow() => (DetailsRow)NewRow();

            public void AddDetailsRow(DetailsRow row) => Rows.Add(row);

            public DetailsRow AddDetailsRow(MetersRow parentMetersRowByMeters_Id, string GroupName, string YearName, string ItemName, string FormatString, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, double Total)
            {
                // Reads the meter's Id at call time and passes every value in column order,
                // Meters_Id first and Total last. This argument list and the AddColumn calls must
                // change together.
                return AddRowWithValues(parentMetersRowByMeters_Id?["Id"], GroupName, YearName, ItemName, FormatString, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, Total);
            }

            /// <summary>
            /// Supplies DetailsRow instances for this table's casts.
            /// </summary>
            protected override DetailsRow CreateRow(DataRowBuilder builder) => new DetailsRow(builder);
        }

        /// <summary>
        /// Month getters cast straight to double and throw InvalidCastException on DBNull. Call
        /// IsMonthNNull before reading a slot that may be empty. An empty slot can only be produced
        /// through SetMonthNNull, since the Add method takes plain doubles.
        /// </summary>
        public class DetailsRow : DataRow
        {
            internal DetailsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meters_Id
            {
                get => (int)this["Meters_Id"];
                set => this["Meters_Id"] = value;
            }

            public string GroupName
            {
                get => (string)this["GroupName"];
                set => this["GroupName"] = value;
            }

            public string YearName
            {
                get => (string)this["YearName"];
                set => this["YearName"] = value;
            }

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            public string FormatString
            {
                get => (string)this["FormatString"];
                set => this["FormatString"] = value;
            }

            public double Month1
            {
                get => (double)this["Month1"];
                set => this["Month1"] = value;
            }

            /// <summary>
            /// Each null helper checks only its own cell. After SetMonth1Null alone, IsMonth1Null
            /// returns true while IsMonth2Null stays false.
            /// </summary>
            public bool IsMonth1Null() => IsNull("Month1");

            public void SetMonth1Null() => this["Month1"] = DBNull.Value;

            public double Month2
            {
                get => (double)this["Month2"];
                set => this["Month2"] = value;
            }

            public bool IsMonth2Null() => IsNull("Month2");

            public void SetMonth2Null() => this["Month2"] = DBNull.Value;

            public double Month3
            {
                get => (double)this["Month3"];
                set => this["Month3"] = value;
            }

            public bool IsMonth3Null() => IsNull("Month3");

            public void SetMonth3Null() => this["Month3"] = DBNull.Value;

            public double Month4
            {
                get => (double)this["Month4"];
                set => this["Month4"] = value;
            }

            public bool IsMonth4Null() => IsNull("Month4");

            public void SetMonth4Null() => this["Month4"] = DBNull.Value;

            public double Month5
            {
                get => (double)this["Month5"];
                set => this["Month5"] = value;
            }

            public bool IsMonth5Null() => IsNull("Month5");

            public void SetMonth5Null() => this["Month5"] = DBNull.Value;

            public double Month6
            {
                get => (double)this["Month6"];
                set => this["Month6"] = value;
            }

            public bool IsMonth6Null() => IsNull("Month6");

            public void SetMonth6Null() => this["Month6"] = DBNull.Value;

            public double Month7
            {
                get => (double)this["Month7"];
                set => this["Month7"] = value;
            }

            public bool IsMonth7Null() => IsNull("Month7");

            public void SetMonth7Null() => this["Month7"] = DBNull.Value;

            public double Month8
            {
                get => (double)this["Month8"];
                set => this["Month8"] = value;
            }

            public bool IsMonth8Null() => IsNull("Month8");

            public void SetMonth8Null() => this["Month8"] = DBNull.Value;

            public double Month9
            {
                get => (double)this["Month9"];
                set => this["Month9"] = value;
            }

            public bool IsMonth9Null() => IsNull("Month9");

            public void SetMonth9Null() => this["Month9"] = DBNull.Value;

            public double Month10
            {
                get => (double)this["Month10"];
                set => this["Month10"] = value;
            }

            public bool IsMonth10Null() => IsNull("Month10");

            public void SetMonth10Null() => this["Month10"] = DBNull.Value;

            public double Month11
            {
                get => (double)this["Month11"];
                set => this["Month11"] = value;
            }

            public bool IsMonth11Null() => IsNull("Month11");

            public void SetMonth11Null() => this["Month11"] = DBNull.Value;

            public double Month12
            {
                get => (double)this["Month12"];
                set => this["Month12"] = value;
            }

            public bool IsMonth12Null() => IsNull("Month12");

            public void SetMonth12Null() => this["Month12"] = DBNull.Value;

            /// <summary>
            /// Unlike the month slots, Total has no null helpers. Reading it when it holds DBNull
            /// throws InvalidCastException.
            /// </summary>
            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            /// <summary>
            /// Resolves the owning meter by Meters_Id through Meters_Details, or returns null when
            /// no meter has that Id. The setter overwrites Meters_Id with the given meter's Id.
            /// </summary>
            public MetersRow MetersRow
            {
                get => (MetersRow)GetParentRow(Table.DataSet.Relations["Meters_Details"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meters_Details"]);
            }
        }

        /// <summary>
        /// Has no primary key. Rows link to a meter only through Meters_Id, which is matched by
        /// value against Meters.Id.
        /// </summary>
        public class CostAvoidnceDataTable : ReportDataTable<CostAvoidnceRow>
        {
            public CostAvoidnceDataTable() : base("CostAvoidnce")
            {
                AddColumn("Meters_Id", typeof(int));
                AddColumn("TouType", typeof(string));
                AddColumn("Unit", typeof(string));
                AddColumn("PerfMonth", typeof(string));
                AddColumn("MinCostRate", typeof(double));
                // The two date columns are DateTime. AddCostAvoidnceRow takes non-nullable
                // DateTime arguments, so every row built through it carries both dates.
                AddColumn("BaseReadDate", typeof(DateTime));
                AddColumn("BaseBillDays", typeof(int));
                AddColumn("BaseUsage", typeof(double));
                AddColumn("FYReadDate", typeof(DateTime));
                AddColumn("FYBillDays", typeof(int));
                AddColumn("PrelimBaseLine", typeof(double));
                AddColumn("HDD", typeof(double));
                AddColumn("CDD", typeof(double));
                AddColumn("AdjustedBaseLine", typeof(double));
                AddColumn("TuningMult", typeof(double));
                AddColumn("ActualUsage", typeof(double));
                AddColumn("SavingsUsage", typeof(double));
                AddColumn("CostRate", typeof(double));
                AddColumn("CostSavings", typeof(double));
            }

            public CostAvoidnceRow NewCostAvoidnceRow() => (CostAvoidnceRow)NewRow();

            public void AddCostAvoidnceRow(CostAvoidnceRow row) => Rows.Add(row);

            public CostAvoidnceRow AddCostAvoidnceRow(MetersRow parentMetersRowByMeters_Id, string TouType, string Unit, string PerfMonth, double MinCostRate, DateTime BaseReadDate, int BaseBillDays, double BaseUsage, DateTime FYReadDate, int FYBillDays, double PrelimBaseLine, double HDD, double CDD, double AdjustedBaseLine, double TuningMult, double ActualUsage, double SavingsUsage, double CostRate, double CostSavings)
            {
                // Passes 19 values in column order, from Meters_Id through CostSavings. Reordering
                // the AddColumn calls without changing this list would put values into the wrong
                // cells or fail the column type conversion.
                return AddRowWithValues(parentMetersRowByMeters_Id?["Id"], TouType, Unit, PerfMonth, MinCostRate, BaseReadDate, BaseBillDays, BaseUsage, FYReadDate, FYBillDays, PrelimBaseLine, HDD, CDD, AdjustedBaseLine, TuningMult, ActualUsage, SavingsUsage, CostRate, CostSavings);
            }

            /// <summary>
            /// Supplies CostAvoidnceRow instances for this table's casts.
            /// </summary>
            protected override CostAvoidnceRow CreateRow(DataRowBuilder builder) => new CostAvoidnceRow(builder);
        }

        /// <summary>
        /// Only AdjustedBaseLine and ActualUsage have null helpers. Every other numeric and date
        /// property casts directly and throws on DBNull.
        /// </summary>
        public class CostAvoidnceRow : DataRow
        {
            internal CostAvoidnceRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meters_Id
            {
                get => (int)this["Meters_Id"];
                set => this["Meters_Id"] = value;
            }

            public string TouType
            {
                get => (string)this["TouType"];
                set => this["TouType"] = value;
            }

            public string Unit
            {
                get => (string)this["Unit"];
                set => this["Unit"] = value;
            }

            public string PerfMonth
            {
                get => (string)this["PerfMonth"];
                set => this["PerfMonth"] = value;
            }

            public double MinCostRate
            {
                get => (double)this["MinCostRate"];
                set => this["MinCostRate"] = value;
            }

            public DateTime BaseReadDate
            {
                get => (DateTime)this["BaseReadDate"];
                set => this["BaseReadDate"] = value;
            }

            public int BaseBillDays
            {
                get => (int)this["BaseBillDays"];
                set => this["BaseBillDays"] = value;
            }

            public double BaseUsage
            {
                get => (double)this["BaseUsage"];
                set => this["BaseUsage"] = value;
            }

            public DateTime FYReadDate
            {
                get => (DateTime)this["FYReadDate"];
                set => this["FYReadDate"] = value;
            }

            public int FYBillDays
            {
                get => (int)this["FYBillDays"];
                set => this["FYBillDays"] = value;
            }

            public double PrelimBaseLine
            {
                get => (double)this["PrelimBaseLine"];
                set => this["PrelimBaseLine"] = value;
            }

            public double HDD
            {
                get => (double)this["HDD"];
                set => this["HDD"] = value;
            }

            public double CDD
            {
                get => (double)this["CDD"];
                set => this["CDD"] = value;
            }

            public double AdjustedBaseLine
            {
                get => (double)this["AdjustedBaseLine"];
                set => this["AdjustedBaseLine"] = value;
            }

            /// <summary>
            /// Clearing this cell has to happen after the row is built, since AddCostAvoidnceRow
            /// takes a plain double and cannot pass DBNull.
            /// </summary>
            public bool IsAdjustedBaseLineNull() => IsNull("AdjustedBaseLine");

            public void SetAdjustedBaseLineNull() => this["AdjustedBaseLine"] = DBNull.Value;

            public double TuningMult
            {
                get => (double)this["TuningMult"];
                set => this["TuningMult"] = value;
            }

            public double ActualUsage
            {
                get => (double)this["ActualUsage"];
                set => this["ActualUsage"] = value;
            }

            /// <summary>
            /// Test this before reading ActualUsage on any row where SetActualUsageNull may have
            /// been called, because the getter's double cast fails on DBNull.
            /// </summary>
            public bool IsActualUsageNull() => IsNull("ActualUsage");

            public void SetActualUsageNull() => this["ActualUsage"] = DBNull.Value;

            public double SavingsUsage
            {
                get => (double)this["SavingsUsage"];
                set => this["SavingsUsage"] = value;
            }

            public double CostRate
            {
                get => (double)this["CostRate"];
                set => this["CostRate"] = value;
            }

            public double CostSavings
            {
                get => (double)this["CostSavings"];
                set => this["CostSavings"] = value;
            }

            /// <summary>
            /// Resolves the owning meter through Meters_CostAvoidnce, or returns null when no meter
            /// has this row's Meters_Id.
            /// </summary>
            public MetersRow MetersRow
            {
                get => (MetersRow)GetParentRow(Table.DataSet.Relations["Meters_CostAvoidnce"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meters_CostAvoidnce"]);
            }
        }
    }
}

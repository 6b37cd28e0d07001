/*
 * Defines a typed report DataSet of four tables: report-wide settings, per-year detail rows, and
 * monthly and quarterly chart points. Each table builds its columns in its constructor through
 * ReportDataTable, and the DataSet's typed accessors look tables up by the names given there. Rows
 * are created through each table's CreateRow override, so NewRow yields the typed row that the
 * New…Row methods cast to. Callers fill rows either property by property after New…Row or in one
 * call to the positional Add…Row overload. Only Details and ChartTable_Monthly declare primary
 * keys, so only they reject duplicate rows and offer Find methods.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossYearsReport
{
    /// <summary>
    /// Data of the time across years report: one Details row per item, unit and year (column 0 the
    /// year, 1 to 12 the months in project-year order, 13 the total, 14 to 17 the quarters) with the
    /// difference rows of the first two years, and the chart points by month and quarter.
    /// </summary>
    public class TimeAcrossYearsReportDataSet : DataSet
    {
        /// <summary>
        /// Each table's constructor supplies the name that the accessors below pass to Tables[...],
        /// so the two must stay identical for lookups to work.
        /// </summary>
        public TimeAcrossYearsReportDataSet()
        {
            // DataSetName is the name ADO.NET gives the root element when this DataSet is written
            // to or read from XML.
            DataSetName = "TimeAcrossYearsReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new DetailsDataTable());
            Tables.Add(new ChartTable_MonthlyDataTable());
            Tables.Add(new ChartTable_QuarterlyDataTable());
        }

        /// <summary>
        /// Tables[name] returns null for an unknown name, and casting null succeeds, so a renamed
        /// table makes these accessors return null rather than throw.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public DetailsDataTable Details => (DetailsDataTable)Tables["Details"];
        public ChartTable_MonthlyDataTable ChartTable_Monthly => (ChartTable_MonthlyDataTable)Tables["ChartTable_Monthly"];
        public ChartTable_QuarterlyDataTable ChartTable_Quarterly => (ChartTable_QuarterlyDataTable)Tables["ChartTable_Quarterly"];

        /// <summary>
        /// Holds report-wide settings. Nothing here limits the table to a single row, and no column
        /// has a key or uniqueness rule.
        /// </summary>
        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("Header", typeof(string));
                AddColumn("ShowWarning", typeof(bool));
                AddColumn("AggregationLevel", typeof(string));
                AddColumn("StartingMonth", typeof(int));
                AddColumn("SeparateById", typeof(bool));
                AddColumn("IsCostReport", typeof(bool));
                AddColumn("IsPowerFactorReport", typeof(bool));
                AddColumn("DataGroupBy", typeof(int));
                // AddColumn returns the new DataColumn, so its DefaultValue can be set here.
                // HasDiffRow is the only column with a default, and a fresh row reads false there
                // instead of DBNull.
                AddColumn("HasDiffRow", typeof(bool)).DefaultValue = false;
            }

            /// <summary>
            /// Exposes the HasDiffRow column itself, for example to inspect its DefaultValue or
            /// pass it where a DataColumn is required. No other column here has such an accessor.
            /// </summary>
            public DataColumn HasDiffRowColumn => Columns["HasDiffRow"];

            /// <summary>
            /// Creates a row with this table's schema that is not yet part of the table. The cast
            /// relies on CreateRow below producing a PropertiesRow, and AddPropertiesRow must be
            /// called for the row to join Rows.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// The values follow the column order of the constructor. HasDiffRow gets null rather
            /// than a value, so this overload never sets it explicitly, and the column's
            /// DefaultValue of false is its only configured value.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string Header, bool ShowWarning, string AggregationLevel, int StartingMonth, bool SeparateById, bool IsCostReport, bool IsPowerFactorReport, int DataGroupBy)
            {
                return AddRowWithValues(ProjectName, Header, ShowWarning, AggregationLevel, StartingMonth, SeparateById, IsCostReport, IsPowerFactorReport, DataGroupBy, null);
            }

            /// <summary>
            /// Row factory used for every row of this table, which keeps the typed casts in
            /// NewPropertiesRow and elsewhere valid.
            /// </summary>
            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        /// <summary>
        /// Each property reads and writes its cell by column name. A getter casts the stored
        /// object, so reading a cell that holds DBNull throws InvalidCastException, for example
        /// ProjectName on a row from NewPropertiesRow that was never set.
        /// </summary>
        public class PropertiesRow : DataRow
        {
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ProjectName
            {
                get => (string)this["ProjectName"];
                set => this["ProjectName"] = value;
            }

            public string Header
            {
                get => (string)this["Header"];
                set => this["Header"] = value;
            }

            public bool ShowWarning
            {
                get => (bool)this["ShowWarning"];
                set => this["ShowWarning"] = value;
            }

            public string AggregationLevel
            {
                get => (string)this["AggregationLevel"];
                set => this["AggregationLevel"] = value;
            }

            /// <summary>
            /// Stored as an int exactly as given. Nothing in this class checks its range or uses it
            /// to order the Month columns.
            /// </summary>
            public int StartingMonth
            {
                get => (int)this["StartingMonth"];
                set => this["StartingMonth"] = value;
            }

            public bool SeparateById
            {
                get => (bool)this["SeparateById"];
                set => this["SeparateById"] = value;
            }

            public bool IsCostReport
            {
                get => (bool)this["IsCostReport"];
                set => this["IsCostReport"] = value;
            }

            public bool IsPowerFactorReport
            {
                get => (bool)this["IsPowerFactorReport"];
                set => this["IsPowerFactorReport"] = value;
            }

            public int DataGroupBy
            {
                get => (int)this["DataGroupBy"];
                set => this["DataGroupBy"] = value;
            }

            /// <summary>
            /// Unlike the other properties, this one reads false on a new row because its column
            /// has a DefaultValue.
            /// </summary>
            public bool HasDiffRow
            {
                get => (bool)this["HasDiffRow"];
                set => this["HasDiffRow"] = value;
            }
        }

        /// <summary>
        /// Holds one row per year, item and unit, as enforced by the primary key below. The 12
        /// month columns, Total and the 4 quarter columns are doubles, each with null helpers on
        /// DetailsRow.
        /// </summary>
        public class DetailsDataTable : ReportDataTable<DetailsRow>
        {
            public DetailsDataTable() : base("Details")
            {
                // Year is a string, unlike the int Year of the chart tables. A key lookup must
                // therefore pass the same text the row was stored with, for example "2021" and not
                // 2021.
                AddColumn("Year", typeof(string));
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
                AddColumn("Quarter1", typeof(double));
                AddColumn("Quarter2", typeof(double));
                AddColumn("Quarter3", typeof(double));
                AddColumn("Quarter4", typeof(double));
                AddColumn("ItemId", typeof(long));
                AddColumn("UnitId", typeof(long));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("SectionName", typeof(string));
                AddColumn("UtilityUnits", typeof(string));
                AddColumn("Warning", typeof(string));
                // Setting PrimaryKey adds a unique constraint and makes Year, ItemId and UnitId
                // non-nullable. Adding a second row with the same three values, such as ("2021",
                // 5, 2) twice, throws ConstraintException.
                PrimaryKey = new[] { Columns["Year"], Columns["ItemId"], Columns["UnitId"] };
            }

            public DetailsRow NewDetailsRow() => (DetailsRow)NewRow();

            public void AddDetailsRow(DetailsRow row) => Rows.Add(row);

            /// <summary>
            /// The 24 values follow the column order of the constructor, from Year through Warning.
            /// A value in the wrong position lands in the wrong column or fails type conversion.
            /// </summary>
            public DetailsRow AddDetailsRow(string Year, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, double Total, double Quarter1, double Quarter2, double Quarter3, double Quarter4, long ItemId, long UnitId, string ReportTitle, string SectionName, string UtilityUnits, string Warning)
            {
                return AddRowWithValues(Year, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, Total, Quarter1, Quarter2, Quarter3, Quarter4, ItemId, UnitId, ReportTitle, SectionName, UtilityUnits, Warning);
            }

            /// <summary>
            /// Searches through the primary key and returns null when no row has all three values,
            /// so callers must check the result before using it.
            /// </summary>
            public DetailsRow FindByYearItemIdUnitId(string Year, long ItemId, long UnitId) => (DetailsRow)Rows.Find(new object[] { Year, ItemId, UnitId });

            /// <summary>
            /// Row factory that makes NewDetailsRow's cast to DetailsRow hold.
            /// </summary>
            protected override DetailsRow CreateRow(DataRowBuilder builder) => new DetailsRow(builder);
        }

        /// <summary>
        /// The month, Total and quarter properties each come with IsXNull and SetXNull helpers,
        /// because a getter cast on a DBNull cell throws. Check the helper before reading any value
        /// that may be empty.
        /// </summary>
        public class DetailsRow : DataRow
        {
            internal DetailsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Year
            {
                get => (string)this["Year"];
                set => this["Year"] = value;
            }

            public double Month1
            {
                get => (double)this["Month1"];
                set => this["Month1"] = value;
            }

            /// <summary>
            /// Returns true while Month1 holds DBNull, such as on a new row where it was never
            /// assigned. Read Month1 only when this returns false.
            /// </summary>
            public bool IsMonth1Null() => IsNull("Month1");

            /// <summary>
            /// Stores DBNull so the cell is empty rather than 0, which lets an empty month be told
            /// apart from a recorded zero.
            /// </summary>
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
            /// Total is stored as set. Nothing in this class computes it or the quarters from the
            /// month values, so whoever fills the row must keep them consistent.
            /// </summary>
            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            public bool IsTotalNull() => IsNull("Total");

            public void SetTotalNull() => this["Total"] = DBNull.Value;

            /// <summary>
            /// Quarter1 to Quarter4 are independent cells with the same null-check pattern as the
            /// months.
            /// </summary>
            public double Quarter1
            {
                get => (double)this["Quarter1"];
                set => this["Quarter1"] = value;
            }

            public bool IsQuarter1Null() => IsNull("Quarter1");

            public void SetQuarter1Null() => this["Quarter1"] = DBNull.Value;

            public double Quarter2
            {
                get => (double)this["Quarter2"];
                set => this["Quarter2"] = value;
            }

            public bool IsQuarter2Null() => IsNull("Quarter2");

            public void SetQuarter2Null() => this["Quarter2"] = DBNull.Value;

            public double Quarter3
            {
                get => (double)this["Quarter3"];
                set => this["Quarter3"] = value;
            }

            public bool IsQuarter3Null() => IsNull("Quarter3");

            public void SetQuarter3Null() => this["Quarter3"] = DBNull.Value;

            public double Quarter4
            {
                get => (double)this["Quarter4"];
                set => this["Quarter4"] = value;
            }

            public bool IsQuarter4Null() => IsNull("Quarter4");

            public void SetQuarter4Null() => this["Quarter4"] = DBNull.Value;

            /// <summary>
            /// ItemId, UnitId and Year form the key, so once the row is in the table these cells
            /// cannot be DBNull and their getters do not throw.
            /// </summary>
            public long ItemId
            {
                get => (long)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public long UnitId
            {
                get => (long)this["UnitId"];
                set => this["UnitId"] = value;
            }

            public string ReportTitle
            {
                get => (string)this["ReportTitle"];
                set => this["ReportTitle"] = value;
            }

            /// <summary>
            /// SectionName, ReportTitle, UtilityUnits and Warning have no null helpers, so reading
            /// one that was never set throws InvalidCastException.
            /// </summary>
            public string SectionName
            {
                get => (string)this["SectionName"];
                set => this["SectionName"] = value;
            }

            public string UtilityUnits
            {
                get => (string)this["UtilityUnits"];
                set => this["UtilityUnits"] = value;
            }

            public string Warning
            {
                get => (string)this["Warning"];
                set => this["Warning"] = value;
            }
        }

        /// <summary>
        /// Holds one chart point per item, unit, year and month. Year is an int here, not the
        /// string used by Details.
        /// </summary>
        public class ChartTable_MonthlyDataTable : ReportDataTable<ChartTable_MonthlyRow>
        {
            public ChartTable_MonthlyDataTable() : base("ChartTable_Monthly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("UnitId", typeof(long));
                AddColumn("Year", typeof(int));
                // Month is a short. Values passed to the typed add and find methods are short
                // parameters, so they already match the column type.
                AddColumn("Month", typeof(short));
                AddColumn("DataValue", typeof(double));
                AddColumn("Color", typeof(int));
                // The four-column key rejects a second point for the same item, unit, year and
                // month with ConstraintException, and makes all four columns non-nullable.
                PrimaryKey = new[] { Columns["ItemId"], Columns["UnitId"], Columns["Year"], Columns["Month"] };
            }

            public ChartTable_MonthlyRow NewChartTable_MonthlyRow() => (ChartTable_MonthlyRow)NewRow();

            public void AddChartTable_MonthlyRow(ChartTable_MonthlyRow row) => Rows.Add(row);

            /// <summary>
            /// The six values follow the column order of the constructor.
            /// </summary>
            public ChartTable_MonthlyRow AddChartTable_MonthlyRow(long ItemId, long UnitId, int Year, short Month, double DataValue, int Color)
            {
                return AddRowWithValues(ItemId, UnitId, Year, Month, DataValue, Color);
            }

            /// <summary>
            /// Returns null when no point matches all four key values.
            /// </summary>
            public ChartTable_MonthlyRow FindByItemIdUnitIdYearMonth(long ItemId, long UnitId, int Year, short Month) => (ChartTable_MonthlyRow)Rows.Find(new object[] { ItemId, UnitId, Year, Month });

            protected override ChartTable_MonthlyRow CreateRow(DataRowBuilder builder) => new ChartTable_MonthlyRow(builder);
        }

        /// <summary>
        /// The getters cast directly, so reading DataValue or Color before it is set throws
        /// InvalidCastException.
        /// </summary>
        public class ChartTable_MonthlyRow : DataRow
        {
            internal ChartTable_MonthlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ItemId
            {
                get => (long)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public long UnitId
            {
                get => (long)this["UnitId"];
                set => this["UnitId"] = value;
            }

            public int Year
            {
                get => (int)this["Year"];
                set => this["Year"] = value;
            }

            public short Month
            {
                get => (short)this["Month"];
                set => this["Month"] = value;
            }

            public double DataValue
            {
                get => (double)this["DataValue"];
                set => this["DataValue"] = value;
            }

            /// <summary>
            /// Color is stored as the int given. Nothing in this class interprets or checks it.
            /// </summary>
            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }
        }

        /// <summary>
        /// Declares the same columns as the monthly table, with Quarter instead of Month, but sets
        /// no primary key. Duplicate points for one item, unit, year and quarter are therefore
        /// accepted, and Rows.Find on this table would throw MissingPrimaryKeyException.
        /// </summary>
        public class ChartTable_QuarterlyDataTable : ReportDataTable<ChartTable_QuarterlyRow>
        {
            public ChartTable_QuarterlyDataTable() : base("ChartTable_Quarterly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("UnitId", typeof(long));
                AddColumn("Year", typeof(int));
                AddColumn("Quarter", typeof(short));
                AddColumn("DataValue", typeof(double));
                AddColumn("Color", typeof(int));
            }

            public ChartTable_QuarterlyRow NewChartTable_QuarterlyRow() => (ChartTable_QuarterlyRow)NewRow();

            public void AddChartTable_QuarterlyRow(ChartTable_QuarterlyRow row) => Rows.Add(row);

            /// <summary>
            /// The six values follow the column order of the constructor. No uniqueness is checked,
            /// because the table has no key.
            /// </summary>
            public ChartTable_QuarterlyRow AddChartTable_QuarterlyRow(long ItemId, long UnitId, int Year, short Quarter, double DataValue, int Color)
            {
                return AddRowWithValues(ItemId, UnitId, Year, Quarter, DataValue, Color);
            }

            protected override ChartTable_QuarterlyRow CreateRow(DataRowBuilder builder) => new ChartTable_QuarterlyRow(builder);
        }

        /// <summary>
        /// The getters cast directly, so reading a cell that was never set throws
        /// InvalidCastException.
        /// </summary>
        public class ChartTable_QuarterlyRow : DataRow
        {
            internal ChartTable_QuarterlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ItemId
            {
                get => (long)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public long UnitId
            {
                get => (long)this["UnitId"];
                set => this["UnitId"] = value;
            }

            public int Year
            {
                get => (int)this["Year"];
                set => this["Year"] = value;
            }

            public short Quarter
            {
                get => (short)this["Quarter"];
                set => this["Quarter"] = value;
            }

            public double DataValue
            {
                get => (double)this["DataValue"];
                set => this["DataValue"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }
        }
    }
}

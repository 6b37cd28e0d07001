/*
 * Holds the data of the guaranteed savings report as a typed ADO.NET DataSet with eight tables.
 * Parent rows get an auto-numbered Id, and the Details, Details_Yearly and three chart tables copy
 * that Id into Parent_Id, which five relations built in the constructor join back to Parent.
 * Properties carries report-level texts and settings, and EventItems stands alone with no link to
 * any other table. Every table pairs a column list set up in its constructor with a typed row
 * class whose properties read and write cells by column name. A Parent row has to be added before
 * its children, so that its Id exists to be copied.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.GuaranteedSavingsReport
{
    /// <summary>
    /// Data of the guaranteed savings report: one Parent row per item and report unit, under it the
    /// baseline, target, actual, guaranteed and actual savings and over/under rows per year by month and
    /// quarter (Details, columns 1 to 12 the months, 13 to 16 the quarters, 17 the total) and by decade
    /// (Details_Yearly, columns 2 to 11 the years), the chart points, and the events of the period.
    /// </summary>
    public class GuaranteedSavingsReportDataSet : DataSet
    {
        /// <summary>
        /// Tables are added before the relations because the relation lines read columns through
        /// the Parent, Details and chart properties. Those properties look the tables up by name
        /// and would return null for a table not yet added.
        /// </summary>
        public GuaranteedSavingsReportDataSet()
        {
            DataSetName = "GuaranteedSavingsReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new ParentDataTable());
            Tables.Add(new DetailsDataTable());
            Tables.Add(new Details_YearlyDataTable());
            Tables.Add(new ChartTable_MonthlyDataTable());
            Tables.Add(new ChartTable_QuarterlyDataTable());
            Tables.Add(new ChartTable_YearlyDataTable());
            Tables.Add(new EventItemsDataTable());
            // The five relations all start from Parent.Id and are built with false, so no
            // constraint is created. A child whose Parent_Id matches no Parent row is accepted,
            // and deleting a Parent row leaves its children in place. The relation names are the
            // same strings the row accessors use to look the relations up, so a rename has to be
            // made in both places.
            Relations.Add(new DataRelation("Parent_Details", Parent.Columns["Id"], Details.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_Details_Yearly", Parent.Columns["Id"], Details_Yearly.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_ChartTable_Monthly", Parent.Columns["Id"], ChartTable_Monthly.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_ChartTable_Quarterly", Parent.Columns["Id"], ChartTable_Quarterly.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_ChartTable_Yearly", Parent.Columns["Id"], ChartTable_Yearly.Columns["Parent_Id"], false));
        }

        /// <summary>
        /// Each accessor looks its table up by the name given to the table's base constructor and
        /// returns null if the names differ.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public ParentDataTable Parent => (ParentDataTable)Tables["Parent"];
        public DetailsDataTable Details => (DetailsDataTable)Tables["Details"];
        public Details_YearlyDataTable Details_Yearly => (Details_YearlyDataTable)Tables["Details_Yearly"];
        public ChartTable_MonthlyDataTable ChartTable_Monthly => (ChartTable_MonthlyDataTable)Tables["ChartTable_Monthly"];
        public ChartTable_QuarterlyDataTable ChartTable_Quarterly => (ChartTable_QuarterlyDataTable)Tables["ChartTable_Quarterly"];
        public ChartTable_YearlyDataTable ChartTable_Yearly => (ChartTable_YearlyDataTable)Tables["ChartTable_Yearly"];
        public EventItemsDataTable EventItems => (EventItemsDataTable)Tables["EventItems"];

        /// <summary>
        /// Report-level texts and settings of the guaranteed savings report, held as strings, an
        /// int StartingMonth and DataGroupBy, and two bool flags.
        /// </summary>
        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("Header", typeof(string));
                AddColumn("SubHeader", typeof(string));
                AddColumn("Title", typeof(string));
                AddColumn("SubTitle", typeof(string));
                AddColumn("TableHeader", typeof(string));
                AddColumn("AggregationLevel", typeof(string));
                AddColumn("StartingMonth", typeof(int));
                AddColumn("Footer1", typeof(string));
                AddColumn("Footer2", typeof(string));
                AddColumn("Footer3", typeof(string));
                AddColumn("Footer4", typeof(string));
                AddColumn("Warning", typeof(string));
                AddColumn("IsCost", typeof(bool));
                AddColumn("MultiMeter", typeof(bool));
                // DataGroupBy is stored as an int column, so a caller must give it as an int
                // before setting it here.
                AddColumn("DataGroupBy", typeof(int));
            }

            /// <summary>
            /// These return the DataColumn objects themselves, which a caller can pass to calls
            /// that take a column, such as DataRow.IsNull. Only Footer2 to Footer4 have such an
            /// accessor.
            /// </summary>
            public DataColumn Footer2Column => Columns["Footer2"];

            public DataColumn Footer3Column => Columns["Footer3"];

            public DataColumn Footer4Column => Columns["Footer4"];

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// The sixteen values are in the same order as the columns added by the constructor,
            /// ending with IsCost, MultiMeter and DataGroupBy. A column added or moved there must
            /// be moved here as well.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string Header, string SubHeader, string Title, string SubTitle, string TableHeader, string AggregationLevel, int StartingMonth, string Footer1, string Footer2, string Footer3, string Footer4, string Warning, bool IsCost, bool MultiMeter, int DataGroupBy)
            {
                return AddRowWithValues(ProjectName, Header, SubHeader, Title, SubTitle, TableHeader, AggregationLevel, StartingMonth, Footer1, Footer2, Footer3, Footer4, Warning, IsCost, MultiMeter, DataGroupBy);
            }

            /// <summary>
            /// Builds rows of this table as PropertiesRow, which the cast in NewPropertiesRow and
            /// the Properties accessor rely on.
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
                get => (string)this["ProjectName"];
                set => this["ProjectName"] = value;
            }

            public string Header
            {
                get => (string)this["Header"];
                set => this["Header"] = value;
            }

            public string SubHeader
            {
                get => (string)this["SubHeader"];
                set => this["SubHeader"] = value;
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

            public string TableHeader
            {
                get => (string)this["TableHeader"];
                set => this["TableHeader"] = value;
            }

            public string AggregationLevel
            {
                get => (string)this["AggregationLevel"];
                set => this["AggregationLevel"] = value;
            }

            /// <summary>
            /// Like the other value getters in this file without an IsXNull helper, this cast
            /// throws InvalidCastException if the cell was never set and still holds DBNull.
            /// </summary>
            public int StartingMonth
            {
                get => (int)this["StartingMonth"];
                set => this["StartingMonth"] = value;
            }

            public string Footer1
            {
                get => (string)this["Footer1"];
                set => this["Footer1"] = value;
            }

            public string Footer2
            {
                get => (string)this["Footer2"];
                set => this["Footer2"] = value;
            }

            public string Footer3
            {
                get => (string)this["Footer3"];
                set => this["Footer3"] = value;
            }

            public string Footer4
            {
                get => (string)this["Footer4"];
                set => this["Footer4"] = value;
            }

            public string Warning
            {
                get => (string)this["Warning"];
                set => this["Warning"] = value;
            }

            public bool IsCost
            {
                get => (bool)this["IsCost"];
                set => this["IsCost"] = value;
            }

            public bool MultiMeter
            {
                get => (bool)this["MultiMeter"];
                set => this["MultiMeter"] = value;
            }

            public int DataGroupBy
            {
                get => (int)this["DataGroupBy"];
                set => this["DataGroupBy"] = value;
            }
        }

        /// <summary>
        /// One row per item and report unit. Its Id is the key that every detail and chart row
        /// copies into Parent_Id.
        /// </summary>
        public class ParentDataTable : ReportDataTable<ParentRow>
        {
            public ParentDataTable() : base("Parent")
            {
                // AddColumn returns the new column, so auto-numbering is switched on here. With
                // the default seed 0 and step 1, the first Parent row added gets Id 0, the next Id
                // 1, and so on.
                AddColumn("Id", typeof(int)).AutoIncrement = true;
                AddColumn("EntityId", typeof(long));
                AddColumn("Name", typeof(string));
                AddColumn("ShortName", typeof(string));
                AddColumn("ReportUnitId", typeof(long));
                AddColumn("UnitName", typeof(string));
                AddColumn("PerformanceTitle", typeof(string));
            }

            public ParentRow NewParentRow() => (ParentRow)NewRow();

            public void AddParentRow(ParentRow row) => Rows.Add(row);

            public ParentRow AddParentRow(long EntityId, string Name, string ShortName, long ReportUnitId, string UnitName, string PerformanceTitle)
            {
                // Null is passed for Id so that the auto-numbered column assigns it. The other six
                // values follow the column order of the constructor, and the returned row carries
                // the assigned Id for use as the parent of detail and chart rows.
                return AddRowWithValues(null, EntityId, Name, ShortName, ReportUnitId, UnitName, PerformanceTitle);
            }

            protected override ParentRow CreateRow(DataRowBuilder builder) => new ParentRow(builder);
        }

        public class ParentRow : DataRow
        {
            internal ParentRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The value is assigned when the row is added to the table. Setting it by hand can
            /// give two rows the same Id, since the relations create no unique constraint to reject
            /// that.
            /// </summary>
            public int Id
            {
                get => (int)this["Id"];
                set => this["Id"] = value;
            }

            public long EntityId
            {
                get => (long)this["EntityId"];
                set => this["EntityId"] = value;
            }

            public string Name
            {
                get => (string)this["Name"];
                set => this["Name"] = value;
            }

            public string ShortName
            {
                get => (string)this["ShortName"];
                set => this["ShortName"] = value;
            }

            public long ReportUnitId
            {
                get => (long)this["ReportUnitId"];
                set => this["ReportUnitId"] = value;
            }

            public string UnitName
            {
                get => (string)this["UnitName"];
                set => this["UnitName"] = value;
            }

            public string PerformanceTitle
            {
                get => (string)this["PerformanceTitle"];
                set => this["PerformanceTitle"] = value;
            }

            /// <summary>
            /// Returns the Details rows whose Parent_Id equals this row's Id, looked up through
            /// Parent_Details at call time, or an empty array when there are none.
            /// </summary>
            public DetailsRow[] GetDetailsRows() => (DetailsRow[])GetChildRows(Table.DataSet.Relations["Parent_Details"]);

            public Details_YearlyRow[] GetDetails_YearlyRows() => (Details_YearlyRow[])GetChildRows(Table.DataSet.Relations["Parent_Details_Yearly"]);

            public ChartTable_MonthlyRow[] GetChartTable_MonthlyRows() => (ChartTable_MonthlyRow[])GetChildRows(Table.DataSet.Relations["Parent_ChartTable_Monthly"]);

            public ChartTable_QuarterlyRow[] GetChartTable_QuarterlyRows() => (ChartTable_QuarterlyRow[])GetChildRows(Table.DataSet.Relations["Parent_ChartTable_Quarterly"]);

            /// <summary>
            /// Each of these chart accessors works like GetDetailsRows, through its own relation
            /// named after the chart table.
            /// </summary>
            public ChartTable_YearlyRow[] GetChartTable_YearlyRows() => (ChartTable_YearlyRow[])GetChildRows(Table.DataSet.Relations["Parent_ChartTable_Yearly"]);
        }

        /// <summary>
        /// Per-year rows of one item under a Parent row. The month, quarter and Total doubles have
        /// no IsXNull helpers, so each must be set before it is read.
        /// </summary>
        public class DetailsDataTable : ReportDataTable<DetailsRow>
        {
            public DetailsDataTable() : base("Details")
            {
                AddColumn("ItemId", typeof(int));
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
                AddColumn("Quarter1", typeof(double));
                AddColumn("Quarter2", typeof(double));
                AddColumn("Quarter3", typeof(double));
                AddColumn("Quarter4", typeof(double));
                AddColumn("Total", typeof(double));
                AddColumn("ItemName", typeof(string));
                AddColumn("Year", typeof(int));
                // Kept as int to match Parent.Id; the DataRelation constructor throws when linked
                // columns differ in type.
                AddColumn("Parent_Id", typeof(int));
            }

            public DetailsRow NewDetailsRow() => (DetailsRow)NewRow();

            public void AddDetailsRow(DetailsRow row) => Rows.Add(row);

            public DetailsRow AddDetailsRow(int ItemId, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, double Quarter1, double Quarter2, double Quarter3, double Quarter4, double Total, string ItemName, int Year, ParentRow parentParentRowByParent_Id)
            {
                // The parent's auto-numbered Id is copied into Parent_Id, so the parent must
                // already be added. A null parent passes null, and the row then has no parent.
                return AddRowWithValues(ItemId, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, Quarter1, Quarter2, Quarter3, Quarter4, Total, ItemName, Year, parentParentRowByParent_Id?["Id"]);
            }

            protected override DetailsRow CreateRow(DataRowBuilder builder) => new DetailsRow(builder);
        }

        public class DetailsRow : DataRow
        {
            internal DetailsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ItemId
            {
                get => (int)this["ItemId"];
                set => this["ItemId"] = value;
            }

            /// <summary>
            /// The getter casts the cell to double and throws InvalidCastException when the cell
            /// holds DBNull.
            /// </summary>
            public double Month1
            {
                get => (double)this["Month1"];
                set => this["Month1"] = value;
            }

            public double Month2
            {
                get => (double)this["Month2"];
                set => this["Month2"] = value;
            }

            public double Month3
            {
                get => (double)this["Month3"];
                set => this["Month3"] = value;
            }

            public double Month4
            {
                get => (double)this["Month4"];
                set => this["Month4"] = value;
            }

            public double Month5
            {
                get => (double)this["Month5"];
                set => this["Month5"] = value;
            }

            public double Month6
            {
                get => (double)this["Month6"];
                set => this["Month6"] = value;
            }

            public double Month7
            {
                get => (double)this["Month7"];
                set => this["Month7"] = value;
            }

            public double Month8
            {
                get => (double)this["Month8"];
                set => this["Month8"] = value;
            }

            public double Month9
            {
                get => (double)this["Month9"];
                set => this["Month9"] = value;
            }

            public double Month10
            {
                get => (double)this["Month10"];
                set => this["Month10"] = value;
            }

            public double Month11
            {
                get => (double)this["Month11"];
                set => this["Month11"] = value;
            }

            public double Month12
            {
                get => (double)this["Month12"];
                set => this["Month12"] = value;
            }

            public double Quarter1
            {
                get => (double)this["Quarter1"];
                set => this["Quarter1"] = value;
            }

            public double Quarter2
            {
                get => (double)this["Quarter2"];
                set => this["Quarter2"] = value;
            }

            public double Quarter3
            {
                get => (double)this["Quarter3"];
                set => this["Quarter3"] = value;
            }

            public double Quarter4
            {
                get => (double)this["Quarter4"];
                set => this["Quarter4"] = value;
            }

            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            public int Year
            {
                get => (int)this["Year"];
                set => this["Year"] = value;
            }

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            /// <summary>
            /// The getter returns the Parent row whose Id equals Parent_Id, or null if none does.
            /// The setter writes the given parent's Id into Parent_Id, and that parent must belong
            /// to the same DataSet.
            /// </summary>
            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_Details"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_Details"]);
            }
        }

        /// <summary>
        /// Yearly rows of one item under a Parent row, with up to ten year values, a Total, the
        /// first and last year, and an int RowType. Each year value has its own null helpers, so
        /// any of them may be left as DBNull.
        /// </summary>
        public class Details_YearlyDataTable : ReportDataTable<Details_YearlyRow>
        {
            public Details_YearlyDataTable() : base("Details_Yearly")
            {
                AddColumn("StartYear", typeof(int));
                AddColumn("EndYear", typeof(int));
                AddColumn("Year1", typeof(double));
                AddColumn("Year2", typeof(double));
                AddColumn("Year3", typeof(double));
                AddColumn("Year4", typeof(double));
                AddColumn("Year5", typeof(double));
                AddColumn("Year6", typeof(double));
                AddColumn("Year7", typeof(double));
                AddColumn("Year8", typeof(double));
                AddColumn("Year9", typeof(double));
                AddColumn("Year10", typeof(double));
                AddColumn("Total", typeof(double));
                AddColumn("ItemName", typeof(string));
                AddColumn("ItemId", typeof(int));
                AddColumn("RowType", typeof(int));
                AddColumn("Parent_Id", typeof(int));
            }

            public Details_YearlyRow NewDetails_YearlyRow() => (Details_YearlyRow)NewRow();

            public void AddDetails_YearlyRow(Details_YearlyRow row) => Rows.Add(row);

            public Details_YearlyRow AddDetails_YearlyRow(int StartYear, int EndYear, double Year1, double Year2, double Year3, double Year4, double Year5, double Year6, double Year7, double Year8, double Year9, double Year10, double Total, string ItemName, int ItemId, int RowType, ParentRow parentParentRowByParent_Id)
            {
                // The seventeen values follow the column order of the constructor. The last one is
                // the parent's Id, or null when no parent is given.
                return AddRowWithValues(StartYear, EndYear, Year1, Year2, Year3, Year4, Year5, Year6, Year7, Year8, Year9, Year10, Total, ItemName, ItemId, RowType, parentParentRowByParent_Id?["Id"]);
            }

            protected override Details_YearlyRow CreateRow(DataRowBuilder builder) => new Details_YearlyRow(builder);
        }

        public class Details_YearlyRow : DataRow
        {
            internal Details_YearlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int StartYear
            {
                get => (int)this["StartYear"];
                set => this["StartYear"] = value;
            }

            public int EndYear
            {
                get => (int)this["EndYear"];
                set => this["EndYear"] = value;
            }

            /// <summary>
            /// Check IsYear1Null first, because a DBNull cell makes this cast throw. The same
            /// applies to Year2 to Year10.
            /// </summary>
            public double Year1
            {
                get => (double)this["Year1"];
                set => this["Year1"] = value;
            }

            /// <summary>
            /// True when the Year1 cell holds DBNull, either because it was never set or because
            /// SetYear1Null stored it.
            /// </summary>
            public bool IsYear1Null() => IsNull("Year1");

            /// <summary>
            /// Stores DBNull, which IsYear1Null then reports as true.
            /// </summary>
            public void SetYear1Null() => this["Year1"] = DBNull.Value;

            public double Year2
            {
                get => (double)this["Year2"];
                set => this["Year2"] = value;
            }

            public bool IsYear2Null() => IsNull("Year2");

            public void SetYear2Null() => this["Year2"] = DBNull.Value;

            public double Year3
            {
                get => (double)this["Year3"];
                set => this["Year3"] = value;
            }

            public bool IsYear3Null() => IsNull("Year3");

            public void SetYear3Null() => this["Year3"] = DBNull.Value;

            public double Year4
            {
                get => (double)this["Year4"];
                set => this["Year4"] = value;
            }

            public bool IsYear4Null() => IsNull("Year4");

            public void SetYear4Null() => this["Year4"] = DBNull.Value;

            public double Year5
            {
                get => (double)this["Year5"];
                set => this["Year5"] = value;
            }

            public bool IsYear5Null() => IsNull("Year5");

            public void SetYear5Null() => this["Year5"] = DBNull.Value;

            public double Year6
            {
                get => (double)this["Year6"];
                set => this["Year6"] = value;
            }

            public bool IsYear6Null() => IsNull("Year6");

            public void SetYear6Null() => this["Year6"] = DBNull.Value;

            public double Year7
            {
                get => (double)this["Year7"];
                set => this["Year7"] = value;
            }

            public bool IsYear7Null() => IsNull("Year7");

            public void SetYear7Null() => this["Year7"] = DBNull.Value;

            public double Year8
            {
                get => (double)this["Year8"];
                set => this["Year8"] = value;
            }

            public bool IsYear8Null() => IsNull("Year8");

            public void SetYear8Null() => this["Year8"] = DBNull.Value;

            public double Year9
            {
                get => (double)this["Year9"];
                set => this["Year9"] = value;
            }

            public bool IsYear9Null() => IsNull("Year9");

            public void SetYear9Null() => this["Year9"] = DBNull.Value;

            public double Year10
            {
                get => (double)this["Year10"];
                set => this["Year10"] = value;
            }

            public bool IsYear10Null() => IsNull("Year10");

            public void SetYear10Null() => this["Year10"] = DBNull.Value;

            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            public int ItemId
            {
                get => (int)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public int RowType
            {
                get => (int)this["RowType"];
                set => this["RowType"] = value;
            }

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            /// <summary>
            /// Resolves through Parent_Details_Yearly, so it returns null when Parent_Id matches no
            /// Parent row.
            /// </summary>
            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_Details_Yearly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_Details_Yearly"]);
            }
        }

        /// <summary>
        /// One chart point per row, holding an item, an int period key, its value and an int color,
        /// linked to a Parent row. The quarterly and yearly chart tables have the same layout and
        /// differ only in the name of the period column.
        /// </summary>
        public class ChartTable_MonthlyDataTable : ReportDataTable<ChartTable_MonthlyRow>
        {
            public ChartTable_MonthlyDataTable() : base("ChartTable_Monthly")
            {
                AddColumn("ItemId", typeof(int));
                AddColumn("ItemName", typeof(string));
                AddColumn("YearMonth", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Color", typeof(int));
                AddColumn("Parent_Id", typeof(int));
            }

            public ChartTable_MonthlyRow NewChartTable_MonthlyRow() => (ChartTable_MonthlyRow)NewRow();

            public void AddChartTable_MonthlyRow(ChartTable_MonthlyRow row) => Rows.Add(row);

            public ChartTable_MonthlyRow AddChartTable_MonthlyRow(int ItemId, string ItemName, int YearMonth, double DataValue, int Color, ParentRow parentParentRowByParent_Id)
            {
                // The values follow the column order of the constructor, and Parent_Id is taken
                // from the given parent's Id, or null when no parent is given.
                return AddRowWithValues(ItemId, ItemName, YearMonth, DataValue, Color, parentParentRowByParent_Id?["Id"]);
            }

            protected override ChartTable_MonthlyRow CreateRow(DataRowBuilder builder) => new ChartTable_MonthlyRow(builder);
        }

        public class ChartTable_MonthlyRow : DataRow
        {
            internal ChartTable_MonthlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ItemId
            {
                get => (int)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            public int YearMonth
            {
                get => (int)this["YearMonth"];
                set => this["YearMonth"] = value;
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_ChartTable_Monthly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_ChartTable_Monthly"]);
            }
        }

        /// <summary>
        /// Same layout as the monthly chart table, with YearQuarter as the period column and its
        /// own relation to Parent.
        /// </summary>
        public class ChartTable_QuarterlyDataTable : ReportDataTable<ChartTable_QuarterlyRow>
        {
            public ChartTable_QuarterlyDataTable() : base("ChartTable_Quarterly")
            {
                AddColumn("ItemId", typeof(int));
                AddColumn("ItemName", typeof(string));
                AddColumn("YearQuarter", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Color", typeof(int));
                AddColumn("Parent_Id", typeof(int));
            }

            public ChartTable_QuarterlyRow NewChartTable_QuarterlyRow() => (ChartTable_QuarterlyRow)NewRow();

            public void AddChartTable_QuarterlyRow(ChartTable_QuarterlyRow row) => Rows.Add(row);

            public ChartTable_QuarterlyRow AddChartTable_QuarterlyRow(int ItemId, string ItemName, int YearQuarter, double DataValue, int Color, ParentRow parentParentRowByParent_Id)
            {
                return AddRowWithValues(ItemId, ItemName, YearQuarter, DataValue, Color, parentParentRowByParent_Id?["Id"]);
            }

            protected override ChartTable_QuarterlyRow CreateRow(DataRowBuilder builder) => new ChartTable_QuarterlyRow(builder);
        }

        public class ChartTable_QuarterlyRow : DataRow
        {
            internal ChartTable_QuarterlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ItemId
            {
                get => (int)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            public int YearQuarter
            {
                get => (int)this["YearQuarter"];
                set => this["YearQuarter"] = value;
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_ChartTable_Quarterly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_ChartTable_Quarterly"]);
            }
        }

        /// <summary>
        /// Same layout as the other chart tables, with an int Year as the period column and its own
        /// relation to Parent.
        /// </summary>
        public class ChartTable_YearlyDataTable : ReportDataTable<ChartTable_YearlyRow>
        {
            public ChartTable_YearlyDataTable() : base("ChartTable_Yearly")
            {
                AddColumn("ItemId", typeof(int));
                AddColumn("ItemName", typeof(string));
                AddColumn("Year", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Color", typeof(int));
                AddColumn("Parent_Id", typeof(int));
            }

            public ChartTable_YearlyRow NewChartTable_YearlyRow() => (ChartTable_YearlyRow)NewRow();

            public void AddChartTable_YearlyRow(ChartTable_YearlyRow row) => Rows.Add(row);

            public ChartTable_YearlyRow AddChartTable_YearlyRow(int ItemId, string ItemName, int Year, double DataValue, int Color, ParentRow parentParentRowByParent_Id)
            {
                return AddRowWithValues(ItemId, ItemName, Year, DataValue, Color, parentParentRowByParent_Id?["Id"]);
            }

            protected override ChartTable_YearlyRow CreateRow(DataRowBuilder builder) => new ChartTable_YearlyRow(builder);
        }

        public class ChartTable_YearlyRow : DataRow
        {
            internal ChartTable_YearlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ItemId
            {
                get => (int)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            public int Year
            {
                get => (int)this["Year"];
                set => this["Year"] = value;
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_ChartTable_Yearly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_ChartTable_Yearly"]);
            }
        }

        /// <summary>
        /// Events of the report period, each a date and a note. No relation links this table to
        /// Parent, so its rows belong to the whole report.
        /// </summary>
        public class EventItemsDataTable : ReportDataTable<EventItemsRow>
        {
            public EventItemsDataTable() : base("EventItems")
            {
                AddColumn("Date", typeof(DateTime));
                AddColumn("Note", typeof(string));
            }

            public EventItemsRow NewEventItemsRow() => (EventItemsRow)NewRow();

            public void AddEventItemsRow(EventItemsRow row) => Rows.Add(row);

            public EventItemsRow AddEventItemsRow(DateTime Date, string Note)
            {
                // Date comes first and Note second, in the order the constructor adds the columns.
                return AddRowWithValues(Date, Note);
            }

            protected override EventItemsRow CreateRow(DataRowBuilder builder) => new EventItemsRow(builder);
        }

        public class EventItemsRow : DataRow
        {
            internal EventItemsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The getter throws InvalidCastException when the date was never set, because the cast
            /// meets DBNull.
            /// </summary>
            public DateTime Date
            {
                get => (DateTime)this["Date"];
                set => this["Date"] = value;
            }

            public string Note
            {
                get => (string)this["Note"];
                set => this["Note"] = value;
            }
        }
    }
}

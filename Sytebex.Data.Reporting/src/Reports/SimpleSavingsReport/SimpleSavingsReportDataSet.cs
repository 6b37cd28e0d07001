/*
 * Builds an in-memory ADO.NET data set for a savings report from three ReportDataTable tables: a
 * Properties row with the report text, aggregation level and starting month, Details rows of
 * monthly figures with a total, and ChartTable_ALL points. No relation or key joins the tables, so
 * Details rows and chart rows match only by carrying the same ItemId and names, and nothing here
 * checks that they agree. Rows are added either as row objects made by the New…Row methods and
 * filled through their properties, or from column values given in the order of each table's
 * constructor.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.SimpleSavingsReport
{
    /// <summary>
    /// Data of the simple savings report: one Details row per scenario and per difference for each
    /// group of level, utility and usage, demand or cost, its twelve months in project-year order
    /// (columns 1 to 12, Total at 13), and the chart points of every row in ChartTable_ALL.
    /// </summary>
    public class SimpleSavingsReportDataSet : DataSet
    {
        /// <summary>
        /// Only the tables and the data set name are set here; unlike the pie chart set, no
        /// relation is added, so no table can navigate to another.
        /// </summary>
        public SimpleSavingsReportDataSet()
        {
            DataSetName = "SimpleSavingsReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new DetailsDataTable());
            Tables.Add(new ChartTable_ALLDataTable());
        }

        /// <summary>
        /// Each accessor finds its table by the name passed to that table's base constructor; if
        /// the two names drift apart, the accessor returns null instead of the table.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public DetailsDataTable Details => (DetailsDataTable)Tables["Details"];
        public ChartTable_ALLDataTable ChartTable_ALL => (ChartTable_ALLDataTable)Tables["ChartTable_ALL"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Header", typeof(string));
                AddColumn("Parameters", typeof(string));
                AddColumn("Footer", typeof(string));
                AddColumn("AggregationLevel", typeof(string));
                // AddPropertiesRow takes its arguments in exactly this column order, because
                // AddRowWithValues assigns the values to columns by position.
                AddColumn("StartingMonth", typeof(int));
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Header, string Parameters, string Footer, string AggregationLevel, int StartingMonth)
            {
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Header, Parameters, Footer, AggregationLevel, StartingMonth);
            }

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

            public string Header
            {
                get => (string)this["Header"];
                set => this["Header"] = value;
            }

            public string Parameters
            {
                get => (string)this["Parameters"];
                set => this["Parameters"] = value;
            }

            public string Footer
            {
                get => (string)this["Footer"];
                set => this["Footer"] = value;
            }

            public string AggregationLevel
            {
                get => (string)this["AggregationLevel"];
                set => this["AggregationLevel"] = value;
            }

            public int StartingMonth
            {
                get => (int)this["StartingMonth"];
                set => this["StartingMonth"] = value;
            }
        }

        public class DetailsDataTable : ReportDataTable<DetailsRow>
        {
            public DetailsDataTable() : base("Details")
            {
                // Column order is fixed: ItemId at ordinal 0, the month columns at 1 to 12, Total
                // at 13 and the five string columns after it; code that fills or reads Details by
                // position depends on this order.
                AddColumn("ItemId", typeof(int));
                AddColumn("Jan", typeof(double));
                AddColumn("Feb", typeof(double));
                AddColumn("Mar", typeof(double));
                AddColumn("Apr", typeof(double));
                AddColumn("May", typeof(double));
                AddColumn("Jun", typeof(double));
                AddColumn("Jul", typeof(double));
                AddColumn("Aug", typeof(double));
                AddColumn("Sep", typeof(double));
                AddColumn("Oct", typeof(double));
                AddColumn("Nov", typeof(double));
                AddColumn("Dec", typeof(double));
                // Total is stored as it is given and is not computed from the twelve month columns
                // in this class, so whoever adds a row must keep it consistent with them.
                AddColumn("Total", typeof(double));
                AddColumn("ItemName", typeof(string));
                AddColumn("Year", typeof(string));
                AddColumn("Units", typeof(string));
                AddColumn("GroupTitle", typeof(string));
                AddColumn("Warning", typeof(string));
            }

            public DetailsRow NewDetailsRow() => (DetailsRow)NewRow();

            public void AddDetailsRow(DetailsRow row) => Rows.Add(row);

            /// <summary>
            /// The nineteen arguments map by position onto the nineteen columns above, so ItemId
            /// comes first and the five strings follow Total; because all thirteen figures are
            /// doubles, swapping two of them compiles and is stored without complaint.
            /// </summary>
            public DetailsRow AddDetailsRow(int ItemId, double Jan, double Feb, double Mar, double Apr, double May, double Jun, double Jul, double Aug, double Sep, double Oct, double Nov, double Dec, double Total, string ItemName, string Year, string Units, string GroupTitle, string Warning)
            {
                return AddRowWithValues(ItemId, Jan, Feb, Mar, Apr, May, Jun, Jul, Aug, Sep, Oct, Nov, Dec, Total, ItemName, Year, Units, GroupTitle, Warning);
            }

            /// <summary>
            /// This override makes NewRow return a DetailsRow, which the casts in NewDetailsRow, in
            /// the base indexer and in the enumerator rely on.
            /// </summary>
            protected override DetailsRow CreateRow(DataRowBuilder builder) => new DetailsRow(builder);
        }

        public class DetailsRow : DataRow
        {
            internal DetailsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Every getter casts the stored cell directly, so a column left unset holds DBNull and
            /// reading it throws an InvalidCastException; a row built with NewDetailsRow needs all
            /// its columns set, Warning included, before they are read back.
            /// </summary>
            public int ItemId
            {
                get => (int)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public double Jan
            {
                get => (double)this["Jan"];
                set => this["Jan"] = value;
            }

            public double Feb
            {
                get => (double)this["Feb"];
                set => this["Feb"] = value;
            }

            public double Mar
            {
                get => (double)this["Mar"];
                set => this["Mar"] = value;
            }

            public double Apr
            {
                get => (double)this["Apr"];
                set => this["Apr"] = value;
            }

            public double May
            {
                get => (double)this["May"];
                set => this["May"] = value;
            }

            public double Jun
            {
                get => (double)this["Jun"];
                set => this["Jun"] = value;
            }

            public double Jul
            {
                get => (double)this["Jul"];
                set => this["Jul"] = value;
            }

            public double Aug
            {
                get => (double)this["Aug"];
                set => this["Aug"] = value;
            }

            public double Sep
            {
                get => (double)this["Sep"];
                set => this["Sep"] = value;
            }

            public double Oct
            {
                get => (double)this["Oct"];
                set => this["Oct"] = value;
            }

            public double Nov
            {
                get => (double)this["Nov"];
                set => this["Nov"] = value;
            }

            public double Dec
            {
                get => (double)this["Dec"];
                set => this["Dec"] = value;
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

            public string Year
            {
                get => (string)this["Year"];
                set => this["Year"] = value;
            }

            public string Units
            {
                get => (string)this["Units"];
                set => this["Units"] = value;
            }

            public string GroupTitle
            {
                get => (string)this["GroupTitle"];
                set => this["GroupTitle"] = value;
            }

            public string Warning
            {
                get => (string)this["Warning"];
                set => this["Warning"] = value;
            }
        }

        public class ChartTable_ALLDataTable : ReportDataTable<ChartTable_ALLRow>
        {
            public ChartTable_ALLDataTable() : base("ChartTable_ALL")
            {
                AddColumn("ItemId", typeof(int));
                AddColumn("ItemName", typeof(string));
                // Month is an int with no range check, so any value is accepted; nothing in this
                // table ties it to the month columns of Details or to StartingMonth.
                AddColumn("Month", typeof(int));
                AddColumn("DataValue", typeof(double));
                // GroupId is text while ItemId is an int, and neither is a key here, so several
                // chart rows may share both values.
                AddColumn("GroupId", typeof(string));
                AddColumn("Color", typeof(int));
            }

            public ChartTable_ALLRow NewChartTable_ALLRow() => (ChartTable_ALLRow)NewRow();

            public void AddChartTable_ALLRow(ChartTable_ALLRow row) => Rows.Add(row);

            /// <summary>
            /// Arguments go in column order ItemId, ItemName, Month, DataValue, GroupId, Color, and
            /// each call adds one chart point as one row.
            /// </summary>
            public ChartTable_ALLRow AddChartTable_ALLRow(int ItemId, string ItemName, int Month, double DataValue, string GroupId, int Color)
            {
                return AddRowWithValues(ItemId, ItemName, Month, DataValue, GroupId, Color);
            }

            /// <summary>
            /// This override makes NewRow, and with it NewChartTable_ALLRow and AddRowWithValues,
            /// produce ChartTable_ALLRow objects, so the typed casts on this table succeed.
            /// </summary>
            protected override ChartTable_ALLRow CreateRow(DataRowBuilder builder) => new ChartTable_ALLRow(builder);
        }

        public class ChartTable_ALLRow : DataRow
        {
            internal ChartTable_ALLRow(DataRowBuilder builder) : base(builder)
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

            public int Month
            {
                get => (int)this["Month"];
                set => this["Month"] = value;
            }

            public double DataValue
            {
                get => (double)this["DataValue"];
                set => this["DataValue"] = value;
            }

            public string GroupId
            {
                get => (string)this["GroupId"];
                set => this["GroupId"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }
        }
    }
}

/*
 * Builds an in-memory ADO.NET data set for a pie chart report with three tables: one Properties
 * row of report-wide text and a flag, Parent rows keyed by Id, and Utility rows that point at a
 * parent through Parent_Id. Every table derives from ReportDataTable, whose NewRow path ends in
 * the table's own CreateRow, so each row it makes is of the matching row class and the typed casts
 * hold. The Parent_Utility relation joins Parent and Utility, and both ParentRow.GetUtilityRows
 * and UtilityRow.ParentRow look it up by name on the owning data set, so rows can only navigate it
 * once their table belongs to this set.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.PieChartReport
{
    /// <summary>
    /// Data of the pie chart report: one Parent row per item the chart is drawn for, and under it one
    /// Utility row per utility and unit with its usage, cost, share of the parent's cost and colour.
    /// </summary>
    public class PieChartReportDataSet : DataSet
    {
        /// <summary>
        /// The tables are added before the relation because a relation's columns must belong to
        /// tables that are already in this data set; Parent and Utility are read here through the
        /// accessors below, which find each table by the name set in its constructor.
        /// </summary>
        public PieChartReportDataSet()
        {
            DataSetName = "PieChartReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new ParentDataTable());
            Tables.Add(new UtilityDataTable());
            // Passing false for createConstraints adds no foreign key constraint, so a Utility row
            // may carry a Parent_Id that matches no Parent row; such a row is accepted, and its
            // ParentRow then returns null.
            Relations.Add(new DataRelation("Parent_Utility", Parent.Columns["Id"], Utility.Columns["Parent_Id"], false));
        }

        /// <summary>
        /// Each accessor finds its table by name and casts it, so renaming a table in its
        /// constructor without changing the name here would make the accessor return null.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public ParentDataTable Parent => (ParentDataTable)Tables["Parent"];
        public UtilityDataTable Utility => (UtilityDataTable)Tables["Utility"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Title", typeof(string));
                AddColumn("Description", typeof(string));
                AddColumn("AxisTitle", typeof(string));
                AddColumn("ChartLegend", typeof(string));
                AddColumn("GroupBy", typeof(string));
                AddColumn("IsCostNotUsage", typeof(bool));
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// The arguments are stored by position through AddRowWithValues, so their order must
            /// follow the AddColumn order in the constructor; adding or moving a column needs the
            /// same change here.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Title, string Description, string AxisTitle, string ChartLegend, string GroupBy, bool IsCostNotUsage)
            {
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Title, Description, AxisTitle, ChartLegend, GroupBy, IsCostNotUsage);
            }

            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        public class PropertiesRow : DataRow
        {
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each getter casts the stored cell straight to its type, so reading a column that was
            /// never given a value, which holds DBNull, throws an InvalidCastException.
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

            public string Title
            {
                get => (string)this["Title"];
                set => this["Title"] = value;
            }

            public string Description
            {
                get => (string)this["Description"];
                set => this["Description"] = value;
            }

            public string AxisTitle
            {
                get => (string)this["AxisTitle"];
                set => this["AxisTitle"] = value;
            }

            public string ChartLegend
            {
                get => (string)this["ChartLegend"];
                set => this["ChartLegend"] = value;
            }

            public string GroupBy
            {
                get => (string)this["GroupBy"];
                set => this["GroupBy"] = value;
            }

            public bool IsCostNotUsage
            {
                get => (bool)this["IsCostNotUsage"];
                set => this["IsCostNotUsage"] = value;
            }
        }

        public class ParentDataTable : ReportDataTable<ParentRow>
        {
            public ParentDataTable() : base("Parent")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Name", typeof(string));
                AddColumn("ShortName", typeof(string));
                // The primary key keeps Id unique, so adding a second Parent row with an existing
                // Id throws a ConstraintException; it is also what lets FindById search the rows.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public ParentRow NewParentRow() => (ParentRow)NewRow();

            public void AddParentRow(ParentRow row) => Rows.Add(row);

            public ParentRow AddParentRow(long Id, string Name, string ShortName)
            {
                return AddRowWithValues(Id, Name, ShortName);
            }

            /// <summary>
            /// Find searches by the primary key set in the constructor and returns null when no row
            /// has that Id, and the cast passes that null through.
            /// </summary>
            public ParentRow FindById(long Id) => (ParentRow)Rows.Find(new object[] { Id });

            protected override ParentRow CreateRow(DataRowBuilder builder) => new ParentRow(builder);
        }

        public class ParentRow : DataRow
        {
            internal ParentRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                get => (long)this["Id"];
                set => this["Id"] = value;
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

            /// <summary>
            /// Returns the Utility rows whose Parent_Id equals this row's Id, or an empty array
            /// when there are none; the cast to UtilityRow[] holds because UtilityDataTable reports
            /// UtilityRow as its row type, and DataTable builds the returned array from that type.
            /// </summary>
            public UtilityRow[] GetUtilityRows() => (UtilityRow[])GetChildRows(Table.DataSet.Relations["Parent_Utility"]);
        }

        public class UtilityDataTable : ReportDataTable<UtilityRow>
        {
            public UtilityDataTable() : base("Utility")
            {
                AddColumn("Id", typeof(int));
                AddColumn("UtilityName", typeof(string));
                AddColumn("Usage", typeof(double));
                AddColumn("ConsumptionUnit", typeof(string));
                AddColumn("Cost", typeof(double));
                AddColumn("Percent", typeof(double));
                // Parent_Id is a long to match the type of Parent's Id, because a relation
                // requires its parent and child columns to have the same type.
                AddColumn("Parent_Id", typeof(long));
                AddColumn("Color", typeof(int));
            }

            public UtilityRow NewUtilityRow() => (UtilityRow)NewRow();

            public void AddUtilityRow(UtilityRow row) => Rows.Add(row);

            public UtilityRow AddUtilityRow(int Id, string UtilityName, double Usage, string ConsumptionUnit, double Cost, double Percent, ParentRow parentParentRowByParent_Id, int Color)
            {
                // A null parent puts null into the item array, which leaves Parent_Id at its
                // column default, DBNull, so the row has no parent and reading Parent_Id throws;
                // otherwise the parent's current Id is stored in Parent_Id.
                return AddRowWithValues(Id, UtilityName, Usage, ConsumptionUnit, Cost, Percent, parentParentRowByParent_Id?["Id"], Color);
            }

            protected override UtilityRow CreateRow(DataRowBuilder builder) => new UtilityRow(builder);
        }

        public class UtilityRow : DataRow
        {
            internal UtilityRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Id
            {
                get => (int)this["Id"];
                set => this["Id"] = value;
            }

            public string UtilityName
            {
                get => (string)this["UtilityName"];
                set => this["UtilityName"] = value;
            }

            public double Usage
            {
                get => (double)this["Usage"];
                set => this["Usage"] = value;
            }

            public string ConsumptionUnit
            {
                get => (string)this["ConsumptionUnit"];
                set => this["ConsumptionUnit"] = value;
            }

            public double Cost
            {
                get => (double)this["Cost"];
                set => this["Cost"] = value;
            }

            public double Percent
            {
                get => (double)this["Percent"];
                set => this["Percent"] = value;
            }

            public long Parent_Id
            {
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            public ParentRow ParentRow
            {
                // The getter returns null when Parent_Id matches no Parent row, which the
                // unconstrained relation allows; the setter writes the given parent's Id into
                // Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_Utility"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_Utility"]);
            }
        }
    }
}

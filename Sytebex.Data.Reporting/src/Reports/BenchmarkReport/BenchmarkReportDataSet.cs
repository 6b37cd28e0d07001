/*
 * Holds the benchmark report's data in a typed DataSet of three tables: a Properties table of
 * report-wide labels and a cost flag, a Parent table keyed by Id, and a Details table whose
 * Parent_Id points at a Parent row. Each table class declares its columns in its constructor and
 * builds its own typed row class, whose properties read and write cells by column name. The
 * Parent_Details relation, added after all three tables exist, lets a ParentRow list its
 * DetailsRows and lets a DetailsRow reach its ParentRow.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.BenchmarkReport
{
    /// <summary>
    /// Data of the benchmark report: one Parent row per item the report is split by, and under it one
    /// Details row per item and benchmark column with its value.
    /// </summary>
    public class BenchmarkReportDataSet : DataSet
    {
        /// <summary>
        /// Sets the DataSet name and builds the three tables and their relation, so a new instance
        /// is ready to be filled with rows.
        /// </summary>
        public BenchmarkReportDataSet()
        {
            DataSetName = "BenchmarkReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new ParentDataTable());
            Tables.Add(new DetailsDataTable());
            // The relation is built with createConstraints false, so no foreign key or unique
            // constraint is added. A Details row whose Parent_Id matches no Parent row can still
            // be added, and removing a Parent row leaves its Details rows in place. The relation
            // must come after the Tables.Add calls, because Parent and Details look the tables up
            // by name.
            Relations.Add(new DataRelation("Parent_Details", Parent.Columns["Id"], Details.Columns["Parent_Id"], false));
        }

        /// <summary>
        /// Each accessor looks its table up by name and casts it on every call, so it returns null
        /// if no table of that name is present.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public ParentDataTable Parent => (ParentDataTable)Tables["Parent"];
        public DetailsDataTable Details => (DetailsDataTable)Tables["Details"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Title", typeof(string));
                AddColumn("DateRange", typeof(string));
                AddColumn("AreaOrSite", typeof(string));
                AddColumn("YAxisTitle", typeof(string));
                AddColumn("SubtotalTitle", typeof(string));
                AddColumn("IsCost", typeof(bool));
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Title, string DateRange, string AreaOrSite, string YAxisTitle, string SubtotalTitle, bool IsCost)
            {
                // The values are passed on in the same order as the constructor adds the columns,
                // so any new column must also be added here in the matching position.
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Title, DateRange, AreaOrSite, YAxisTitle, SubtotalTitle, IsCost);
            }

            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        public class PropertiesRow : DataRow
        {
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Like the other getters, this casts the raw cell. Reading a column that was never set
            /// throws InvalidCastException, because the cell then holds DBNull.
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

            public string DateRange
            {
                get => (string)this["DateRange"];
                set => this["DateRange"] = value;
            }

            public string AreaOrSite
            {
                get => (string)this["AreaOrSite"];
                set => this["AreaOrSite"] = value;
            }

            public string YAxisTitle
            {
                get => (string)this["YAxisTitle"];
                set => this["YAxisTitle"] = value;
            }

            public string SubtotalTitle
            {
                get => (string)this["SubtotalTitle"];
                set => this["SubtotalTitle"] = value;
            }

            public bool IsCost
            {
                get => (bool)this["IsCost"];
                set => this["IsCost"] = value;
            }
        }

        public class ParentDataTable : ReportDataTable<ParentRow>
        {
            public ParentDataTable() : base("Parent")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Name", typeof(string));
                // Making Id the primary key means a second row with the same Id throws
                // ConstraintException and a null Id is rejected. It is also what lets FindById
                // look rows up by key.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public ParentRow NewParentRow() => (ParentRow)NewRow();

            public void AddParentRow(ParentRow row) => Rows.Add(row);

            public ParentRow AddParentRow(long Id, string Name)
            {
                return AddRowWithValues(Id, Name);
            }

            /// <summary>
            /// Returns null when no row has this Id; for example, FindById(7) on a table holding
            /// only Ids 1 and 2 gives null.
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

            /// <summary>
            /// Returns the Details rows whose Parent_Id equals this row's Id, or an empty array if
            /// there are none. For Id 3, with Details Parent_Ids 3, 3 and 4, it returns two rows.
            /// </summary>
            public DetailsRow[] GetDetailsRows() => (DetailsRow[])GetChildRows(Table.DataSet.Relations["Parent_Details"]);
        }

        public class DetailsDataTable : ReportDataTable<DetailsRow>
        {
            public DetailsDataTable() : base("Details")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Name", typeof(string));
                AddColumn("DataValue", typeof(double));
                AddColumn("ColumnName", typeof(string));
                // No primary key is set on this table, so several Details rows may share an Id,
                // and no lookup by key is available.
                AddColumn("Parent_Id", typeof(long));
            }

            public DetailsRow NewDetailsRow() => (DetailsRow)NewRow();

            public void AddDetailsRow(DetailsRow row) => Rows.Add(row);

            public DetailsRow AddDetailsRow(long Id, string Name, double DataValue, string ColumnName, ParentRow parentParentRowByParent_Id)
            {
                // The parent's Id is copied into Parent_Id. With a null parent the conditional
                // access yields null, so the row is added without a parent link.
                return AddRowWithValues(Id, Name, DataValue, ColumnName, parentParentRowByParent_Id?["Id"]);
            }

            protected override DetailsRow CreateRow(DataRowBuilder builder) => new DetailsRow(builder);
        }

        public class DetailsRow : DataRow
        {
            internal DetailsRow(DataRowBuilder builder) : base(builder)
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

            public double DataValue
            {
                get => (double)this["DataValue"];
                set => this["DataValue"] = value;
            }

            public string ColumnName
            {
                get => (string)this["ColumnName"];
                set => this["ColumnName"] = value;
            }

            public long Parent_Id
            {
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public ParentRow ParentRow
            {
                // Yields null when Parent_Id matches no Parent row, since the relation enforces no
                // link between the tables.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_Details"]);
                // Setting a parent copies its Id into Parent_Id. Setting null clears Parent_Id to
                // DBNull, after which the Parent_Id getter throws.
                set => SetParentRow(value, Table.DataSet.Relations["Parent_Details"]);
            }
        }
    }
}

/*
 * Holds the modifications report in three typed tables: a Properties table with the project name
 * and parameters text, a Meter table keyed by Id, and a Modification table whose rows point at a
 * meter through Meter_Id. Each table subclass declares its columns in its constructor and builds
 * its own row type in CreateRow. Each row class reads and writes its columns by name with a cast.
 * ModificationsReportServices.GetData fills the set meter by meter: it finds or adds the Meter row
 * first, then adds that meter's modifications under it, and calls AcceptChanges once every row is
 * in.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.ModificationsReport
{
    /// <summary>
    /// Data of the modifications report: one Meter row per meter with modifications in the date range,
    /// and under it one Modification row per modification.
    /// </summary>
    public class ModificationsReportDataSet : DataSet
    {
        public ModificationsReportDataSet()
        {
            DataSetName = "ModificationsReportDataSet";
            // The tables go in before the relation is built. The Meter and Modification accessors
            // used on the relation line find their tables by name and give null for a table not
            // yet added. Relations.Add also needs both tables to belong to this set.
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new MeterDataTable());
            Tables.Add(new ModificationDataTable());
            // Links Meter.Id to Modification.Meter_Id; both are long, and DataRelation rejects a
            // pair of columns whose types differ. Because createConstraints is false, no foreign
            // key is made, so a Modification row whose Meter_Id matches no meter is still
            // accepted. The relation is used only for navigation, in GetModificationRows and
            // MeterRow.
            Relations.Add(new DataRelation("Meter_Modification", Meter.Columns["Id"], Modification.Columns["Meter_Id"], false));
        }

        /// <summary>
        /// Each accessor looks its table up by the name that table passes to its base constructor,
        /// so the two strings must stay equal. A name missing from Tables makes the accessor return
        /// null.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        public ModificationDataTable Modification => (ModificationDataTable)Tables["Modification"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("Parameters", typeof(string));
            }

            /// <summary>
            /// The cast holds because CreateRow below builds every row of this table as a
            /// PropertiesRow.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            public PropertiesRow AddPropertiesRow(string ProjectName, string Parameters)
            {
                // The arguments follow the order in which the constructor adds the columns.
                return AddRowWithValues(ProjectName, Parameters);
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
                // Like every getter in this set, this casts the stored value directly. A column
                // still holding DBNull, as on a fresh row from NewPropertiesRow, throws
                // InvalidCastException when read.
                get => (string)this["ProjectName"];
                set => this["ProjectName"] = value;
            }

            public string Parameters
            {
                get => (string)this["Parameters"];
                set => this["Parameters"] = value;
            }
        }

        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            public MeterDataTable() : base("Meter")
            {
                AddColumn("Id", typeof(long));
                AddColumn("MeterName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                // The key lets FindById work, and it makes a second row with the same Id fail with
                // a ConstraintException. That is why GetData calls FindById before AddMeterRow:
                // one meter can come back several times from the configuration query.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            public MeterRow AddMeterRow(long Id, string MeterName, string UtilityName, string SiteName, string AreaName)
            {
                return AddRowWithValues(Id, MeterName, UtilityName, SiteName, AreaName);
            }

            /// <summary>
            /// Returns null when no row has that Id, which lets GetData fall through to AddMeterRow
            /// with ??.
            /// </summary>
            public MeterRow FindById(long Id) => (MeterRow)Rows.Find(new object[] { Id });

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

            /// <summary>
            /// Follows Meter_Modification to the rows whose Meter_Id equals this row's Id, and
            /// gives an empty array when there are none. GetData skips a meter that already has
            /// rows here, so its modifications are added only once.
            /// </summary>
            public ModificationRow[] GetModificationRows() => (ModificationRow[])GetChildRows(Table.DataSet.Relations["Meter_Modification"]);
        }

        public class ModificationDataTable : ReportDataTable<ModificationRow>
        {
            public ModificationDataTable() : base("Modification")
            {
                AddColumn("Meter_Id", typeof(long));
                AddColumn("Name", typeof(string));
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                // GetData stores ModificationType.ToString() here, so the column holds the type's
                // name as text.
                AddColumn("Type", typeof(string));
                AddColumn("Notes", typeof(string));
            }

            public ModificationRow NewModificationRow() => (ModificationRow)NewRow();

            public void AddModificationRow(ModificationRow row) => Rows.Add(row);

            public ModificationRow AddModificationRow(MeterRow parentMeterRowByMeter_Id, string Name, DateTime StartDate, DateTime EndDate, string Type, string Notes)
            {
                // Only the parent row's Id is taken from it. A null parent passes null for
                // Meter_Id.
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], Name, StartDate, EndDate, Type, Notes);
            }

            protected override ModificationRow CreateRow(DataRowBuilder builder) => new ModificationRow(builder);
        }

        public class ModificationRow : DataRow
        {
            internal ModificationRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string Name
            {
                get => (string)this["Name"];
                set => this["Name"] = value;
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

            public string Type
            {
                get => (string)this["Type"];
                set => this["Type"] = value;
            }

            public string Notes
            {
                get => (string)this["Notes"];
                set => this["Notes"] = value;
            }

            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Modification"]);
                // Assigning a meter copies its Id into Meter_Id through the relation. Reading
                // returns null when no Meter row has that Id.
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Modification"]);
            }
        }
    }
}

/*
 * Holds the load factor report's data as an in-memory DataSet of four named tables: report-wide
 * Properties, Parent items, the Meters under them and each meter's Bills. The constructor builds
 * the tables first and then links them with two relations: Parent_Meter joins Parent.Id to
 * Meter.Parent_Id, and Meter_Bill joins Meter.Id to Bill.Meter_Id. Through these links a row can
 * reach its children with GetMeterRows and GetBillRows, or its parent through the ParentRow and
 * MeterRow properties. Each table declares its columns in a fixed order, and its Add overload
 * passes values in that same order. The overloads that take a parent row copy that row's Id, so
 * the parent row must be built before its children.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.LoadFactorReport
{
    /// <summary>
    /// Data of the load factor report: the meters grouped under their parent items, and the bills of
    /// each meter with their usage, demand and load factor (LF as a ratio, LFChart as a percentage).
    /// </summary>
    public class LoadFactorReportDataSet : DataSet
    {
        public LoadFactorReportDataSet()
        {
            DataSetName = "LoadFactorReportDataSet";
            // The tables must be added before the relations below. The relations reach the tables
            // through the Parent, Meter and Bill accessors, and each accessor finds its table by
            // the name that table's class passes to the base constructor, so those names must stay
            // in step.
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new ParentDataTable());
            Tables.Add(new MeterDataTable());
            Tables.Add(new BillDataTable());
            // Passing false creates no unique or foreign key constraints. A meter whose Parent_Id
            // matches no parent, or a bill whose Meter_Id matches no meter, is accepted and simply
            // has no parent row, and Meter.Id gets no uniqueness rule.
            Relations.Add(new DataRelation("Parent_Meter", Parent.Columns["Id"], Meter.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Meter_Bill", Meter.Columns["Id"], Bill.Columns["Meter_Id"], false));
        }

        /// <summary>
        /// Each accessor indexes Tables by name on every call and casts the result to its typed
        /// table class.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public ParentDataTable Parent => (ParentDataTable)Tables["Parent"];
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        public BillDataTable Bill => (BillDataTable)Tables["Bill"];

        /// <summary>
        /// A row here carries the titles, aggregation level and error text for the whole report;
        /// nothing in this class limits the table to a single row.
        /// </summary>
        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                // The column order here is the order in which AddPropertiesRow passes its values.
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Title", typeof(string));
                AddColumn("SubTitle", typeof(string));
                AddColumn("AggregationLevel", typeof(string));
                // Errors is the only column with a default, so a new row reads it as an empty
                // string, while the other string getters throw on DBNull until they are set.
                AddColumn("Errors", typeof(string)).DefaultValue = string.Empty;
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Title, string SubTitle, string AggregationLevel)
            {
                // Errors is not a parameter, so null is passed in its slot instead of a value.
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Title, SubTitle, AggregationLevel, null);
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
                // Casting a DBNull cell to string throws InvalidCastException, so each column must
                // be assigned before it is read; this row class offers no null helpers.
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

            public string SubTitle
            {
                get => (string)this["SubTitle"];
                set => this["SubTitle"] = value;
            }

            public string AggregationLevel
            {
                get => (string)this["AggregationLevel"];
                set => this["AggregationLevel"] = value;
            }

            public string Errors
            {
                get => (string)this["Errors"];
                set => this["Errors"] = value;
            }
        }

        public class ParentDataTable : ReportDataTable<ParentRow>
        {
            public ParentDataTable() : base("Parent")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Name", typeof(string));
                AddColumn("Description", typeof(string));
                // The primary key makes Id unique within Parent and is what lets FindById use
                // Rows.Find.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public ParentRow NewParentRow() => (ParentRow)NewRow();

            public void AddParentRow(ParentRow row) => Rows.Add(row);

            public ParentRow AddParentRow(long Id, string Name, string Description)
            {
                return AddRowWithValues(Id, Name, Description);
            }

            /// <summary>
            /// Searches by the primary key and returns null when no parent has this Id.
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

            public string Description
            {
                get => (string)this["Description"];
                set => this["Description"] = value;
            }

            /// <summary>
            /// The relation is looked up by name in the DataSet that owns this row's table, so this
            /// works only while that table sits in a DataSet holding Parent_Meter. With no matching
            /// meters, the array is empty.
            /// </summary>
            public MeterRow[] GetMeterRows() => (MeterRow[])GetChildRows(Table.DataSet.Relations["Parent_Meter"]);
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
                AddColumn("AccountNumber", typeof(string));
                AddColumn("ConsumptionUnit", typeof(string));
                AddColumn("DemandUnit", typeof(string));
                AddColumn("ConsumptionPerDayUnit", typeof(string));
                // MinLF and MaxLF are stored per meter and are not checked here against the LF
                // values of that meter's bills.
                AddColumn("MinLF", typeof(double));
                AddColumn("MaxLF", typeof(double));
                // Parent_Id is the child key of Parent_Meter; because constraints are off, it may
                // hold an id that no Parent row has.
                AddColumn("Parent_Id", typeof(long));
            }

            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            public MeterRow AddMeterRow(long Id, string MeterName, string UtilityName, string SiteName, string AreaName, string AccountNumber, string ConsumptionUnit, string DemandUnit, string ConsumptionPerDayUnit, double MinLF, double MaxLF, ParentRow parentParentRowByParent_Id)
            {
                // A null parent row puts null in the Parent_Id slot; otherwise the parent's Id is
                // copied, so a parent with Id 7 gives the meter a Parent_Id of 7.
                return AddRowWithValues(Id, MeterName, UtilityName, SiteName, AreaName, AccountNumber, ConsumptionUnit, DemandUnit, ConsumptionPerDayUnit, MinLF, MaxLF, parentParentRowByParent_Id?["Id"]);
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

            public string ConsumptionPerDayUnit
            {
                get => (string)this["ConsumptionPerDayUnit"];
                set => this["ConsumptionPerDayUnit"] = value;
            }

            public double MinLF
            {
                get => (double)this["MinLF"];
                set => this["MinLF"] = value;
            }

            public double MaxLF
            {
                get => (double)this["MaxLF"];
                set => this["MaxLF"] = value;
            }

            public long Parent_Id
            {
                // If the cell holds DBNull, as it can when no parent was given on add, the cast to
                // long throws.
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public ParentRow ParentRow
            {
                // The getter follows Parent_Meter from Parent_Id to the Parent row with that Id
                // and returns null when none matches. The setter copies the given row's Id into
                // Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_Meter"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_Meter"]);
            }

            /// <summary>
            /// Returns the bills whose Meter_Id equals this meter's Id. Because Meter.Id has no
            /// key, two meters sharing an Id would each see the same bills.
            /// </summary>
            public BillRow[] GetBillRows() => (BillRow[])GetChildRows(Table.DataSet.Relations["Meter_Bill"]);
        }

        public class BillDataTable : ReportDataTable<BillRow>
        {
            public BillDataTable() : base("Bill")
            {
                AddColumn("Id", typeof(long));
                // Meter_Id is the second column, so AddBillRow takes the meter row right after Id,
                // unlike Meter, where the parent link is the last column.
                AddColumn("Meter_Id", typeof(long));
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                AddColumn("NumberOfDays", typeof(int));
                AddColumn("Consumption", typeof(double));
                AddColumn("Demand", typeof(double));
                AddColumn("Cost", typeof(double));
                // LF and LFChart are stored exactly as given; nothing in this table derives either
                // one from the other or from Consumption and Demand.
                AddColumn("LF", typeof(double));
                AddColumn("LFChart", typeof(double));
            }

            public BillRow NewBillRow() => (BillRow)NewRow();

            public void AddBillRow(BillRow row) => Rows.Add(row);

            public BillRow AddBillRow(long Id, MeterRow parentMeterRowByMeter_Id, DateTime StartDate, DateTime EndDate, int NumberOfDays, double Consumption, double Demand, double Cost, double LF, double LFChart)
            {
                // A null meter row puts null in the Meter_Id slot; otherwise the meter's Id is
                // copied, so a meter with Id 12 gives the bill a Meter_Id of 12.
                return AddRowWithValues(Id, parentMeterRowByMeter_Id?["Id"], StartDate, EndDate, NumberOfDays, Consumption, Demand, Cost, LF, LFChart);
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

            public double Consumption
            {
                get => (double)this["Consumption"];
                set => this["Consumption"] = value;
            }

            /// <summary>
            /// Consumption, Demand, Cost, LF and LFChart are the only Bill columns with null
            /// helpers. Call the matching Is...Null check before the getter, because casting DBNull
            /// to double throws.
            /// </summary>
            public bool IsConsumptionNull() => IsNull("Consumption");

            /// <summary>
            /// The setter stores DBNull.Value, which is what the matching Is...Null check then
            /// reports as null.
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

            public double LF
            {
                get => (double)this["LF"];
                set => this["LF"] = value;
            }

            public bool IsLFNull() => IsNull("LF");

            public void SetLFNull() => this["LF"] = DBNull.Value;

            public double LFChart
            {
                get => (double)this["LFChart"];
                set => this["LFChart"] = value;
            }

            public bool IsLFChartNull() => IsNull("LFChart");

            public void SetLFChartNull() => this["LFChart"] = DBNull.Value;

            public MeterRow MeterRow
            {
                // The getter follows Meter_Bill by Meter_Id and returns null when no meter has
                // that Id. Assigning a meter copies its Id into Meter_Id.
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Bill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Bill"]);
            }
        }
    }
}

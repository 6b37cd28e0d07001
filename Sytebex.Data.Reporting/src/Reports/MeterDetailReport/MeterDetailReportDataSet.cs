/*
 * Sets up a typed ADO.NET DataSet in code rather than from a schema file. The constructor adds
 * eleven tables, then nine relations that tie each child table's Meter_Id to Meter.Id, and typed
 * properties find each table by name. Each table class fixes its column order, and its
 * value-taking add method passes arguments in that same order. Row classes read and write cells by
 * column name. Child rows reach their meter, and a meter its children, only through relations
 * looked up by name on the row's DataSet. The usual path is to add a Meter row, then pass it as
 * the parent to the child add methods, which copy its Id into Meter_Id.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.MeterDetailReport
{
    /// <summary>
    /// Data of the meter detail report: one Meter row per meter, the month labels of its reference and
    /// report periods, and its rows of monthly values for the reference period, the scenario, the
    /// baseline, the scenario against the baseline and the avoided usage, demand and cost.
    /// </summary>
    public class MeterDetailReportDataSet : DataSet
    {
        /// <summary>
        /// Tables are added before any relation because each relation reads its columns through the
        /// typed properties, which find tables by name. A relation added first would find no table,
        /// and reading Columns from the null result would throw a NullReferenceException.
        /// </summary>
        public MeterDetailReportDataSet()
        {
            // DataSetName is also the root element name when the DataSet is written with WriteXml.
            DataSetName = "MeterDetailReportDataSet";
            // Properties is the only table with no Meter_Id and no relation. Nothing in this class
            // limits it to one row.
            Tables.Add(new PropertiesDataTable());
            // Meter is the parent side of all nine relations below, so it has to be in Tables
            // before them.
            Tables.Add(new MeterDataTable());
            // The two month-label tables come next, and their relations are the first two added
            // below.
            Tables.Add(new Ref_MonthsDataTable());
            Tables.Add(new Bas_MonthsDataTable());
            // The seven value tables from Reference to CostAvoid each declare their own copy of
            // the same column layout. They share no code, so a change to one is not carried to the
            // others.
            Tables.Add(new ReferenceDataTable());
            Tables.Add(new ScenarioDataTable());
            Tables.Add(new BaselineDataTable());
            Tables.Add(new ScenVsBasDataTable());
            Tables.Add(new UseAvoidDataTable());
            Tables.Add(new DmdAvoidDataTable());
            Tables.Add(new CostAvoidDataTable());
            // The final false means no constraints are created: no unique constraint on Meter.Id
            // and no foreign key on Meter_Id. A child may carry an Id that no meter has, and
            // removing or renumbering a meter leaves its children unchanged. Parent and child keys
            // are both int columns, which DataRelation requires.
            Relations.Add(new DataRelation("Meter_Ref_Months", Meter.Columns["Id"], Ref_Months.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Bas_Months", Meter.Columns["Id"], Bas_Months.Columns["Meter_Id"], false));
            // The relation names are the strings the row classes look up at run time. Renaming one
            // here breaks the matching GetXxxRows method and MeterRow property without any compile
            // error.
            Relations.Add(new DataRelation("Meter_Reference", Meter.Columns["Id"], Reference.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Scenario", Meter.Columns["Id"], Scenario.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Baseline", Meter.Columns["Id"], Baseline.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_ScenVsBas", Meter.Columns["Id"], ScenVsBas.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_UseAvoid", Meter.Columns["Id"], UseAvoid.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_DmdAvoid", Meter.Columns["Id"], DmdAvoid.Columns["Meter_Id"], false));
            // CostAvoid gets the last of the nine relations, all of which pass false for
            // constraint creation.
            Relations.Add(new DataRelation("Meter_CostAvoid", Meter.Columns["Id"], CostAvoid.Columns["Meter_Id"], false));
        }

        /// <summary>
        /// Each accessor looks its table up by name on every call and then casts it. If no table
        /// has that name, the lookup yields null and the cast passes the null on. If a table of
        /// another class held the name, the cast would throw InvalidCastException.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        /// <summary>
        /// The string "Meter" is the same one MeterDataTable passes to its base constructor, and
        /// the two must stay equal. The relations in the constructor read Meter.Columns through
        /// this property.
        /// </summary>
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        /// <summary>
        /// Ref_Months and Bas_Months have the same column layout but are separate types. Swapping
        /// their names here would make the casts throw.
        /// </summary>
        public Ref_MonthsDataTable Ref_Months => (Ref_MonthsDataTable)Tables["Ref_Months"];
        public Bas_MonthsDataTable Bas_Months => (Bas_MonthsDataTable)Tables["Bas_Months"];
        /// <summary>
        /// The seven value-table accessors below work the same way: name lookup, then a cast to the
        /// table's own class.
        /// </summary>
        public ReferenceDataTable Reference => (ReferenceDataTable)Tables["Reference"];
        public ScenarioDataTable Scenario => (ScenarioDataTable)Tables["Scenario"];
        public BaselineDataTable Baseline => (BaselineDataTable)Tables["Baseline"];
        public ScenVsBasDataTable ScenVsBas => (ScenVsBasDataTable)Tables["ScenVsBas"];
        public UseAvoidDataTable UseAvoid => (UseAvoidDataTable)Tables["UseAvoid"];
        public DmdAvoidDataTable DmdAvoid => (DmdAvoidDataTable)Tables["DmdAvoid"];
        public CostAvoidDataTable CostAvoid => (CostAvoidDataTable)Tables["CostAvoid"];

        /// <summary>
        /// Holds report-wide text values with no link to any meter. The column order set here also
        /// fixes the argument order of AddPropertiesRow.
        /// </summary>
        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            /// <summary>
            /// The six string columns are added in the order AddPropertiesRow passes its values.
            /// Reordering or inserting a column here without changing that method sends each value
            /// to the wrong column.
            /// </summary>
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("Header", typeof(string));
                AddColumn("SubHeader", typeof(string));
                AddColumn("Filter", typeof(string));
                AddColumn("Scenario", typeof(string));
                AddColumn("ScenarioVsBaseline", typeof(string));
            }

            /// <summary>
            /// NewRow returns a row that has this table's columns but is not yet in Rows; it joins
            /// the table only through AddPropertiesRow. The cast expects the row to come from
            /// CreateRow below.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            /// <summary>
            /// Rows.Add throws ArgumentException if the row already belongs to this table or
            /// another one, so each prepared row can be added only once.
            /// </summary>
            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// Builds and adds the row in one call and returns it, so the caller does not need
            /// NewPropertiesRow. The six values go to AddRowWithValues by position, matching the
            /// constructor's column order.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string Header, string SubHeader, string Filter, string Scenario, string ScenarioVsBaseline)
            {
                return AddRowWithValues(ProjectName, Header, SubHeader, Filter, Scenario, ScenarioVsBaseline);
            }

            /// <summary>
            /// CreateRow is the row factory that makes rows of this table come back as
            /// PropertiesRow instead of a plain DataRow.
            /// </summary>
            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        /// <summary>
        /// A typed view over one Properties row. Each property reads or writes the cell with the
        /// same name as the property.
        /// </summary>
        public class PropertiesRow : DataRow
        {
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ProjectName
            {
                // The getter casts the cell straight to string. A cell that was never set holds
                // DBNull, and casting that to string throws InvalidCastException.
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

            public string Filter
            {
                get => (string)this["Filter"];
                set => this["Filter"] = value;
            }

            /// <summary>
            /// The Scenario column here is a string on the Properties row and is separate from the
            /// Scenario table.
            /// </summary>
            public string Scenario
            {
                get => (string)this["Scenario"];
                set => this["Scenario"] = value;
            }

            public string ScenarioVsBaseline
            {
                get => (string)this["ScenarioVsBaseline"];
                set => this["ScenarioVsBaseline"] = value;
            }
        }

        /// <summary>
        /// One row per meter. Its Id is the value every child table stores in Meter_Id, and the
        /// report groups child rows by that Id.
        /// </summary>
        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            public MeterDataTable() : base("Meter")
            {
                // AddColumn returns the new column, and it is switched to AutoIncrement so ADO.NET
                // generates Id values itself. With the default seed 0 and step 1, the first three
                // meters get Id 0, 1 and 2. Because the relations create no constraints, nothing
                // here makes Id unique if it is written by hand.
                AddColumn("Id", typeof(int)).AutoIncrement = true;
                AddColumn("MeterName", typeof(string));
                AddColumn("ShortName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("ConsumptionUnit", typeof(string));
                AddColumn("Warning", typeof(string));
            }

            /// <summary>
            /// The row comes from NewRow detached. Because Id is auto-increment, the new row
            /// already carries a generated Id before it is added.
            /// </summary>
            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            /// <summary>
            /// Adds a prepared meter row. If Id was set by hand to a value another meter holds,
            /// child lookups will return the same children for both meters.
            /// </summary>
            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            /// <summary>
            /// The leading null fills the Id position so the list of values lines up with the six
            /// columns. Id is never taken from the caller and is left to the auto-increment.
            /// </summary>
            public MeterRow AddMeterRow(string MeterName, string ShortName, string UtilityName, string ConsumptionUnit, string Warning)
            {
                return AddRowWithValues(null, MeterName, ShortName, UtilityName, ConsumptionUnit, Warning);
            }

            /// <summary>
            /// Makes rows of this table MeterRow instances so the casts in NewMeterRow and in the
            /// child MeterRow properties hold.
            /// </summary>
            protected override MeterRow CreateRow(DataRowBuilder builder) => new MeterRow(builder);
        }

        /// <summary>
        /// Typed view over one meter: its text cells plus one accessor for each of the nine child
        /// tables.
        /// </summary>
        public class MeterRow : DataRow
        {
            internal MeterRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Changing Id after child rows point at it leaves them holding the old value. With no
            /// constraints on the relations, the change does not cascade.
            /// </summary>
            public int Id
            {
                get => (int)this["Id"];
                set => this["Id"] = value;
            }

            /// <summary>
            /// Like the other text getters, this throws InvalidCastException while the cell is
            /// still DBNull.
            /// </summary>
            public string MeterName
            {
                get => (string)this["MeterName"];
                set => this["MeterName"] = value;
            }

            public string ShortName
            {
                get => (string)this["ShortName"];
                set => this["ShortName"] = value;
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

            public string Warning
            {
                get => (string)this["Warning"];
                set => this["Warning"] = value;
            }

            /// <summary>
            /// Returns the Ref_Months rows whose Meter_Id equals this row's Id, or an empty array
            /// if there are none. The relation is found by name on Table.DataSet, so the row's
            /// table must belong to a DataSet that defines "Meter_Ref_Months".
            /// </summary>
            public Ref_MonthsRow[] GetRef_MonthsRows() => (Ref_MonthsRow[])GetChildRows(Table.DataSet.Relations["Meter_Ref_Months"]);

            /// <summary>
            /// Matching is on the key value alone. Bas_Months rows for another meter, or with a
            /// DBNull Meter_Id, never appear in the result.
            /// </summary>
            public Bas_MonthsRow[] GetBas_MonthsRows() => (Bas_MonthsRow[])GetChildRows(Table.DataSet.Relations["Meter_Bas_Months"]);

            /// <summary>
            /// With meter Id 2, this returns every Reference row holding Meter_Id 2, whatever its
            /// RowName or IsMain. The order follows the child table's row order.
            /// </summary>
            public ReferenceRow[] GetReferenceRows() => (ReferenceRow[])GetChildRows(Table.DataSet.Relations["Meter_Reference"]);

            /// <summary>
            /// Returns the Scenario rows for this meter. A child whose Meter_Id matches no meter
            /// never turns up under any meter.
            /// </summary>
            public ScenarioRow[] GetScenarioRows() => (ScenarioRow[])GetChildRows(Table.DataSet.Relations["Meter_Scenario"]);

            /// <summary>
            /// Returns the Baseline rows for this meter, found by the key value through the
            /// "Meter_Baseline" relation.
            /// </summary>
            public BaselineRow[] GetBaselineRows() => (BaselineRow[])GetChildRows(Table.DataSet.Relations["Meter_Baseline"]);

            /// <summary>
            /// Returns the ScenVsBas rows for this meter. Changing a child's Meter_Id moves it to
            /// another meter's result.
            /// </summary>
            public ScenVsBasRow[] GetScenVsBasRows() => (ScenVsBasRow[])GetChildRows(Table.DataSet.Relations["Meter_ScenVsBas"]);

            /// <summary>
            /// Returns the UseAvoid rows for this meter, or an empty array.
            /// </summary>
            public UseAvoidRow[] GetUseAvoidRows() => (UseAvoidRow[])GetChildRows(Table.DataSet.Relations["Meter_UseAvoid"]);

            /// <summary>
            /// Returns the DmdAvoid rows for this meter. The string key must match the relation
            /// name used in the DataSet constructor.
            /// </summary>
            public DmdAvoidRow[] GetDmdAvoidRows() => (DmdAvoidRow[])GetChildRows(Table.DataSet.Relations["Meter_DmdAvoid"]);

            /// <summary>
            /// Returns the CostAvoid rows for this meter, found through the last of the nine
            /// relations.
            /// </summary>
            public CostAvoidRow[] GetCostAvoidRows() => (CostAvoidRow[])GetChildRows(Table.DataSet.Relations["Meter_CostAvoid"]);
        }

        /// <summary>
        /// Twelve DateTime columns next to the meter key. Unlike the value tables, this table has
        /// no RowName or IsMain.
        /// </summary>
        public class Ref_MonthsDataTable : ReportDataTable<Ref_MonthsRow>
        {
            public Ref_MonthsDataTable() : base("Ref_Months")
            {
                // Meter_Id is the first column, so the add method below puts the parent's Id first
                // in its list of values.
                AddColumn("Meter_Id", typeof(int));
                AddColumn("Month1", typeof(DateTime));
                AddColumn("Month2", typeof(DateTime));
                AddColumn("Month3", typeof(DateTime));
                AddColumn("Month4", typeof(DateTime));
                AddColumn("Month5", typeof(DateTime));
                AddColumn("Month6", typeof(DateTime));
                AddColumn("Month7", typeof(DateTime));
                AddColumn("Month8", typeof(DateTime));
                AddColumn("Month9", typeof(DateTime));
                AddColumn("Month10", typeof(DateTime));
                AddColumn("Month11", typeof(DateTime));
                AddColumn("Month12", typeof(DateTime));
            }

            /// <summary>
            /// Returns a detached row. Its Meter_Id stays DBNull until it is set directly or
            /// through MeterRow.
            /// </summary>
            public Ref_MonthsRow NewRef_MonthsRow() => (Ref_MonthsRow)NewRow();

            /// <summary>
            /// Adds a prepared row as is. Nothing checks that its Meter_Id names an existing meter.
            /// </summary>
            public void AddRef_MonthsRow(Ref_MonthsRow row) => Rows.Add(row);

            /// <summary>
            /// Takes the parent meter row, not its Id, and copies the parent's Id cell. If the
            /// parent is null, the ?. operator yields null for that position instead of throwing.
            /// For a meter with Id 2, the list of values is 2 followed by the twelve dates,
            /// thirteen values in all.
            /// </summary>
            public Ref_MonthsRow AddRef_MonthsRow(MeterRow parentMeterRowByMeter_Id, DateTime Month1, DateTime Month2, DateTime Month3, DateTime Month4, DateTime Month5, DateTime Month6, DateTime Month7, DateTime Month8, DateTime Month9, DateTime Month10, DateTime Month11, DateTime Month12)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12);
            }

            /// <summary>
            /// Makes rows of this table Ref_MonthsRow instances, which GetRef_MonthsRows casts its
            /// result to.
            /// </summary>
            protected override Ref_MonthsRow CreateRow(DataRowBuilder builder) => new Ref_MonthsRow(builder);
        }

        public class Ref_MonthsRow : DataRow
        {
            internal Ref_MonthsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Writing Meter_Id directly moves the row to another meter, just as setting MeterRow
            /// does. Nothing checks that a meter with that Id exists.
            /// </summary>
            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            /// <summary>
            /// Each Month getter casts to DateTime, so a cell left unset throws
            /// InvalidCastException when read.
            /// </summary>
            public DateTime Month1
            {
                get => (DateTime)this["Month1"];
                set => this["Month1"] = value;
            }

            public DateTime Month2
            {
                get => (DateTime)this["Month2"];
                set => this["Month2"] = value;
            }

            public DateTime Month3
            {
                get => (DateTime)this["Month3"];
                set => this["Month3"] = value;
            }

            public DateTime Month4
            {
                get => (DateTime)this["Month4"];
                set => this["Month4"] = value;
            }

            public DateTime Month5
            {
                get => (DateTime)this["Month5"];
                set => this["Month5"] = value;
            }

            public DateTime Month6
            {
                get => (DateTime)this["Month6"];
                set => this["Month6"] = value;
            }

            public DateTime Month7
            {
                get => (DateTime)this["Month7"];
                set => this["Month7"] = value;
            }

            public DateTime Month8
            {
                get => (DateTime)this["Month8"];
                set => this["Month8"] = value;
            }

            public DateTime Month9
            {
                get => (DateTime)this["Month9"];
                set => this["Month9"] = value;
            }

            public DateTime Month10
            {
                get => (DateTime)this["Month10"];
                set => this["Month10"] = value;
            }

            public DateTime Month11
            {
                get => (DateTime)this["Month11"];
                set => this["Month11"] = value;
            }

            public DateTime Month12
            {
                get => (DateTime)this["Month12"];
                set => this["Month12"] = value;
            }

            /// <summary>
            /// Get returns the Meter row whose Id equals Meter_Id, or null if none does. Set copies
            /// the given meter's Id into Meter_Id, and setting null clears Meter_Id to DBNull.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Ref_Months"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Ref_Months"]);
            }
        }

        /// <summary>
        /// Same shape as Ref_Months but a separate table with its own relation, so each meter's two
        /// sets of month labels are kept apart.
        /// </summary>
        public class Bas_MonthsDataTable : ReportDataTable<Bas_MonthsRow>
        {
            public Bas_MonthsDataTable() : base("Bas_Months")
            {
                // The key comes first and the twelve DateTime columns follow, the same order
                // AddBas_MonthsRow uses.
                AddColumn("Meter_Id", typeof(int));
                AddColumn("Month1", typeof(DateTime));
                AddColumn("Month2", typeof(DateTime));
                AddColumn("Month3", typeof(DateTime));
                AddColumn("Month4", typeof(DateTime));
                AddColumn("Month5", typeof(DateTime));
                AddColumn("Month6", typeof(DateTime));
                AddColumn("Month7", typeof(DateTime));
                AddColumn("Month8", typeof(DateTime));
                AddColumn("Month9", typeof(DateTime));
                AddColumn("Month10", typeof(DateTime));
                AddColumn("Month11", typeof(DateTime));
                AddColumn("Month12", typeof(DateTime));
            }

            /// <summary>
            /// The detached row needs Meter_Id, or a MeterRow assignment, before it will show up
            /// under any meter.
            /// </summary>
            public Bas_MonthsRow NewBas_MonthsRow() => (Bas_MonthsRow)NewRow();

            public void AddBas_MonthsRow(Bas_MonthsRow row) => Rows.Add(row);

            /// <summary>
            /// As with Ref_Months, the parent's Id goes first and the twelve dates follow in Month1
            /// to Month12 order. A null parent passes null in the key position.
            /// </summary>
            public Bas_MonthsRow AddBas_MonthsRow(MeterRow parentMeterRowByMeter_Id, DateTime Month1, DateTime Month2, DateTime Month3, DateTime Month4, DateTime Month5, DateTime Month6, DateTime Month7, DateTime Month8, DateTime Month9, DateTime Month10, DateTime Month11, DateTime Month12)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12);
            }

            /// <summary>
            /// CreateRow is what makes the cast in NewBas_MonthsRow and in GetBas_MonthsRows
            /// succeed.
            /// </summary>
            protected override Bas_MonthsRow CreateRow(DataRowBuilder builder) => new Bas_MonthsRow(builder);
        }

        public class Bas_MonthsRow : DataRow
        {
            internal Bas_MonthsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// No constraint ties this value to a meter. Setting an Id that no meter holds leaves
            /// the row out of every meter's lookup.
            /// </summary>
            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            /// <summary>
            /// Reading any month before it is set throws, because DBNull cannot be cast to
            /// DateTime.
            /// </summary>
            public DateTime Month1
            {
                get => (DateTime)this["Month1"];
                set => this["Month1"] = value;
            }

            public DateTime Month2
            {
                get => (DateTime)this["Month2"];
                set => this["Month2"] = value;
            }

            public DateTime Month3
            {
                get => (DateTime)this["Month3"];
                set => this["Month3"] = value;
            }

            public DateTime Month4
            {
                get => (DateTime)this["Month4"];
                set => this["Month4"] = value;
            }

            public DateTime Month5
            {
                get => (DateTime)this["Month5"];
                set => this["Month5"] = value;
            }

            public DateTime Month6
            {
                get => (DateTime)this["Month6"];
                set => this["Month6"] = value;
            }

            public DateTime Month7
            {
                get => (DateTime)this["Month7"];
                set => this["Month7"] = value;
            }

            public DateTime Month8
            {
                get => (DateTime)this["Month8"];
                set => this["Month8"] = value;
            }

            public DateTime Month9
            {
                get => (DateTime)this["Month9"];
                set => this["Month9"] = value;
            }

            public DateTime Month10
            {
                get => (DateTime)this["Month10"];
                set => this["Month10"] = value;
            }

            public DateTime Month11
            {
                get => (DateTime)this["Month11"];
                set => this["Month11"] = value;
            }

            public DateTime Month12
            {
                get => (DateTime)this["Month12"];
                set => this["Month12"] = value;
            }

            /// <summary>
            /// Uses the "Meter_Bas_Months" relation. Setting another meter here changes only
            /// Meter_Id and leaves the dates unchanged.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Bas_Months"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Bas_Months"]);
            }
        }

        /// <summary>
        /// Value rows for a meter: a label, twelve double values in columns named like the
        /// month-label columns, and a bool flag. A meter can have any number of these rows.
        /// </summary>
        public class ReferenceDataTable : ReportDataTable<ReferenceRow>
        {
            public ReferenceDataTable() : base("Reference")
            {
                // The columns run Meter_Id, RowName, Month1 to Month12, then IsMain, fifteen in
                // all. AddReferenceRow passes fifteen values in exactly that order.
                AddColumn("Meter_Id", typeof(int));
                AddColumn("RowName", typeof(string));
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
                AddColumn("IsMain", typeof(bool));
            }

            /// <summary>
            /// A detached row from here has no label, values or flag yet, and every typed getter
            /// throws until that cell is set.
            /// </summary>
            public ReferenceRow NewReferenceRow() => (ReferenceRow)NewRow();

            /// <summary>
            /// Adds a prepared Reference row. A second Rows.Add of the same row throws
            /// ArgumentException.
            /// </summary>
            public void AddReferenceRow(ReferenceRow row) => Rows.Add(row);

            /// <summary>
            /// For example, a meter with Id 0, the name "Total", twelve values and true sends 0,
            /// "Total", the twelve values and true, in that order. The months and the flag are
            /// value types, so only the key and RowName can arrive as null.
            /// </summary>
            public ReferenceRow AddReferenceRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, bool IsMain)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, IsMain);
            }

            /// <summary>
            /// Gives Reference rows the ReferenceRow type that GetReferenceRows and NewReferenceRow
            /// cast to.
            /// </summary>
            protected override ReferenceRow CreateRow(DataRowBuilder builder) => new ReferenceRow(builder);
        }

        /// <summary>
        /// Typed view over one Reference row: the meter key, a label, twelve doubles, a flag and
        /// the parent accessor.
        /// </summary>
        public class ReferenceRow : DataRow
        {
            internal ReferenceRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            /// <summary>
            /// RowName is free text. Nothing here keeps it unique per meter, so two rows may share
            /// a label.
            /// </summary>
            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

            /// <summary>
            /// The getter casts straight to double, so a DBNull cell throws InvalidCastException.
            /// NaN and infinities are stored and returned unchecked.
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

            /// <summary>
            /// Stored on each row and not read by any code in this class. Like the other getters,
            /// the cast to bool throws on an unset cell.
            /// </summary>
            public bool IsMain
            {
                get => (bool)this["IsMain"];
                set => this["IsMain"] = value;
            }

            /// <summary>
            /// Get returns null when Meter_Id is DBNull or matches no meter. Set with null clears
            /// the key to DBNull.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Reference"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Reference"]);
            }
        }

        /// <summary>
        /// Same fifteen-column layout as Reference, declared again here. Nothing stops the two
        /// tables from drifting apart.
        /// </summary>
        public class ScenarioDataTable : ReportDataTable<ScenarioRow>
        {
            public ScenarioDataTable() : base("Scenario")
            {
                // Keep these columns in step with AddScenarioRow's parameter order, since values
                // are placed by position.
                AddColumn("Meter_Id", typeof(int));
                AddColumn("RowName", typeof(string));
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
                AddColumn("IsMain", typeof(bool));
            }

            public ScenarioRow NewScenarioRow() => (ScenarioRow)NewRow();

            public void AddScenarioRow(ScenarioRow row) => Rows.Add(row);

            /// <summary>
            /// The parent's Id is read through the indexer, so a MeterRow whose Id cell is DBNull
            /// passes DBNull into Meter_Id.
            /// </summary>
            public ScenarioRow AddScenarioRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, bool IsMain)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, IsMain);
            }

            protected override ScenarioRow CreateRow(DataRowBuilder builder) => new ScenarioRow(builder);
        }

        /// <summary>
        /// Typed view over one Scenario row. Its members match ReferenceRow's, but only the
        /// relation name differs in behaviour.
        /// </summary>
        public class ScenarioRow : DataRow
        {
            internal ScenarioRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

            /// <summary>
            /// Same rules as the other month values: a direct cast to double, with no range check.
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

            public bool IsMain
            {
                get => (bool)this["IsMain"];
                set => this["IsMain"] = value;
            }

            /// <summary>
            /// Linked through "Meter_Scenario". Assigning a meter from a different DataSet is
            /// rejected by SetParentRow.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Scenario"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Scenario"]);
            }
        }

        /// <summary>
        /// The baseline values per meter, with the same column layout as the other value tables.
        /// </summary>
        public class BaselineDataTable : ReportDataTable<BaselineRow>
        {
            public BaselineDataTable() : base("Baseline")
            {
                // The key comes first so AddBaselineRow can put the parent's Id at the head of its
                // list of values.
                AddColumn("Meter_Id", typeof(int));
                AddColumn("RowName", typeof(string));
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
                AddColumn("IsMain", typeof(bool));
            }

            public BaselineRow NewBaselineRow() => (BaselineRow)NewRow();

            public void AddBaselineRow(BaselineRow row) => Rows.Add(row);

            /// <summary>
            /// Copies the parent's Id into Meter_Id. With a null parent, the ?. operator yields
            /// null rather than an exception.
            /// </summary>
            public BaselineRow AddBaselineRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, bool IsMain)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, IsMain);
            }

            protected override BaselineRow CreateRow(DataRowBuilder builder) => new BaselineRow(builder);
        }

        /// <summary>
        /// Typed view over one Baseline row. Its getters throw on unset cells, like the other value
        /// rows.
        /// </summary>
        public class BaselineRow : DataRow
        {
            internal BaselineRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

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

            /// <summary>
            /// The flag is stored per row. Nothing in this class sets or reads it apart from this
            /// accessor.
            /// </summary>
            public bool IsMain
            {
                get => (bool)this["IsMain"];
                set => this["IsMain"] = value;
            }

            /// <summary>
            /// Get returns the parent meter or null. Set rewrites Meter_Id from the given meter's
            /// Id.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Baseline"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Baseline"]);
            }
        }

        /// <summary>
        /// Rows comparing the scenario with the baseline, in the same layout as the other value
        /// tables. No code here works out the values; callers supply all twelve.
        /// </summary>
        public class ScenVsBasDataTable : ReportDataTable<ScenVsBasRow>
        {
            public ScenVsBasDataTable() : base("ScenVsBas")
            {
                AddColumn("Meter_Id", typeof(int));
                AddColumn("RowName", typeof(string));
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
                AddColumn("IsMain", typeof(bool));
            }

            public ScenVsBasRow NewScenVsBasRow() => (ScenVsBasRow)NewRow();

            public void AddScenVsBasRow(ScenVsBasRow row) => Rows.Add(row);

            /// <summary>
            /// Values go in by position: key, name, Month1 to Month12, flag. Swapping two arguments
            /// of the same type is not caught.
            /// </summary>
            public ScenVsBasRow AddScenVsBasRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, bool IsMain)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, IsMain);
            }

            protected override ScenVsBasRow CreateRow(DataRowBuilder builder) => new ScenVsBasRow(builder);
        }

        /// <summary>
        /// Typed view over one ScenVsBas row, linked to its meter through "Meter_ScenVsBas".
        /// </summary>
        public class ScenVsBasRow : DataRow
        {
            internal ScenVsBasRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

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

            public bool IsMain
            {
                get => (bool)this["IsMain"];
                set => this["IsMain"] = value;
            }

            /// <summary>
            /// Reads the parent through the named relation each time. A Meter_Id with no matching
            /// meter gives null, not an exception.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_ScenVsBas"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_ScenVsBas"]);
            }
        }

        /// <summary>
        /// Avoided usage rows per meter, with the same fifteen columns as the other value tables.
        /// </summary>
        public class UseAvoidDataTable : ReportDataTable<UseAvoidRow>
        {
            public UseAvoidDataTable() : base("UseAvoid")
            {
                AddColumn("Meter_Id", typeof(int));
                AddColumn("RowName", typeof(string));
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
                AddColumn("IsMain", typeof(bool));
            }

            public UseAvoidRow NewUseAvoidRow() => (UseAvoidRow)NewRow();

            public void AddUseAvoidRow(UseAvoidRow row) => Rows.Add(row);

            /// <summary>
            /// As in the other value tables, the parent's Id is copied at call time. Changing the
            /// meter's Id later does not update this row.
            /// </summary>
            public UseAvoidRow AddUseAvoidRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, bool IsMain)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, IsMain);
            }

            protected override UseAvoidRow CreateRow(DataRowBuilder builder) => new UseAvoidRow(builder);
        }

        /// <summary>
        /// Typed view over one UseAvoid row. Each Month property casts its cell to double.
        /// </summary>
        public class UseAvoidRow : DataRow
        {
            internal UseAvoidRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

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

            public bool IsMain
            {
                get => (bool)this["IsMain"];
                set => this["IsMain"] = value;
            }

            /// <summary>
            /// Setting null clears Meter_Id to DBNull, which removes the row from every meter's
            /// GetUseAvoidRows result.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_UseAvoid"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_UseAvoid"]);
            }
        }

        /// <summary>
        /// Avoided demand rows per meter, with the same fifteen-column layout.
        /// </summary>
        public class DmdAvoidDataTable : ReportDataTable<DmdAvoidRow>
        {
            public DmdAvoidDataTable() : base("DmdAvoid")
            {
                AddColumn("Meter_Id", typeof(int));
                AddColumn("RowName", typeof(string));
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
                AddColumn("IsMain", typeof(bool));
            }

            public DmdAvoidRow NewDmdAvoidRow() => (DmdAvoidRow)NewRow();

            public void AddDmdAvoidRow(DmdAvoidRow row) => Rows.Add(row);

            /// <summary>
            /// Fifteen values in column order. A meter with Id 1 yields a row whose Meter_Id is 1
            /// and which GetDmdAvoidRows on that meter returns.
            /// </summary>
            public DmdAvoidRow AddDmdAvoidRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, bool IsMain)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, IsMain);
            }

            protected override DmdAvoidRow CreateRow(DataRowBuilder builder) => new DmdAvoidRow(builder);
        }

        /// <summary>
        /// Typed view over one DmdAvoid row, whose getters throw on DBNull cells.
        /// </summary>
        public class DmdAvoidRow : DataRow
        {
            internal DmdAvoidRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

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

            public bool IsMain
            {
                get => (bool)this["IsMain"];
                set => this["IsMain"] = value;
            }

            /// <summary>
            /// Linked through "Meter_DmdAvoid". The relation must be in the row's DataSet, or the
            /// lookup yields null and the parent call fails.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_DmdAvoid"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_DmdAvoid"]);
            }
        }

        /// <summary>
        /// Avoided cost rows per meter, the last of the seven tables sharing one layout.
        /// </summary>
        public class CostAvoidDataTable : ReportDataTable<CostAvoidRow>
        {
            public CostAvoidDataTable() : base("CostAvoid")
            {
                AddColumn("Meter_Id", typeof(int));
                AddColumn("RowName", typeof(string));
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
                AddColumn("IsMain", typeof(bool));
            }

            public CostAvoidRow NewCostAvoidRow() => (CostAvoidRow)NewRow();

            public void AddCostAvoidRow(CostAvoidRow row) => Rows.Add(row);

            /// <summary>
            /// Copies the parent's Id cell, or passes null for a null parent, then the label,
            /// twelve values and flag in column order.
            /// </summary>
            public CostAvoidRow AddCostAvoidRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, bool IsMain)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, IsMain);
            }

            protected override CostAvoidRow CreateRow(DataRowBuilder builder) => new CostAvoidRow(builder);
        }

        /// <summary>
        /// Typed view over one CostAvoid row, with the same members as the other value rows.
        /// </summary>
        public class CostAvoidRow : DataRow
        {
            internal CostAvoidRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Meter_Id
            {
                get => (int)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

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

            public bool IsMain
            {
                get => (bool)this["IsMain"];
                set => this["IsMain"] = value;
            }

            /// <summary>
            /// Get returns the meter whose Id equals Meter_Id, or null. Set writes the meter's Id
            /// into Meter_Id through the "Meter_CostAvoid" relation.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_CostAvoid"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_CostAvoid"]);
            }
        }
    }
}

/*
 * Holds the data of one baseline breakout report in memory as typed tables: Meter is the parent,
 * and each of the seven other tables points at a Meter row through its Meter_Id column. Each table
 * class declares its columns, builds its own row type and offers add methods that take either a
 * built row or one value per column. Each row type reads and writes its columns by name and
 * reaches its parent or children through relations that the dataset constructor creates. That
 * constructor must run before any row navigation, because the navigation looks those relations up
 * by name.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.BaselineBreakoutReport
{
    /// <summary>
    /// Data of the baseline breakout report: a usage and a cost Meter row per meter and report year, the
    /// month labels of the reference and baseline periods, the rows of reference, adjustments and
    /// baseline values per month, and the chart points of the reference, baseline and adjustments.
    /// </summary>
    public class BaselineBreakoutReportDataSet : DataSet
    {
        /// <summary>
        /// All eight tables are added before any relation, because each relation reads its columns
        /// through the table properties, which find tables by name and would return null for a
        /// table not yet added.
        /// </summary>
        public BaselineBreakoutReportDataSet()
        {
            // DataSet uses this name as the root element when the dataset is written as XML, so
            // changing it changes that output.
            DataSetName = "BaselineBreakoutReportDataSet";
            Tables.Add(new MeterDataTable());
            Tables.Add(new Ref_MonthsDataTable());
            Tables.Add(new Bas_MonthsDataTable());
            Tables.Add(new ReferenceDataTable());
            Tables.Add(new BaselineDataTable());
            Tables.Add(new Chart_Ref_TableDataTable());
            Tables.Add(new Chart_Bas_TableDataTable());
            Tables.Add(new Chart_Mods_TableDataTable());
            // The final false creates no unique constraint on Meter.Id and no foreign key on the
            // child's Meter_Id. Rows can therefore be added in any order, a child may carry a
            // Meter_Id that no Meter row has, and two Meter rows may share an Id. Children are
            // matched by equal key value, so Meter rows that share an Id also share their
            // children.
            Relations.Add(new DataRelation("Meter_Ref_Months", Meter.Columns["Id"], Ref_Months.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Bas_Months", Meter.Columns["Id"], Bas_Months.Columns["Meter_Id"], false));
            // These relation names are the keys that the Get...Rows methods and the MeterRow
            // properties look up on every call, so a renamed relation must be renamed there as
            // well.
            Relations.Add(new DataRelation("Meter_Reference", Meter.Columns["Id"], Reference.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Baseline", Meter.Columns["Id"], Baseline.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Chart_Ref_Table", Meter.Columns["Id"], Chart_Ref_Table.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Chart_Bas_Table", Meter.Columns["Id"], Chart_Bas_Table.Columns["Meter_Id"], false));
            Relations.Add(new DataRelation("Meter_Chart_Mods_Table", Meter.Columns["Id"], Chart_Mods_Table.Columns["Meter_Id"], false));
        }

        /// <summary>
        /// Each property finds its table by name each time it is read. The collection's indexer
        /// gives null for a name it lacks, and the cast lets that null through, so the string here
        /// must stay the name the table class is created with.
        /// </summary>
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        public Ref_MonthsDataTable Ref_Months => (Ref_MonthsDataTable)Tables["Ref_Months"];
        public Bas_MonthsDataTable Bas_Months => (Bas_MonthsDataTable)Tables["Bas_Months"];
        public ReferenceDataTable Reference => (ReferenceDataTable)Tables["Reference"];
        public BaselineDataTable Baseline => (BaselineDataTable)Tables["Baseline"];
        public Chart_Ref_TableDataTable Chart_Ref_Table => (Chart_Ref_TableDataTable)Tables["Chart_Ref_Table"];
        public Chart_Bas_TableDataTable Chart_Bas_Table => (Chart_Bas_TableDataTable)Tables["Chart_Bas_Table"];
        public Chart_Mods_TableDataTable Chart_Mods_Table => (Chart_Mods_TableDataTable)Tables["Chart_Mods_Table"];

        /// <summary>
        /// Parent of the report. Its Id is the value that every other table's Meter_Id must equal
        /// for a row to appear under it.
        /// </summary>
        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            /// <summary>
            /// AddMeterRow passes its thirteen values in this same column order, starting with Id.
            /// </summary>
            public MeterDataTable() : base("Meter")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Caption", typeof(string));
                AddColumn("ShortCaption", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("ConsumptionUnit", typeof(string));
                AddColumn("BaselineFormula", typeof(string));
                AddColumn("HasBaseload", typeof(bool));
                AddColumn("HasCooling", typeof(bool));
                AddColumn("HasHeating", typeof(bool));
                AddColumn("Var1Name", typeof(string));
                AddColumn("Var2Name", typeof(string));
                AddColumn("Var3Name", typeof(string));
                AddColumn("Warning", typeof(string));
            }

            /// <summary>
            /// Returns a detached row that starts with the column defaults. It joins the table only
            /// through AddMeterRow, and until each column is set, reading it through the typed
            /// properties can fail.
            /// </summary>
            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            /// <summary>
            /// Rows.Add throws ArgumentException if the row already belongs to this table or to
            /// another one.
            /// </summary>
            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            /// <summary>
            /// Builds and adds the row in one call and returns it, so a caller can pass it straight
            /// on as the parent of child rows.
            /// </summary>
            public MeterRow AddMeterRow(long Id, string Caption, string ShortCaption, string UtilityName, string ConsumptionUnit, string BaselineFormula, bool HasBaseload, bool HasCooling, bool HasHeating, string Var1Name, string Var2Name, string Var3Name, string Warning)
            {
                return AddRowWithValues(Id, Caption, ShortCaption, UtilityName, ConsumptionUnit, BaselineFormula, HasBaseload, HasCooling, HasHeating, Var1Name, Var2Name, Var3Name, Warning);
            }

            /// <summary>
            /// Rows of this table are built as MeterRow here, and NewMeterRow and the child row
            /// MeterRow getters cast to that type.
            /// </summary>
            protected override MeterRow CreateRow(DataRowBuilder builder) => new MeterRow(builder);
        }

        /// <summary>
        /// Typed view of one Meter row. Each property reads and writes the column of the same name,
        /// and each Get...Rows method returns the rows of one child table whose Meter_Id equals
        /// this row's Id.
        /// </summary>
        public class MeterRow : DataRow
        {
            /// <summary>
            /// Internal, so code outside the assembly cannot construct a row directly and gets one
            /// only through NewMeterRow or AddMeterRow.
            /// </summary>
            internal MeterRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                // Unboxes the stored value, so it throws InvalidCastException while the column
                // holds DBNull, as on a new row whose Id was never set.
                get => (long)this["Id"];
                set => this["Id"] = value;
            }

            public string Caption
            {
                // Casting DBNull to string also throws, so a string column left unset is not read
                // back as null.
                get => (string)this["Caption"];
                set => this["Caption"] = value;
            }

            public string ShortCaption
            {
                get => (string)this["ShortCaption"];
                set => this["ShortCaption"] = value;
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

            public string BaselineFormula
            {
                get => (string)this["BaselineFormula"];
                set => this["BaselineFormula"] = value;
            }

            public bool HasBaseload
            {
                // Same rule for the bool flags: an unset flag throws rather than reading as false.
                get => (bool)this["HasBaseload"];
                set => this["HasBaseload"] = value;
            }

            public bool HasCooling
            {
                get => (bool)this["HasCooling"];
                set => this["HasCooling"] = value;
            }

            public bool HasHeating
            {
                get => (bool)this["HasHeating"];
                set => this["HasHeating"] = value;
            }

            public string Var1Name
            {
                get => (string)this["Var1Name"];
                set => this["Var1Name"] = value;
            }

            public string Var2Name
            {
                get => (string)this["Var2Name"];
                set => this["Var2Name"] = value;
            }

            public string Var3Name
            {
                get => (string)this["Var3Name"];
                set => this["Var3Name"] = value;
            }

            public string Warning
            {
                // Warning follows the same rule as every other column: it needs a value before
                // this getter is used.
                get => (string)this["Warning"];
                set => this["Warning"] = value;
            }

            /// <summary>
            /// Returns the child rows whose Meter_Id equals this row's Id, or an empty array when
            /// there are none. Table.DataSet must be the dataset that holds this relation, or the
            /// lookup fails.
            /// </summary>
            public Ref_MonthsRow[] GetRef_MonthsRows() => (Ref_MonthsRow[])GetChildRows(Table.DataSet.Relations["Meter_Ref_Months"]);

            public Bas_MonthsRow[] GetBas_MonthsRows() => (Bas_MonthsRow[])GetChildRows(Table.DataSet.Relations["Meter_Bas_Months"]);

            public ReferenceRow[] GetReferenceRows() => (ReferenceRow[])GetChildRows(Table.DataSet.Relations["Meter_Reference"]);

            public BaselineRow[] GetBaselineRows() => (BaselineRow[])GetChildRows(Table.DataSet.Relations["Meter_Baseline"]);

            public Chart_Ref_TableRow[] GetChart_Ref_TableRows() => (Chart_Ref_TableRow[])GetChildRows(Table.DataSet.Relations["Meter_Chart_Ref_Table"]);

            public Chart_Bas_TableRow[] GetChart_Bas_TableRows() => (Chart_Bas_TableRow[])GetChildRows(Table.DataSet.Relations["Meter_Chart_Bas_Table"]);

            /// <summary>
            /// Each of the seven getters here is tied to a single relation name; adding a child
            /// table needs a new relation in the constructor and a new method of this shape.
            /// </summary>
            public Chart_Mods_TableRow[] GetChart_Mods_TableRows() => (Chart_Mods_TableRow[])GetChildRows(Table.DataSet.Relations["Meter_Chart_Mods_Table"]);
        }

        /// <summary>
        /// Same Meter_Id key as the other children, but Month1 to Month12 and Total all hold text
        /// here, unlike the double columns of Reference.
        /// </summary>
        public class Ref_MonthsDataTable : ReportDataTable<Ref_MonthsRow>
        {
            /// <summary>
            /// Meter_Id comes first, and the add method below passes the parent's Id as its first
            /// value.
            /// </summary>
            public Ref_MonthsDataTable() : base("Ref_Months")
            {
                AddColumn("Meter_Id", typeof(long));
                AddColumn("Month1", typeof(string));
                AddColumn("Month2", typeof(string));
                AddColumn("Month3", typeof(string));
                AddColumn("Month4", typeof(string));
                AddColumn("Month5", typeof(string));
                AddColumn("Month6", typeof(string));
                AddColumn("Month7", typeof(string));
                AddColumn("Month8", typeof(string));
                AddColumn("Month9", typeof(string));
                AddColumn("Month10", typeof(string));
                AddColumn("Month11", typeof(string));
                AddColumn("Month12", typeof(string));
                AddColumn("Total", typeof(string));
            }

            public Ref_MonthsRow NewRef_MonthsRow() => (Ref_MonthsRow)NewRow();

            public void AddRef_MonthsRow(Ref_MonthsRow row) => Rows.Add(row);

            /// <summary>
            /// Takes the parent row rather than an Id and copies the parent's current Id. With no
            /// constraint there is no cascade, so a later change to that Id leaves this row holding
            /// the old value. A null parent passes null for Meter_Id instead of failing.
            /// </summary>
            public Ref_MonthsRow AddRef_MonthsRow(MeterRow parentMeterRowByMeter_Id, string Month1, string Month2, string Month3, string Month4, string Month5, string Month6, string Month7, string Month8, string Month9, string Month10, string Month11, string Month12, string Total)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, Total);
            }

            /// <summary>
            /// Builds this table's rows as Ref_MonthsRow, the type that NewRef_MonthsRow and
            /// GetRef_MonthsRows cast to.
            /// </summary>
            protected override Ref_MonthsRow CreateRow(DataRowBuilder builder) => new Ref_MonthsRow(builder);
        }

        public class Ref_MonthsRow : DataRow
        {
            internal Ref_MonthsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string Month1
            {
                get => (string)this["Month1"];
                set => this["Month1"] = value;
            }

            public string Month2
            {
                get => (string)this["Month2"];
                set => this["Month2"] = value;
            }

            public string Month3
            {
                get => (string)this["Month3"];
                set => this["Month3"] = value;
            }

            public string Month4
            {
                get => (string)this["Month4"];
                set => this["Month4"] = value;
            }

            public string Month5
            {
                get => (string)this["Month5"];
                set => this["Month5"] = value;
            }

            public string Month6
            {
                get => (string)this["Month6"];
                set => this["Month6"] = value;
            }

            public string Month7
            {
                get => (string)this["Month7"];
                set => this["Month7"] = value;
            }

            public string Month8
            {
                get => (string)this["Month8"];
                set => this["Month8"] = value;
            }

            public string Month9
            {
                get => (string)this["Month9"];
                set => this["Month9"] = value;
            }

            public string Month10
            {
                get => (string)this["Month10"];
                set => this["Month10"] = value;
            }

            public string Month11
            {
                get => (string)this["Month11"];
                set => this["Month11"] = value;
            }

            public string Month12
            {
                get => (string)this["Month12"];
                set => this["Month12"] = value;
            }

            /// <summary>
            /// Total is text like the month columns; nothing here computes it from them.
            /// </summary>
            public string Total
            {
                get => (string)this["Total"];
                set => this["Total"] = value;
            }

            /// <summary>
            /// The getter returns the Meter row whose Id equals Meter_Id, or null if none does. The
            /// setter copies the given row's Id into Meter_Id, so the link follows the key value
            /// and not the object.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Ref_Months"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Ref_Months"]);
            }
        }

        /// <summary>
        /// Same columns as Ref_Months, but it is a separate table reached only through its own
        /// relation and GetBas_MonthsRows.
        /// </summary>
        public class Bas_MonthsDataTable : ReportDataTable<Bas_MonthsRow>
        {
            public Bas_MonthsDataTable() : base("Bas_Months")
            {
                AddColumn("Meter_Id", typeof(long));
                AddColumn("Month1", typeof(string));
                AddColumn("Month2", typeof(string));
                AddColumn("Month3", typeof(string));
                AddColumn("Month4", typeof(string));
                AddColumn("Month5", typeof(string));
                AddColumn("Month6", typeof(string));
                AddColumn("Month7", typeof(string));
                AddColumn("Month8", typeof(string));
                AddColumn("Month9", typeof(string));
                AddColumn("Month10", typeof(string));
                AddColumn("Month11", typeof(string));
                AddColumn("Month12", typeof(string));
                AddColumn("Total", typeof(string));
            }

            public Bas_MonthsRow NewBas_MonthsRow() => (Bas_MonthsRow)NewRow();

            public void AddBas_MonthsRow(Bas_MonthsRow row) => Rows.Add(row);

            /// <summary>
            /// Mirrors AddRef_MonthsRow: the parent's Id is copied once, and a null parent passes
            /// null for Meter_Id.
            /// </summary>
            public Bas_MonthsRow AddBas_MonthsRow(MeterRow parentMeterRowByMeter_Id, string Month1, string Month2, string Month3, string Month4, string Month5, string Month6, string Month7, string Month8, string Month9, string Month10, string Month11, string Month12, string Total)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, Total);
            }

            protected override Bas_MonthsRow CreateRow(DataRowBuilder builder) => new Bas_MonthsRow(builder);
        }

        public class Bas_MonthsRow : DataRow
        {
            internal Bas_MonthsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string Month1
            {
                get => (string)this["Month1"];
                set => this["Month1"] = value;
            }

            public string Month2
            {
                get => (string)this["Month2"];
                set => this["Month2"] = value;
            }

            public string Month3
            {
                get => (string)this["Month3"];
                set => this["Month3"] = value;
            }

            public string Month4
            {
                get => (string)this["Month4"];
                set => this["Month4"] = value;
            }

            public string Month5
            {
                get => (string)this["Month5"];
                set => this["Month5"] = value;
            }

            public string Month6
            {
                get => (string)this["Month6"];
                set => this["Month6"] = value;
            }

            public string Month7
            {
                get => (string)this["Month7"];
                set => this["Month7"] = value;
            }

            public string Month8
            {
                get => (string)this["Month8"];
                set => this["Month8"] = value;
            }

            public string Month9
            {
                get => (string)this["Month9"];
                set => this["Month9"] = value;
            }

            public string Month10
            {
                get => (string)this["Month10"];
                set => this["Month10"] = value;
            }

            public string Month11
            {
                get => (string)this["Month11"];
                set => this["Month11"] = value;
            }

            public string Month12
            {
                get => (string)this["Month12"];
                set => this["Month12"] = value;
            }

            public string Total
            {
                get => (string)this["Total"];
                set => this["Total"] = value;
            }

            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Bas_Months"]);
                // Setting this property rewrites Meter_Id through the Meter_Bas_Months relation;
                // it does not touch the other child tables of the same Meter row.
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Bas_Months"]);
            }
        }

        /// <summary>
        /// Numeric monthly values. Nothing limits how many rows a Meter row may own here, and
        /// RowName tells those rows apart.
        /// </summary>
        public class ReferenceDataTable : ReportDataTable<ReferenceRow>
        {
            public ReferenceDataTable() : base("Reference")
            {
                AddColumn("Meter_Id", typeof(long));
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
                AddColumn("Total", typeof(double));
            }

            public ReferenceRow NewReferenceRow() => (ReferenceRow)NewRow();

            public void AddReferenceRow(ReferenceRow row) => Rows.Add(row);

            /// <summary>
            /// Every month and Total is a plain double with no null form, so each row gets all
            /// twelve months and a Total. Total is stored as given and is not summed from the
            /// months here.
            /// </summary>
            public ReferenceRow AddReferenceRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, double Total)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, Total);
            }

            protected override ReferenceRow CreateRow(DataRowBuilder builder) => new ReferenceRow(builder);
        }

        public class ReferenceRow : DataRow
        {
            internal ReferenceRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string RowName
            {
                get => (string)this["RowName"];
                set => this["RowName"] = value;
            }

            public double Month1
            {
                // Unboxes to double and throws on DBNull, like every getter here; a NaN stored in
                // the column reads back as NaN.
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

            public double Total
            {
                get => (double)this["Total"];
                // Total is an ordinary stored column, so changing a month value through these
                // setters leaves Total as it was.
                set => this["Total"] = value;
            }

            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Reference"]);
                // Navigates through Meter_Reference only; the Baseline rows of the same Meter row
                // are reached from MeterRow.GetBaselineRows.
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Reference"]);
            }
        }

        /// <summary>
        /// Same fourteen columns as Reference, kept apart by its own table name and relation so
        /// that the two sets of rows never mix.
        /// </summary>
        public class BaselineDataTable : ReportDataTable<BaselineRow>
        {
            public BaselineDataTable() : base("Baseline")
            {
                AddColumn("Meter_Id", typeof(long));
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
                AddColumn("Total", typeof(double));
            }

            public BaselineRow NewBaselineRow() => (BaselineRow)NewRow();

            public void AddBaselineRow(BaselineRow row) => Rows.Add(row);

            /// <summary>
            /// Parameters and column order match AddReferenceRow, and the parent's Id is copied the
            /// same way.
            /// </summary>
            public BaselineRow AddBaselineRow(MeterRow parentMeterRowByMeter_Id, string RowName, double Month1, double Month2, double Month3, double Month4, double Month5, double Month6, double Month7, double Month8, double Month9, double Month10, double Month11, double Month12, double Total)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], RowName, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, Total);
            }

            protected override BaselineRow CreateRow(DataRowBuilder builder) => new BaselineRow(builder);
        }

        public class BaselineRow : DataRow
        {
            internal BaselineRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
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

            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Baseline"]);
                // Same pattern as the other MeterRow properties, here tied to Meter_Baseline.
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Baseline"]);
            }
        }

        /// <summary>
        /// One row per chart point: a text label, an int YearMonth, a double value and an int
        /// Color, keyed to a Meter row by Meter_Id.
        /// </summary>
        public class Chart_Ref_TableDataTable : ReportDataTable<Chart_Ref_TableRow>
        {
            public Chart_Ref_TableDataTable() : base("Chart_Ref_Table")
            {
                AddColumn("Meter_Id", typeof(long));
                AddColumn("MonthLabel", typeof(string));
                AddColumn("YearMonth", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Color", typeof(int));
            }

            public Chart_Ref_TableRow NewChart_Ref_TableRow() => (Chart_Ref_TableRow)NewRow();

            public void AddChart_Ref_TableRow(Chart_Ref_TableRow row) => Rows.Add(row);

            /// <summary>
            /// Passes five values, starting with the parent's copied Id; YearMonth and Color go in
            /// as given ints.
            /// </summary>
            public Chart_Ref_TableRow AddChart_Ref_TableRow(MeterRow parentMeterRowByMeter_Id, string MonthLabel, int YearMonth, double DataValue, int Color)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], MonthLabel, YearMonth, DataValue, Color);
            }

            protected override Chart_Ref_TableRow CreateRow(DataRowBuilder builder) => new Chart_Ref_TableRow(builder);
        }

        public class Chart_Ref_TableRow : DataRow
        {
            internal Chart_Ref_TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string MonthLabel
            {
                get => (string)this["MonthLabel"];
                set => this["MonthLabel"] = value;
            }

            public int YearMonth
            {
                // The column is typed int, so the value unboxes straight to int; DBNull here
                // throws like the other getters.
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
                // Color is stored and read as a plain int; nothing in the dataset checks its
                // range.
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Chart_Ref_Table"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Chart_Ref_Table"]);
            }
        }

        /// <summary>
        /// Same five columns as Chart_Ref_Table, held apart under its own relation so that the two
        /// series stay separate per Meter row.
        /// </summary>
        public class Chart_Bas_TableDataTable : ReportDataTable<Chart_Bas_TableRow>
        {
            public Chart_Bas_TableDataTable() : base("Chart_Bas_Table")
            {
                AddColumn("Meter_Id", typeof(long));
                AddColumn("MonthLabel", typeof(string));
                AddColumn("YearMonth", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Color", typeof(int));
            }

            public Chart_Bas_TableRow NewChart_Bas_TableRow() => (Chart_Bas_TableRow)NewRow();

            public void AddChart_Bas_TableRow(Chart_Bas_TableRow row) => Rows.Add(row);

            /// <summary>
            /// Same shape as AddChart_Ref_TableRow, writing to this table instead.
            /// </summary>
            public Chart_Bas_TableRow AddChart_Bas_TableRow(MeterRow parentMeterRowByMeter_Id, string MonthLabel, int YearMonth, double DataValue, int Color)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], MonthLabel, YearMonth, DataValue, Color);
            }

            protected override Chart_Bas_TableRow CreateRow(DataRowBuilder builder) => new Chart_Bas_TableRow(builder);
        }

        public class Chart_Bas_TableRow : DataRow
        {
            internal Chart_Bas_TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string MonthLabel
            {
                get => (string)this["MonthLabel"];
                set => this["MonthLabel"] = value;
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

            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Chart_Bas_Table"]);
                // Tied to Meter_Chart_Bas_Table; setting it moves this chart point under another
                // Meter row by rewriting Meter_Id.
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Chart_Bas_Table"]);
            }
        }

        /// <summary>
        /// Eleven columns: Meter_Id, then MonthLabel and YearMonth to place the point, then eight
        /// doubles from Deviation to RateChangeTotal, each stored on its own.
        /// </summary>
        public class Chart_Mods_TableDataTable : ReportDataTable<Chart_Mods_TableRow>
        {
            public Chart_Mods_TableDataTable() : base("Chart_Mods_Table")
            {
                AddColumn("Meter_Id", typeof(long));
                AddColumn("MonthLabel", typeof(string));
                AddColumn("YearMonth", typeof(int));
                AddColumn("Deviation", typeof(double));
                AddColumn("Baseload", typeof(double));
                AddColumn("CDD", typeof(double));
                AddColumn("HDD", typeof(double));
                AddColumn("TyCooling", typeof(double));
                AddColumn("TyHeating", typeof(double));
                AddColumn("RateChange", typeof(double));
                AddColumn("RateChangeTotal", typeof(double));
            }

            public Chart_Mods_TableRow NewChart_Mods_TableRow() => (Chart_Mods_TableRow)NewRow();

            public void AddChart_Mods_TableRow(Chart_Mods_TableRow row) => Rows.Add(row);

            /// <summary>
            /// Passes eleven values in column order, the parent's Id first, and returns the added
            /// row.
            /// </summary>
            public Chart_Mods_TableRow AddChart_Mods_TableRow(MeterRow parentMeterRowByMeter_Id, string MonthLabel, int YearMonth, double Deviation, double Baseload, double CDD, double HDD, double TyCooling, double TyHeating, double RateChange, double RateChangeTotal)
            {
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], MonthLabel, YearMonth, Deviation, Baseload, CDD, HDD, TyCooling, TyHeating, RateChange, RateChangeTotal);
            }

            /// <summary>
            /// Builds Chart_Mods_TableRow, the type that GetChart_Mods_TableRows and
            /// NewChart_Mods_TableRow cast to.
            /// </summary>
            protected override Chart_Mods_TableRow CreateRow(DataRowBuilder builder) => new Chart_Mods_TableRow(builder);
        }

        public class Chart_Mods_TableRow : DataRow
        {
            internal Chart_Mods_TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string MonthLabel
            {
                get => (string)this["MonthLabel"];
                set => this["MonthLabel"] = value;
            }

            public int YearMonth
            {
                get => (int)this["YearMonth"];
                set => this["YearMonth"] = value;
            }

            public double Deviation
            {
                // Deviation and the seven doubles after it are independent stored values; nothing
                // here derives one from another.
                get => (double)this["Deviation"];
                set => this["Deviation"] = value;
            }

            public double Baseload
            {
                get => (double)this["Baseload"];
                set => this["Baseload"] = value;
            }

            public double CDD
            {
                get => (double)this["CDD"];
                set => this["CDD"] = value;
            }

            public double HDD
            {
                get => (double)this["HDD"];
                set => this["HDD"] = value;
            }

            public double TyCooling
            {
                get => (double)this["TyCooling"];
                set => this["TyCooling"] = value;
            }

            public double TyHeating
            {
                get => (double)this["TyHeating"];
                set => this["TyHeating"] = value;
            }

            public double RateChange
            {
                get => (double)this["RateChange"];
                set => this["RateChange"] = value;
            }

            public double RateChangeTotal
            {
                // RateChangeTotal is stored as given and is not accumulated from RateChange by
                // this code.
                get => (double)this["RateChangeTotal"];
                set => this["RateChangeTotal"] = value;
            }

            public MeterRow MeterRow
            {
                // Returns null when no Meter row has this Meter_Id, which the missing foreign key
                // allows, so callers must handle a null parent.
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Chart_Mods_Table"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Chart_Mods_Table"]);
            }
        }
    }
}

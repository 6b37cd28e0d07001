/*
 * Defines a typed ADO.NET DataSet that holds the results of the time across scenarios report in
 * eleven tables. It adds eight relations, each running from Parent.Id to a child table's Parent_Id
 * column. The relations are built without constraints, so a link between rows exists only as
 * matching values. Each nested table class declares its columns in a fixed order, and its
 * positional Add method must follow that order. Each row class wraps column access in typed
 * properties. Producers add a Parent row first and then pass it to the child Add methods, so each
 * child stores the parent's generated Id.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport
{
    /// <summary>
    /// Data of the time across scenarios report: one Parent row per item and report unit, under it one
    /// Details row per scenario and year (columns 1 to 12 the months in project-year order, 13 the total,
    /// 14 to 17 the quarters), the decade rows (columns 2 to 11 the years), the chart points of the
    /// scenarios and of their difference, and the events of the period.
    /// </summary>
    public class TimeAcrossScenariosReportDataSet : DataSet
    {
        /// <summary>
        /// All tables are added before any relation is built. The Parent, Details and other
        /// accessors used in the relation lines look their tables up by name in Tables. A table
        /// that is not yet added yields null there, and reading Columns on it would throw. Moving a
        /// relation above the table it refers to breaks construction.
        /// </summary>
        public TimeAcrossScenariosReportDataSet()
        {
            // DataSetName is the name used as the root element when the DataSet is written with
            // WriteXml or its schema with WriteXmlSchema.
            DataSetName = "TimeAcrossScenariosReportDataSet";
            // Properties is joined to no other table by any relation, so its rows are read
            // directly from the table and never through a Parent row.
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new ParentDataTable());
            Tables.Add(new DetailsDataTable());
            // Details_Yearly is added as a table of its own beside Details, so each Parent row can
            // reach its month rows and its decade rows through two separate relations.
            Tables.Add(new Details_YearlyDataTable());
            Tables.Add(new ChartTable_MonthlyDataTable());
            Tables.Add(new ChartTable_QuarterlyDataTable());
            Tables.Add(new ChartTable_YearlyDataTable());
            Tables.Add(new DiffTable_MonthlyDataTable());
            Tables.Add(new DiffTable_QuarterlyDataTable());
            Tables.Add(new DiffTable_YearlyDataTable());
            // EventItems also stands outside every relation. Its LevelId column is tied to no
            // column here, so any matching of events to other rows has to be done by value in the
            // consumer.
            Tables.Add(new EventItemsDataTable());
            // The final false stops DataRelation from creating a UniqueConstraint on Parent.Id and
            // a ForeignKeyConstraint on Details.Parent_Id. So a child may hold a Parent_Id that
            // matches no Parent row, or hold none, without an exception. Deleting a Parent row
            // also leaves its children in place. GetChildRows and GetParentRow still match rows by
            // equal values. Both columns must keep the same type, int here, or the DataRelation
            // constructor throws.
            Relations.Add(new DataRelation("Parent_Details", Parent.Columns["Id"], Details.Columns["Parent_Id"], false));
            // The relation name is looked up again as a string in ParentRow.GetDetails_YearlyRows
            // and Details_YearlyRow.ParentRow. Renaming it here alone makes Relations[name] return
            // null there, and those calls then throw.
            Relations.Add(new DataRelation("Parent_Details_Yearly", Parent.Columns["Id"], Details_Yearly.Columns["Parent_Id"], false));
            // The three chart relations give a Parent row separate sets of points at monthly,
            // quarterly and yearly granularity. The child tables differ only in their period
            // column.
            Relations.Add(new DataRelation("Parent_ChartTable_Monthly", Parent.Columns["Id"], ChartTable_Monthly.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_ChartTable_Quarterly", Parent.Columns["Id"], ChartTable_Quarterly.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_ChartTable_Yearly", Parent.Columns["Id"], ChartTable_Yearly.Columns["Parent_Id"], false));
            // The difference relations repeat the chart pattern on tables of their own. A
            // difference row is therefore never returned among a Parent's chart rows, and the
            // reverse also holds.
            Relations.Add(new DataRelation("Parent_DiffTable_Monthly", Parent.Columns["Id"], DiffTable_Monthly.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_DiffTable_Quarterly", Parent.Columns["Id"], DiffTable_Quarterly.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_DiffTable_Yearly", Parent.Columns["Id"], DiffTable_Yearly.Columns["Parent_Id"], false));
        }

        /// <summary>
        /// Each accessor looks its table up by name on every call and casts it. The name must equal
        /// the one passed to that table's base constructor; otherwise the lookup gives null and the
        /// accessor returns null.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        /// <summary>
        /// The constructor's relation lines use Parent, so it must resolve to the added table
        /// before any relation is created.
        /// </summary>
        public ParentDataTable Parent => (ParentDataTable)Tables["Parent"];
        public DetailsDataTable Details => (DetailsDataTable)Tables["Details"];
        public Details_YearlyDataTable Details_Yearly => (Details_YearlyDataTable)Tables["Details_Yearly"];
        public ChartTable_MonthlyDataTable ChartTable_Monthly => (ChartTable_MonthlyDataTable)Tables["ChartTable_Monthly"];
        public ChartTable_QuarterlyDataTable ChartTable_Quarterly => (ChartTable_QuarterlyDataTable)Tables["ChartTable_Quarterly"];
        public ChartTable_YearlyDataTable ChartTable_Yearly => (ChartTable_YearlyDataTable)Tables["ChartTable_Yearly"];
        public DiffTable_MonthlyDataTable DiffTable_Monthly => (DiffTable_MonthlyDataTable)Tables["DiffTable_Monthly"];
        public DiffTable_QuarterlyDataTable DiffTable_Quarterly => (DiffTable_QuarterlyDataTable)Tables["DiffTable_Quarterly"];
        public DiffTable_YearlyDataTable DiffTable_Yearly => (DiffTable_YearlyDataTable)Tables["DiffTable_Yearly"];
        public EventItemsDataTable EventItems => (EventItemsDataTable)Tables["EventItems"];

        /// <summary>
        /// Table of report-level settings with no key column and no Parent_Id. Nothing in the
        /// DataSet refers to it, and nothing limits how many rows it holds.
        /// </summary>
        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                // The order of these AddColumn calls is the order in which AddPropertiesRow passes
                // its values. Adding or moving a column means changing that call at the same
                // position.
                AddColumn("ProjectName", typeof(string));
                AddColumn("Header", typeof(string));
                AddColumn("Message", typeof(string));
                AddColumn("AggregationLevel", typeof(string));
                // StartingMonth and DataGroupBy are stored as plain ints. Nothing in this table
                // checks their range or their meaning.
                AddColumn("StartingMonth", typeof(int));
                // ShowDifference and DiffScenarioName are independent columns; setting one does
                // not fill or clear the other.
                AddColumn("ShowDifference", typeof(bool));
                AddColumn("SeparateById", typeof(bool));
                AddColumn("DiffScenarioName", typeof(string));
                AddColumn("IsCostReport", typeof(bool));
                AddColumn("IsPFReport", typeof(bool));
                AddColumn("DataGroupBy", typeof(int));
            }

            /// <summary>
            /// Returns a detached row that has this table's columns but is not in Rows until it is
            /// passed to AddPropertiesRow. The cast works only because CreateRow below builds
            /// PropertiesRow objects.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            /// <summary>
            /// DataRowCollection.Add throws ArgumentException if the row already belongs to a
            /// table, so a row can be added only once.
            /// </summary>
            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// The parameter order must match the column order in the constructor, because
            /// AddRowWithValues gets the values by position. Swapping two string parameters such as
            /// Header and Message would still compile but fill the wrong columns.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string Header, string Message, string AggregationLevel, int StartingMonth, bool ShowDifference, bool SeparateById, string DiffScenarioName, bool IsCostReport, bool IsPFReport, int DataGroupBy)
            {
                return AddRowWithValues(ProjectName, Header, Message, AggregationLevel, StartingMonth, ShowDifference, SeparateById, DiffScenarioName, IsCostReport, IsPFReport, DataGroupBy);
            }

            /// <summary>
            /// This override supplies the PropertiesRow instances that the casts in
            /// NewPropertiesRow and the typed getters rely on.
            /// </summary>
            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        /// <summary>
        /// Typed view of a Properties row. Each property reads and writes the column of the same
        /// name. A getter casts the stored object directly, so reading a column still holding
        /// DBNull, as an unset column does, throws InvalidCastException.
        /// </summary>
        public class PropertiesRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly gets rows only from the
            /// table, not by constructing them itself.
            /// </summary>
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

            public string Message
            {
                get => (string)this["Message"];
                set => this["Message"] = value;
            }

            public string AggregationLevel
            {
                get => (string)this["AggregationLevel"];
                set => this["AggregationLevel"] = value;
            }

            /// <summary>
            /// StartingMonth unboxes straight to int, so the column must hold an int value; DBNull
            /// or a boxed value of another type makes the cast fail.
            /// </summary>
            public int StartingMonth
            {
                get => (int)this["StartingMonth"];
                set => this["StartingMonth"] = value;
            }

            public bool ShowDifference
            {
                get => (bool)this["ShowDifference"];
                set => this["ShowDifference"] = value;
            }

            public bool SeparateById
            {
                get => (bool)this["SeparateById"];
                set => this["SeparateById"] = value;
            }

            public string DiffScenarioName
            {
                get => (string)this["DiffScenarioName"];
                set => this["DiffScenarioName"] = value;
            }

            public bool IsCostReport
            {
                get => (bool)this["IsCostReport"];
                set => this["IsCostReport"] = value;
            }

            public bool IsPFReport
            {
                get => (bool)this["IsPFReport"];
                set => this["IsPFReport"] = value;
            }

            public int DataGroupBy
            {
                get => (int)this["DataGroupBy"];
                set => this["DataGroupBy"] = value;
            }
        }

        /// <summary>
        /// Its Id column is the only key in the DataSet, and all eight relations point at it.
        /// EntityId and ReportUnitId are plain data and take no part in any link.
        /// </summary>
        public class ParentDataTable : ReportDataTable<ParentRow>
        {
            public ParentDataTable() : base("Parent")
            {
                // Id comes from the column's auto-increment. With the DataColumn defaults of seed
                // 0 and step 1, the first three Parent rows added get Id 0, 1 and 2. No unique
                // constraint exists, so an Id set by hand can duplicate another row's; both Parent
                // rows would then list the same children.
                AddColumn("Id", typeof(int)).AutoIncrement = true;
                // Two Parent rows can share an EntityId, for instance with different ReportUnitId
                // values, and still keep separate children, because children link on the generated
                // Id, not on EntityId.
                AddColumn("EntityId", typeof(long));
                AddColumn("Name", typeof(string));
                AddColumn("ShortName", typeof(string));
                AddColumn("ReportUnitId", typeof(long));
                AddColumn("UtilityName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("Warning", typeof(string));
            }

            public ParentRow NewParentRow() => (ParentRow)NewRow();

            public void AddParentRow(ParentRow row) => Rows.Add(row);

            /// <summary>
            /// Passes null in the first position, which is the auto-increment Id column, so the row
            /// takes its Id from the column rather than from the caller. The returned row is what
            /// callers hand to the child Add methods so that each child stores that Id.
            /// </summary>
            public ParentRow AddParentRow(long EntityId, string Name, string ShortName, long ReportUnitId, string UtilityName, string ReportTitle, string Warning)
            {
                return AddRowWithValues(null, EntityId, Name, ShortName, ReportUnitId, UtilityName, ReportTitle, Warning);
            }

            /// <summary>
            /// Supplies ParentRow instances, which the casts in NewParentRow and in the children's
            /// ParentRow getters depend on.
            /// </summary>
            protected override ParentRow CreateRow(DataRowBuilder builder) => new ParentRow(builder);
        }

        /// <summary>
        /// Typed Parent row. Its Get methods return children through the named relations of the
        /// DataSet the row's table belongs to.
        /// </summary>
        public class ParentRow : DataRow
        {
            internal ParentRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Id is writable, but changing it after children were added leaves them pointing at
            /// the old value, because no constraint cascades the change to their Parent_Id.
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

            public string UtilityName
            {
                get => (string)this["UtilityName"];
                set => this["UtilityName"] = value;
            }

            public string ReportTitle
            {
                get => (string)this["ReportTitle"];
                set => this["ReportTitle"] = value;
            }

            public string Warning
            {
                get => (string)this["Warning"];
                set => this["Warning"] = value;
            }

            /// <summary>
            /// Returns the Details rows whose Parent_Id equals this row's Id, found through the
            /// relation looked up by name. If the row's table is in no DataSet, Table.DataSet is
            /// null and the call throws. The array cast holds only if the Details table produces
            /// DetailsRow arrays.
            /// </summary>
            public DetailsRow[] GetDetailsRows() => (DetailsRow[])GetChildRows(Table.DataSet.Relations["Parent_Details"]);

            /// <summary>
            /// A Details_Yearly row added with a null parent never shows up here, and without a
            /// constraint nothing reports that it was left unlinked.
            /// </summary>
            public Details_YearlyRow[] GetDetails_YearlyRows() => (Details_YearlyRow[])GetChildRows(Table.DataSet.Relations["Parent_Details_Yearly"]);

            /// <summary>
            /// When no child has this row's Id, GetChildRows returns an empty array, not null. The
            /// same applies to every other Get method here.
            /// </summary>
            public ChartTable_MonthlyRow[] GetChartTable_MonthlyRows() => (ChartTable_MonthlyRow[])GetChildRows(Table.DataSet.Relations["Parent_ChartTable_Monthly"]);

            public ChartTable_QuarterlyRow[] GetChartTable_QuarterlyRows() => (ChartTable_QuarterlyRow[])GetChildRows(Table.DataSet.Relations["Parent_ChartTable_Quarterly"]);

            public ChartTable_YearlyRow[] GetChartTable_YearlyRows() => (ChartTable_YearlyRow[])GetChildRows(Table.DataSet.Relations["Parent_ChartTable_Yearly"]);

            /// <summary>
            /// Difference rows come only from DiffTable_Monthly, so this method and
            /// GetChartTable_MonthlyRows never return the same row.
            /// </summary>
            public DiffTable_MonthlyRow[] GetDiffTable_MonthlyRows() => (DiffTable_MonthlyRow[])GetChildRows(Table.DataSet.Relations["Parent_DiffTable_Monthly"]);

            public DiffTable_QuarterlyRow[] GetDiffTable_QuarterlyRows() => (DiffTable_QuarterlyRow[])GetChildRows(Table.DataSet.Relations["Parent_DiffTable_Quarterly"]);

            public DiffTable_YearlyRow[] GetDiffTable_YearlyRows() => (DiffTable_YearlyRow[])GetChildRows(Table.DataSet.Relations["Parent_DiffTable_Yearly"]);
        }

        /// <summary>
        /// The value columns are doubles that accept DBNull, so a month with no value can be told
        /// apart from a month whose value is 0 through the Is...Null methods of DetailsRow.
        /// </summary>
        public class DetailsDataTable : ReportDataTable<DetailsRow>
        {
            public DetailsDataTable() : base("Details")
            {
                // ItemId comes first and Parent_Id last, which is the order AddDetailsRow uses
                // when it passes its values.
                AddColumn("ItemId", typeof(long));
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
                // Total and the quarter columns are stored values, not expression columns. Nothing
                // here keeps them in step with the month columns, so whoever fills a row has to
                // set them together.
                AddColumn("Total", typeof(double));
                AddColumn("Quarter1", typeof(double));
                AddColumn("Quarter2", typeof(double));
                AddColumn("Quarter3", typeof(double));
                AddColumn("Quarter4", typeof(double));
                AddColumn("ItemName", typeof(string));
                // Year is a string here, unlike the int Year columns of the yearly chart and
                // difference tables. Sorting or comparing on it is textual, so "10" sorts before
                // "9".
                AddColumn("Year", typeof(string));
                // Parent_Id is an int to match Parent.Id. The DataRelation constructor rejects a
                // pair of columns whose types differ.
                AddColumn("Parent_Id", typeof(int));
            }

            public DetailsRow NewDetailsRow() => (DetailsRow)NewRow();

            public void AddDetailsRow(DetailsRow row) => Rows.Add(row);

            /// <summary>
            /// The parent's Id is read with the null-conditional operator, so a null parent stores
            /// DBNull in Parent_Id instead of throwing. For example, a Parent row with Id 3 gives
            /// the new row Parent_Id 3, and the row then appears in that parent's GetDetailsRows.
            /// With a null parent, the row is reached from no Parent row.
            /// </summary>
            public DetailsRow AddDetailsRow(long ItemId, double Jan, double Feb, double Mar, double Apr, double May, double Jun, double Jul, double Aug, double Sep, double Oct, double Nov, double Dec, double Total, double Quarter1, double Quarter2, double Quarter3, double Quarter4, string ItemName, string Year, ParentRow parentParentRowByParent_Id)
            {
                return AddRowWithValues(ItemId, Jan, Feb, Mar, Apr, May, Jun, Jul, Aug, Sep, Oct, Nov, Dec, Total, Quarter1, Quarter2, Quarter3, Quarter4, ItemName, Year, parentParentRowByParent_Id?["Id"]);
            }

            /// <summary>
            /// Supplies DetailsRow instances; GetDetailsRows and NewDetailsRow cast to this type.
            /// </summary>
            protected override DetailsRow CreateRow(DataRowBuilder builder) => new DetailsRow(builder);
        }

        /// <summary>
        /// Each double column has a getter plus an IsXNull and a SetXNull method. Call IsXNull
        /// before reading a column that may be empty, because the getter's cast throws
        /// InvalidCastException on DBNull.
        /// </summary>
        public class DetailsRow : DataRow
        {
            internal DetailsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// ItemId has no null helper, so reading it on a row where it was never set throws.
            /// </summary>
            public long ItemId
            {
                get => (long)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public double Jan
            {
                get => (double)this["Jan"];
                set => this["Jan"] = value;
            }

            /// <summary>
            /// IsJanNull tests the column for DBNull without casting, so it does not throw on an
            /// unset column the way the Jan getter does.
            /// </summary>
            public bool IsJanNull() => IsNull("Jan");

            /// <summary>
            /// SetJanNull stores DBNull, not 0. Afterwards IsJanNull returns true and the Jan
            /// getter throws until a number is stored again.
            /// </summary>
            public void SetJanNull() => this["Jan"] = DBNull.Value;

            public double Feb
            {
                get => (double)this["Feb"];
                set => this["Feb"] = value;
            }

            public bool IsFebNull() => IsNull("Feb");

            public void SetFebNull() => this["Feb"] = DBNull.Value;

            public double Mar
            {
                get => (double)this["Mar"];
                set => this["Mar"] = value;
            }

            public bool IsMarNull() => IsNull("Mar");

            public void SetMarNull() => this["Mar"] = DBNull.Value;

            public double Apr
            {
                get => (double)this["Apr"];
                set => this["Apr"] = value;
            }

            public bool IsAprNull() => IsNull("Apr");

            public void SetAprNull() => this["Apr"] = DBNull.Value;

            public double May
            {
                get => (double)this["May"];
                set => this["May"] = value;
            }

            public bool IsMayNull() => IsNull("May");

            public void SetMayNull() => this["May"] = DBNull.Value;

            public double Jun
            {
                get => (double)this["Jun"];
                set => this["Jun"] = value;
            }

            public bool IsJunNull() => IsNull("Jun");

            public void SetJunNull() => this["Jun"] = DBNull.Value;

            public double Jul
            {
                get => (double)this["Jul"];
                set => this["Jul"] = value;
            }

            public bool IsJulNull() => IsNull("Jul");

            public void SetJulNull() => this["Jul"] = DBNull.Value;

            public double Aug
            {
                get => (double)this["Aug"];
                set => this["Aug"] = value;
            }

            public bool IsAugNull() => IsNull("Aug");

            public void SetAugNull() => this["Aug"] = DBNull.Value;

            public double Sep
            {
                get => (double)this["Sep"];
                set => this["Sep"] = value;
            }

            public bool IsSepNull() => IsNull("Sep");

            public void SetSepNull() => this["Sep"] = DBNull.Value;

            public double Oct
            {
                get => (double)this["Oct"];
                set => this["Oct"] = value;
            }

            public bool IsOctNull() => IsNull("Oct");

            public void SetOctNull() => this["Oct"] = DBNull.Value;

            public double Nov
            {
                get => (double)this["Nov"];
                set => this["Nov"] = value;
            }

            public bool IsNovNull() => IsNull("Nov");

            public void SetNovNull() => this["Nov"] = DBNull.Value;

            public double Dec
            {
                get => (double)this["Dec"];
                set => this["Dec"] = value;
            }

            public bool IsDecNull() => IsNull("Dec");

            public void SetDecNull() => this["Dec"] = DBNull.Value;

            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            /// <summary>
            /// Total has its own null flag, so a row can carry month values without a total, or a
            /// total without month values; nothing ties them together.
            /// </summary>
            public bool IsTotalNull() => IsNull("Total");

            public void SetTotalNull() => this["Total"] = DBNull.Value;

            public double Quarter1
            {
                get => (double)this["Quarter1"];
                set => this["Quarter1"] = value;
            }

            /// <summary>
            /// Quarter values are filled independently of the months. For example, a row with 1, 2
            /// and 3 in its first three month columns gets 6 in Quarter1 only if the caller stores
            /// 6.
            /// </summary>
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

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            /// <summary>
            /// Year has no null helper; a row added without a Year throws on this getter.
            /// </summary>
            public string Year
            {
                get => (string)this["Year"];
                set => this["Year"] = value;
            }

            /// <summary>
            /// Setting Parent_Id directly relinks the row to whichever Parent row has that Id.
            /// Nothing checks that such a Parent row exists.
            /// </summary>
            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            /// <summary>
            /// Goes through Parent_Details. The getter returns the Parent row whose Id equals
            /// Parent_Id, or null when Parent_Id is empty or matches nothing. The setter copies the
            /// given row's Id into Parent_Id, and setting null clears it to DBNull.
            /// </summary>
            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_Details"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_Details"]);
            }
        }

        /// <summary>
        /// Each row holds ten year slots plus a total. StartYear and EndYear are plain ints, and
        /// nothing here checks that EndYear is at least StartYear or that the span fits into ten
        /// slots.
        /// </summary>
        public class Details_YearlyDataTable : ReportDataTable<Details_YearlyRow>
        {
            public Details_YearlyDataTable() : base("Details_Yearly")
            {
                // StartYear and EndYear have no null helpers, so reading either on a row where it
                // was never set throws. The year slots and Total do have helpers.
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
                // Total is stored as given here, not summed from Year1 through Year10.
                AddColumn("Total", typeof(double));
                AddColumn("ItemName", typeof(string));
                // ItemId sits after ItemName here, the reverse of Details, and
                // AddDetails_YearlyRow follows this order.
                AddColumn("ItemId", typeof(long));
                AddColumn("Parent_Id", typeof(int));
            }

            public Details_YearlyRow NewDetails_YearlyRow() => (Details_YearlyRow)NewRow();

            public void AddDetails_YearlyRow(Details_YearlyRow row) => Rows.Add(row);

            /// <summary>
            /// Values go in by position: StartYear, EndYear, the ten slots, Total, ItemName, ItemId
            /// and last the parent's Id. That Id is null when no parent row is given.
            /// </summary>
            public Details_YearlyRow AddDetails_YearlyRow(int StartYear, int EndYear, double Year1, double Year2, double Year3, double Year4, double Year5, double Year6, double Year7, double Year8, double Year9, double Year10, double Total, string ItemName, long ItemId, ParentRow parentParentRowByParent_Id)
            {
                return AddRowWithValues(StartYear, EndYear, Year1, Year2, Year3, Year4, Year5, Year6, Year7, Year8, Year9, Year10, Total, ItemName, ItemId, parentParentRowByParent_Id?["Id"]);
            }

            protected override Details_YearlyRow CreateRow(DataRowBuilder builder) => new Details_YearlyRow(builder);
        }

        /// <summary>
        /// Typed view of a decade row. The slot getters cast directly, so test IsYearNNull first on
        /// any slot that may have been left empty.
        /// </summary>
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

            public double Year1
            {
                get => (double)this["Year1"];
                set => this["Year1"] = value;
            }

            /// <summary>
            /// IsYear1Null and SetYear1Null, like the pairs for the other slots, let a slot stay
            /// empty rather than hold 0.
            /// </summary>
            public bool IsYear1Null() => IsNull("Year1");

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

            /// <summary>
            /// After SetYear10Null, IsYear10Null returns true and the Year10 getter throws until a
            /// value is stored again.
            /// </summary>
            public void SetYear10Null() => this["Year10"] = DBNull.Value;

            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            public bool IsTotalNull() => IsNull("Total");

            public void SetTotalNull() => this["Total"] = DBNull.Value;

            public string ItemName
            {
                get => (string)this["ItemName"];
                set => this["ItemName"] = value;
            }

            public long ItemId
            {
                get => (long)this["ItemId"];
                set => this["ItemId"] = value;
            }

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            /// <summary>
            /// Resolved through Parent_Details_Yearly. It returns null when Parent_Id is empty or
            /// matches no Parent row, and setting null clears Parent_Id.
            /// </summary>
            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_Details_Yearly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_Details_Yearly"]);
            }
        }

        /// <summary>
        /// One chart point per row, with the period held in YearMonth as an int. This table applies
        /// no check on how that int is made up.
        /// </summary>
        public class ChartTable_MonthlyDataTable : ReportDataTable<ChartTable_MonthlyRow>
        {
            public ChartTable_MonthlyDataTable() : base("ChartTable_Monthly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("ItemName", typeof(string));
                AddColumn("YearMonth", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Parent_Id", typeof(int));
                // Color comes after Parent_Id in the column list. AddChartTable_MonthlyRow
                // therefore passes the parent's Id before Color, even though Color is its last
                // parameter.
                AddColumn("Color", typeof(int));
            }

            public ChartTable_MonthlyRow NewChartTable_MonthlyRow() => (ChartTable_MonthlyRow)NewRow();

            public void AddChartTable_MonthlyRow(ChartTable_MonthlyRow row) => Rows.Add(row);

            /// <summary>
            /// The values follow the column order, not the parameter order. The parent's Id goes
            /// fifth, into Parent_Id, and Color goes sixth.
            /// </summary>
            public ChartTable_MonthlyRow AddChartTable_MonthlyRow(long ItemId, string ItemName, int YearMonth, double DataValue, ParentRow parentParentRowByParent_Id, int Color)
            {
                return AddRowWithValues(ItemId, ItemName, YearMonth, DataValue, parentParentRowByParent_Id?["Id"], Color);
            }

            protected override ChartTable_MonthlyRow CreateRow(DataRowBuilder builder) => new ChartTable_MonthlyRow(builder);
        }

        /// <summary>
        /// None of the chart row columns has a null helper, so every getter here throws on an unset
        /// column. That includes Parent_Id when the row was added without a parent.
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            /// <summary>
            /// Resolved through Parent_ChartTable_Monthly. It returns null when no Parent row
            /// carries this row's Parent_Id.
            /// </summary>
            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_ChartTable_Monthly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_ChartTable_Monthly"]);
            }
        }

        /// <summary>
        /// Same layout as the monthly chart table, with YearQuarter as the period column. Keeping
        /// the column order alike across these tables lets their Add methods share one pattern of
        /// values.
        /// </summary>
        public class ChartTable_QuarterlyDataTable : ReportDataTable<ChartTable_QuarterlyRow>
        {
            public ChartTable_QuarterlyDataTable() : base("ChartTable_Quarterly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("ItemName", typeof(string));
                AddColumn("YearQuarter", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Parent_Id", typeof(int));
                AddColumn("Color", typeof(int));
            }

            public ChartTable_QuarterlyRow NewChartTable_QuarterlyRow() => (ChartTable_QuarterlyRow)NewRow();

            public void AddChartTable_QuarterlyRow(ChartTable_QuarterlyRow row) => Rows.Add(row);

            /// <summary>
            /// As in the monthly table, the parent's Id is placed before Color to match the column
            /// order.
            /// </summary>
            public ChartTable_QuarterlyRow AddChartTable_QuarterlyRow(long ItemId, string ItemName, int YearQuarter, double DataValue, ParentRow parentParentRowByParent_Id, int Color)
            {
                return AddRowWithValues(ItemId, ItemName, YearQuarter, DataValue, parentParentRowByParent_Id?["Id"], Color);
            }

            protected override ChartTable_QuarterlyRow CreateRow(DataRowBuilder builder) => new ChartTable_QuarterlyRow(builder);
        }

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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_ChartTable_Quarterly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_ChartTable_Quarterly"]);
            }
        }

        /// <summary>
        /// Same layout again, with an int Year as the period column, unlike the string Year of
        /// Details.
        /// </summary>
        public class ChartTable_YearlyDataTable : ReportDataTable<ChartTable_YearlyRow>
        {
            public ChartTable_YearlyDataTable() : base("ChartTable_Yearly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("ItemName", typeof(string));
                AddColumn("Year", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Parent_Id", typeof(int));
                AddColumn("Color", typeof(int));
            }

            public ChartTable_YearlyRow NewChartTable_YearlyRow() => (ChartTable_YearlyRow)NewRow();

            public void AddChartTable_YearlyRow(ChartTable_YearlyRow row) => Rows.Add(row);

            /// <summary>
            /// Values go in as ItemId, ItemName, Year, DataValue, the parent's Id and Color,
            /// matching the column order.
            /// </summary>
            public ChartTable_YearlyRow AddChartTable_YearlyRow(long ItemId, string ItemName, int Year, double DataValue, ParentRow parentParentRowByParent_Id, int Color)
            {
                return AddRowWithValues(ItemId, ItemName, Year, DataValue, parentParentRowByParent_Id?["Id"], Color);
            }

            protected override ChartTable_YearlyRow CreateRow(DataRowBuilder builder) => new ChartTable_YearlyRow(builder);
        }

        public class ChartTable_YearlyRow : DataRow
        {
            internal ChartTable_YearlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ItemId
            {
                get => (long)this["ItemId"];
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_ChartTable_Yearly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_ChartTable_Yearly"]);
            }
        }

        /// <summary>
        /// Difference points share the chart tables' layout but live in their own table and
        /// relation, so they are kept apart from a Parent's chart rows.
        /// </summary>
        public class DiffTable_MonthlyDataTable : ReportDataTable<DiffTable_MonthlyRow>
        {
            public DiffTable_MonthlyDataTable() : base("DiffTable_Monthly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("ItemName", typeof(string));
                AddColumn("YearMonth", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Parent_Id", typeof(int));
                AddColumn("Color", typeof(int));
            }

            public DiffTable_MonthlyRow NewDiffTable_MonthlyRow() => (DiffTable_MonthlyRow)NewRow();

            public void AddDiffTable_MonthlyRow(DiffTable_MonthlyRow row) => Rows.Add(row);

            /// <summary>
            /// A null parent leaves Parent_Id as DBNull, and the point is then listed under no
            /// Parent row's GetDiffTable_MonthlyRows.
            /// </summary>
            public DiffTable_MonthlyRow AddDiffTable_MonthlyRow(long ItemId, string ItemName, int YearMonth, double DataValue, ParentRow parentParentRowByParent_Id, int Color)
            {
                return AddRowWithValues(ItemId, ItemName, YearMonth, DataValue, parentParentRowByParent_Id?["Id"], Color);
            }

            protected override DiffTable_MonthlyRow CreateRow(DataRowBuilder builder) => new DiffTable_MonthlyRow(builder);
        }

        public class DiffTable_MonthlyRow : DataRow
        {
            internal DiffTable_MonthlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ItemId
            {
                get => (long)this["ItemId"];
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            /// <summary>
            /// Resolved through Parent_DiffTable_Monthly; a point added without a parent returns
            /// null here.
            /// </summary>
            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_DiffTable_Monthly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_DiffTable_Monthly"]);
            }
        }

        /// <summary>
        /// Quarterly difference points, with the same column order as ChartTable_Quarterly.
        /// </summary>
        public class DiffTable_QuarterlyDataTable : ReportDataTable<DiffTable_QuarterlyRow>
        {
            public DiffTable_QuarterlyDataTable() : base("DiffTable_Quarterly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("ItemName", typeof(string));
                AddColumn("YearQuarter", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Parent_Id", typeof(int));
                AddColumn("Color", typeof(int));
            }

            public DiffTable_QuarterlyRow NewDiffTable_QuarterlyRow() => (DiffTable_QuarterlyRow)NewRow();

            public void AddDiffTable_QuarterlyRow(DiffTable_QuarterlyRow row) => Rows.Add(row);

            /// <summary>
            /// The parent's Id goes fifth and Color sixth, following the columns rather than the
            /// parameter list.
            /// </summary>
            public DiffTable_QuarterlyRow AddDiffTable_QuarterlyRow(long ItemId, string ItemName, int YearQuarter, double DataValue, ParentRow parentParentRowByParent_Id, int Color)
            {
                return AddRowWithValues(ItemId, ItemName, YearQuarter, DataValue, parentParentRowByParent_Id?["Id"], Color);
            }

            protected override DiffTable_QuarterlyRow CreateRow(DataRowBuilder builder) => new DiffTable_QuarterlyRow(builder);
        }

        public class DiffTable_QuarterlyRow : DataRow
        {
            internal DiffTable_QuarterlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ItemId
            {
                get => (long)this["ItemId"];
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_DiffTable_Quarterly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_DiffTable_Quarterly"]);
            }
        }

        /// <summary>
        /// Yearly difference points, with an int Year period column.
        /// </summary>
        public class DiffTable_YearlyDataTable : ReportDataTable<DiffTable_YearlyRow>
        {
            public DiffTable_YearlyDataTable() : base("DiffTable_Yearly")
            {
                AddColumn("ItemId", typeof(long));
                AddColumn("ItemName", typeof(string));
                AddColumn("Year", typeof(int));
                AddColumn("DataValue", typeof(double));
                AddColumn("Parent_Id", typeof(int));
                AddColumn("Color", typeof(int));
            }

            public DiffTable_YearlyRow NewDiffTable_YearlyRow() => (DiffTable_YearlyRow)NewRow();

            public void AddDiffTable_YearlyRow(DiffTable_YearlyRow row) => Rows.Add(row);

            /// <summary>
            /// Values go in as ItemId, ItemName, Year, DataValue, the parent's Id and Color, the
            /// column order.
            /// </summary>
            public DiffTable_YearlyRow AddDiffTable_YearlyRow(long ItemId, string ItemName, int Year, double DataValue, ParentRow parentParentRowByParent_Id, int Color)
            {
                return AddRowWithValues(ItemId, ItemName, Year, DataValue, parentParentRowByParent_Id?["Id"], Color);
            }

            protected override DiffTable_YearlyRow CreateRow(DataRowBuilder builder) => new DiffTable_YearlyRow(builder);
        }

        public class DiffTable_YearlyRow : DataRow
        {
            internal DiffTable_YearlyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ItemId
            {
                get => (long)this["ItemId"];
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

            public int Parent_Id
            {
                get => (int)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Color
            {
                get => (int)this["Color"];
                set => this["Color"] = value;
            }

            /// <summary>
            /// Resolved through Parent_DiffTable_Yearly; the getter returns null when Parent_Id
            /// matches no Parent row.
            /// </summary>
            public ParentRow ParentRow
            {
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_DiffTable_Yearly"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_DiffTable_Yearly"]);
            }
        }

        /// <summary>
        /// Events carry no Parent_Id and take part in no relation, so they belong to the DataSet as
        /// a whole, not to a single Parent row.
        /// </summary>
        public class EventItemsDataTable : ReportDataTable<EventItemsRow>
        {
            public EventItemsDataTable() : base("EventItems")
            {
                // Date is stored as the DateTime given, with no conversion applied in this table.
                AddColumn("Date", typeof(DateTime));
                AddColumn("Note", typeof(string));
                AddColumn("LevelId", typeof(long));
            }

            public EventItemsRow NewEventItemsRow() => (EventItemsRow)NewRow();

            public void AddEventItemsRow(EventItemsRow row) => Rows.Add(row);

            /// <summary>
            /// Values go in as Date, Note and LevelId, the column order.
            /// </summary>
            public EventItemsRow AddEventItemsRow(DateTime Date, string Note, long LevelId)
            {
                return AddRowWithValues(Date, Note, LevelId);
            }

            protected override EventItemsRow CreateRow(DataRowBuilder builder) => new EventItemsRow(builder);
        }

        /// <summary>
        /// Every getter casts without a null check. Passing a null Note stores DBNull, and the Note
        /// getter then throws InvalidCastException.
        /// </summary>
        public class EventItemsRow : DataRow
        {
            internal EventItemsRow(DataRowBuilder builder) : base(builder)
            {
            }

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

            /// <summary>
            /// LevelId is a plain long here, with no relation linking it to any table in this
            /// DataSet.
            /// </summary>
            public long LevelId
            {
                get => (long)this["LevelId"];
                set => this["LevelId"] = value;
            }
        }
    }
}

/*
 * Holds the normalized savings tuning details report as nine typed tables centred on Parent. Every
 * table except Properties and Parent carries a Parent_Id that refers to Parent.Id through its own
 * named DataRelation. Tunings, bills and degree-day fitlines are kept as mirrored pre- and
 * post-retrofit pairs, while TMYBill keeps both sides in one row per month. Each table subclass
 * declares its columns in its constructor and builds its own row type in CreateRow. Each row class
 * reads its columns by name with a cast, and reaches its parent or children through the relation
 * names set in the dataset's constructor.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.NormalizedSavingsTuningDetails
{
    /// <summary>
    /// Data of the normalized savings tuning details report: one Parent row per meter and tuning, with
    /// its pre- and post-retrofit tunings, their bills and degree-day fitlines, and the typical-year bills
    /// of both tunings with the normalized savings.
    /// </summary>
    public class NormalizedSavingsTuningDetailsDataSet : DataSet
    {
        public NormalizedSavingsTuningDetailsDataSet()
        {
            DataSetName = "NormalizedSavingsTuningDetailsDataSet";
            // The add order only fixes each table's index in Tables. Every accessor below looks
            // its table up by name.
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new ParentDataTable());
            Tables.Add(new PreRetrofitTuningDataTable());
            Tables.Add(new PostRetrofitTuningDataTable());
            Tables.Add(new PreRetrofitBillDataTable());
            Tables.Add(new PostRetrofitBillDataTable());
            Tables.Add(new PreRetrofitDDFitlineDataTable());
            Tables.Add(new PostRetrofitDDFitlineDataTable());
            Tables.Add(new TMYBillDataTable());
            // Relations come after all nine tables are added, because the accessors used here find
            // tables by name and would give null. Each relation runs from Parent.Id to a long
            // Parent_Id and is made with createConstraints false. So no unique key is put on
            // Parent.Id and no foreign key on any child, and a child whose Parent_Id matches no
            // Parent row is accepted and just has no parent.
            Relations.Add(new DataRelation("Parent_PreRetrofitTuning", Parent.Columns["Id"], PreRetrofitTuning.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_PostRetrofitTuning", Parent.Columns["Id"], PostRetrofitTuning.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_PreRetrofitBill", Parent.Columns["Id"], PreRetrofitBill.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_PostRetrofitBill", Parent.Columns["Id"], PostRetrofitBill.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_PreRetrofitDDFitline", Parent.Columns["Id"], PreRetrofitDDFitline.Columns["Parent_Id"], false));
            Relations.Add(new DataRelation("Parent_PostRetrofitDDFitline", Parent.Columns["Id"], PostRetrofitDDFitline.Columns["Parent_Id"], false));
            // These seven names are the strings the row classes pass to Relations[...] for
            // navigation. Renaming one here without renaming it there makes Relations return null,
            // and the navigation call then fails.
            Relations.Add(new DataRelation("Parent_TMYBill", Parent.Columns["Id"], TMYBill.Columns["Parent_Id"], false));
        }

        /// <summary>
        /// Each accessor casts the table found under the name its constructor passes to base. A
        /// name that no longer matches makes the accessor return null.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public ParentDataTable Parent => (ParentDataTable)Tables["Parent"];
        public PreRetrofitTuningDataTable PreRetrofitTuning => (PreRetrofitTuningDataTable)Tables["PreRetrofitTuning"];
        public PostRetrofitTuningDataTable PostRetrofitTuning => (PostRetrofitTuningDataTable)Tables["PostRetrofitTuning"];
        public PreRetrofitBillDataTable PreRetrofitBill => (PreRetrofitBillDataTable)Tables["PreRetrofitBill"];
        public PostRetrofitBillDataTable PostRetrofitBill => (PostRetrofitBillDataTable)Tables["PostRetrofitBill"];
        public PreRetrofitDDFitlineDataTable PreRetrofitDDFitline => (PreRetrofitDDFitlineDataTable)Tables["PreRetrofitDDFitline"];
        public PostRetrofitDDFitlineDataTable PostRetrofitDDFitline => (PostRetrofitDDFitlineDataTable)Tables["PostRetrofitDDFitline"];
        public TMYBillDataTable TMYBill => (TMYBillDataTable)Tables["TMYBill"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                // None of the five text columns has a default, so each must be given a value
                // before its getter reads it.
                AddColumn("ProjectName", typeof(string));
                AddColumn("Header", typeof(string));
                AddColumn("SubHeader", typeof(string));
                AddColumn("Title", typeof(string));
                AddColumn("SubTitle", typeof(string));
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// The arguments follow the order in which the constructor adds the columns.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string Header, string SubHeader, string Title, string SubTitle)
            {
                return AddRowWithValues(ProjectName, Header, SubHeader, Title, SubTitle);
            }

            /// <summary>
            /// NewPropertiesRow casts NewRow() to PropertiesRow, which holds because rows of this
            /// table are built here.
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
        }

        public class ParentDataTable : ReportDataTable<ParentRow>
        {
            public ParentDataTable() : base("Parent")
            {
                // Id is the value every child table's Parent_Id refers to. No primary key is set
                // on it, so nothing rejects a repeated Id, and there is no Find method as the
                // Meter table of the modifications set has.
                AddColumn("Id", typeof(long));
                AddColumn("MeterName", typeof(string));
                AddColumn("ShortMeterName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("WeatherLocation", typeof(string));
                AddColumn("TmyWeatherLocation", typeof(string));
                AddColumn("IsDemand", typeof(bool));
                AddColumn("TouPeriod", typeof(string));
                AddColumn("AccountNumber", typeof(string));
                AddColumn("Unit", typeof(string));
                AddColumn("DateUnit", typeof(string));
                // MeterId is kept apart from Id, so several Parent rows, one per tuning, can name
                // the same meter while each keeps its own Id for its children.
                AddColumn("MeterId", typeof(long));
                // These two flags hold for the whole Parent row; each tuning row below carries its
                // own DisplayHDDonGraph as well.
                AddColumn("DisplayHDDGraph", typeof(bool));
                AddColumn("DisplayCDDGraph", typeof(bool));
            }

            public ParentRow NewParentRow() => (ParentRow)NewRow();

            public void AddParentRow(ParentRow row) => Rows.Add(row);

            /// <summary>
            /// Takes all sixteen columns in constructor order. Id comes first and MeterId
            /// fourteenth; both are long, so swapping them compiles without complaint.
            /// </summary>
            public ParentRow AddParentRow(long Id, string MeterName, string ShortMeterName, string UtilityName, string SiteName, string AreaName, string WeatherLocation, string TmyWeatherLocation, bool IsDemand, string TouPeriod, string AccountNumber, string Unit, string DateUnit, long MeterId, bool DisplayHDDGraph, bool DisplayCDDGraph)
            {
                return AddRowWithValues(Id, MeterName, ShortMeterName, UtilityName, SiteName, AreaName, WeatherLocation, TmyWeatherLocation, IsDemand, TouPeriod, AccountNumber, Unit, DateUnit, MeterId, DisplayHDDGraph, DisplayCDDGraph);
            }

            /// <summary>
            /// Rows are built here as ParentRow, which the casts in NewParentRow and in every
            /// child's ParentRow getter rely on.
            /// </summary>
            protected override ParentRow CreateRow(DataRowBuilder builder) => new ParentRow(builder);
        }

        public class ParentRow : DataRow
        {
            internal ParentRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                // Like every getter in this set except the three Variable getters of
                // PreRetrofitBillRow, this casts the stored value directly and throws
                // InvalidCastException on DBNull.
                get => (long)this["Id"];
                set => this["Id"] = value;
            }

            public string MeterName
            {
                get => (string)this["MeterName"];
                set => this["MeterName"] = value;
            }

            public string ShortMeterName
            {
                get => (string)this["ShortMeterName"];
                set => this["ShortMeterName"] = value;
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

            public string WeatherLocation
            {
                get => (string)this["WeatherLocation"];
                set => this["WeatherLocation"] = value;
            }

            public string TmyWeatherLocation
            {
                get => (string)this["TmyWeatherLocation"];
                set => this["TmyWeatherLocation"] = value;
            }

            public bool IsDemand
            {
                get => (bool)this["IsDemand"];
                set => this["IsDemand"] = value;
            }

            public string TouPeriod
            {
                get => (string)this["TouPeriod"];
                set => this["TouPeriod"] = value;
            }

            public string AccountNumber
            {
                get => (string)this["AccountNumber"];
                set => this["AccountNumber"] = value;
            }

            public string Unit
            {
                get => (string)this["Unit"];
                set => this["Unit"] = value;
            }

            public string DateUnit
            {
                get => (string)this["DateUnit"];
                set => this["DateUnit"] = value;
            }

            public long MeterId
            {
                get => (long)this["MeterId"];
                set => this["MeterId"] = value;
            }

            public bool DisplayHDDGraph
            {
                get => (bool)this["DisplayHDDGraph"];
                set => this["DisplayHDDGraph"] = value;
            }

            public bool DisplayCDDGraph
            {
                get => (bool)this["DisplayCDDGraph"];
                set => this["DisplayCDDGraph"] = value;
            }

            /// <summary>
            /// Each of these seven methods follows one named relation to the rows whose Parent_Id
            /// equals this row's Id. A Parent row with nothing under a relation gets an empty array
            /// rather than null.
            /// </summary>
            public PreRetrofitTuningRow[] GetPreRetrofitTuningRows() => (PreRetrofitTuningRow[])GetChildRows(Table.DataSet.Relations["Parent_PreRetrofitTuning"]);

            public PostRetrofitTuningRow[] GetPostRetrofitTuningRows() => (PostRetrofitTuningRow[])GetChildRows(Table.DataSet.Relations["Parent_PostRetrofitTuning"]);

            public PreRetrofitBillRow[] GetPreRetrofitBillRows() => (PreRetrofitBillRow[])GetChildRows(Table.DataSet.Relations["Parent_PreRetrofitBill"]);

            public PostRetrofitBillRow[] GetPostRetrofitBillRows() => (PostRetrofitBillRow[])GetChildRows(Table.DataSet.Relations["Parent_PostRetrofitBill"]);

            public PreRetrofitDDFitlineRow[] GetPreRetrofitDDFitlineRows() => (PreRetrofitDDFitlineRow[])GetChildRows(Table.DataSet.Relations["Parent_PreRetrofitDDFitline"]);

            public PostRetrofitDDFitlineRow[] GetPostRetrofitDDFitlineRows() => (PostRetrofitDDFitlineRow[])GetChildRows(Table.DataSet.Relations["Parent_PostRetrofitDDFitline"]);

            /// <summary>
            /// TMYBill rows come back in the order they were added to their table, not sorted by
            /// Month.
            /// </summary>
            public TMYBillRow[] GetTMYBillRows() => (TMYBillRow[])GetChildRows(Table.DataSet.Relations["Parent_TMYBill"]);
        }

        public class PreRetrofitTuningDataTable : ReportDataTable<PreRetrofitTuningRow>
        {
            public PreRetrofitTuningDataTable() : base("PreRetrofitTuning")
            {
                // Parent_Id is a plain long column and the only link to Parent. Nothing limits a
                // Parent row to one tuning row on this side.
                AddColumn("Parent_Id", typeof(long));
                AddColumn("Formula", typeof(string));
                // The six flags and two balance points are stored as given; nothing in this table
                // derives one from another.
                AddColumn("HasModifications", typeof(bool));
                AddColumn("HeatingBalancePoint", typeof(double));
                AddColumn("CoolingBalancePoint", typeof(double));
                AddColumn("HasCooling", typeof(bool));
                AddColumn("HasHeating", typeof(bool));
                AddColumn("HasVariables", typeof(bool));
                // NumberOfBills is stored, not counted from the PreRetrofitBill rows under the
                // same parent, so it matches them only if the row is filled to match.
                AddColumn("NumberOfBills", typeof(int));
                // FromDate and ToDate bound the tuning's period; nothing here checks them against
                // the dates of the bill rows.
                AddColumn("FromDate", typeof(DateTime));
                AddColumn("ToDate", typeof(DateTime));
                AddColumn("Type", typeof(string));
                AddColumn("CalibrationNotAppliedCount", typeof(int));
                // R2, Bias, Cvrmse and SSE are plain stored values, not expression columns, so
                // none of them is recomputed from the bill rows in this set.
                AddColumn("R2", typeof(double));
                AddColumn("Bias", typeof(double));
                AddColumn("Cvrmse", typeof(double));
                AddColumn("SSE", typeof(double));
                AddColumn("Var1Name", typeof(string));
                AddColumn("Var2Name", typeof(string));
                AddColumn("Var3Name", typeof(string));
                // Each tuning row has its own graph flag, apart from the DisplayHDDGraph and
                // DisplayCDDGraph flags on its Parent row.
                AddColumn("DisplayHDDonGraph", typeof(bool));
                // The three colours are stored as ints on the tuning row, one per series named in
                // the column.
                AddColumn("ColorActual", typeof(int));
                AddColumn("ColorBaseline", typeof(int));
                AddColumn("ColorFitline", typeof(int));
            }

            public PreRetrofitTuningRow NewPreRetrofitTuningRow() => (PreRetrofitTuningRow)NewRow();

            public void AddPreRetrofitTuningRow(PreRetrofitTuningRow row) => Rows.Add(row);

            /// <summary>
            /// The first parameter is the Parent row itself, not an id: only its Id is copied into
            /// Parent_Id, and a null row passes null. The other 23 values follow the constructor's
            /// column order.
            /// </summary>
            public PreRetrofitTuningRow AddPreRetrofitTuningRow(ParentRow parentParentRowByParent_Id, string Formula, bool HasModifications, double HeatingBalancePoint, double CoolingBalancePoint, bool HasCooling, bool HasHeating, bool HasVariables, int NumberOfBills, DateTime FromDate, DateTime ToDate, string Type, int CalibrationNotAppliedCount, double R2, double Bias, double Cvrmse, double SSE, string Var1Name, string Var2Name, string Var3Name, bool DisplayHDDonGraph, int ColorActual, int ColorBaseline, int ColorFitline)
            {
                return AddRowWithValues(parentParentRowByParent_Id?["Id"], Formula, HasModifications, HeatingBalancePoint, CoolingBalancePoint, HasCooling, HasHeating, HasVariables, NumberOfBills, FromDate, ToDate, Type, CalibrationNotAppliedCount, R2, Bias, Cvrmse, SSE, Var1Name, Var2Name, Var3Name, DisplayHDDonGraph, ColorActual, ColorBaseline, ColorFitline);
            }

            /// <summary>
            /// NewPreRetrofitTuningRow and the ParentRow-side GetPreRetrofitTuningRows cast to this
            /// row type, which holds because rows are built here.
            /// </summary>
            protected override PreRetrofitTuningRow CreateRow(DataRowBuilder builder) => new PreRetrofitTuningRow(builder);
        }

        public class PreRetrofitTuningRow : DataRow
        {
            internal PreRetrofitTuningRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Parent_Id
            {
                // Parent_Id is the raw key. Setting it relinks the row to whichever Parent has
                // that Id, just as assigning ParentRow does.
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public string Formula
            {
                get => (string)this["Formula"];
                set => this["Formula"] = value;
            }

            public bool HasModifications
            {
                get => (bool)this["HasModifications"];
                set => this["HasModifications"] = value;
            }

            public double HeatingBalancePoint
            {
                get => (double)this["HeatingBalancePoint"];
                set => this["HeatingBalancePoint"] = value;
            }

            public double CoolingBalancePoint
            {
                get => (double)this["CoolingBalancePoint"];
                set => this["CoolingBalancePoint"] = value;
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

            public bool HasVariables
            {
                get => (bool)this["HasVariables"];
                set => this["HasVariables"] = value;
            }

            public int NumberOfBills
            {
                // Casts to int, so NumberOfBills must be set before it is read; it has no default.
                get => (int)this["NumberOfBills"];
                set => this["NumberOfBills"] = value;
            }

            public DateTime FromDate
            {
                get => (DateTime)this["FromDate"];
                set => this["FromDate"] = value;
            }

            public DateTime ToDate
            {
                get => (DateTime)this["ToDate"];
                set => this["ToDate"] = value;
            }

            public string Type
            {
                get => (string)this["Type"];
                set => this["Type"] = value;
            }

            public int CalibrationNotAppliedCount
            {
                get => (int)this["CalibrationNotAppliedCount"];
                set => this["CalibrationNotAppliedCount"] = value;
            }

            public double R2
            {
                get => (double)this["R2"];
                set => this["R2"] = value;
            }

            public double Bias
            {
                get => (double)this["Bias"];
                set => this["Bias"] = value;
            }

            public double Cvrmse
            {
                get => (double)this["Cvrmse"];
                set => this["Cvrmse"] = value;
            }

            public double SSE
            {
                get => (double)this["SSE"];
                set => this["SSE"] = value;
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

            public bool DisplayHDDonGraph
            {
                get => (bool)this["DisplayHDDonGraph"];
                set => this["DisplayHDDonGraph"] = value;
            }

            public int ColorActual
            {
                get => (int)this["ColorActual"];
                set => this["ColorActual"] = value;
            }

            public int ColorBaseline
            {
                get => (int)this["ColorBaseline"];
                set => this["ColorBaseline"] = value;
            }

            public int ColorFitline
            {
                get => (int)this["ColorFitline"];
                set => this["ColorFitline"] = value;
            }

            public ParentRow ParentRow
            {
                // Returns null when no Parent row has this Parent_Id. Assigning a row copies its
                // Id into Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_PreRetrofitTuning"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_PreRetrofitTuning"]);
            }
        }

        public class PostRetrofitTuningDataTable : ReportDataTable<PostRetrofitTuningRow>
        {
            /// <summary>
            /// Has the same 24 columns as PreRetrofitTuningDataTable, in the same order and types.
            /// It hangs off Parent through its own relation, Parent_PostRetrofitTuning, so the two
            /// sides are read separately.
            /// </summary>
            public PostRetrofitTuningDataTable() : base("PostRetrofitTuning")
            {
                AddColumn("Parent_Id", typeof(long));
                AddColumn("Formula", typeof(string));
                AddColumn("HasModifications", typeof(bool));
                AddColumn("HeatingBalancePoint", typeof(double));
                AddColumn("CoolingBalancePoint", typeof(double));
                AddColumn("HasCooling", typeof(bool));
                AddColumn("HasHeating", typeof(bool));
                AddColumn("HasVariables", typeof(bool));
                AddColumn("NumberOfBills", typeof(int));
                AddColumn("FromDate", typeof(DateTime));
                AddColumn("ToDate", typeof(DateTime));
                AddColumn("Type", typeof(string));
                AddColumn("CalibrationNotAppliedCount", typeof(int));
                AddColumn("R2", typeof(double));
                AddColumn("Bias", typeof(double));
                AddColumn("Cvrmse", typeof(double));
                AddColumn("SSE", typeof(double));
                AddColumn("Var1Name", typeof(string));
                AddColumn("Var2Name", typeof(string));
                AddColumn("Var3Name", typeof(string));
                AddColumn("DisplayHDDonGraph", typeof(bool));
                AddColumn("ColorActual", typeof(int));
                AddColumn("ColorBaseline", typeof(int));
                AddColumn("ColorFitline", typeof(int));
            }

            public PostRetrofitTuningRow NewPostRetrofitTuningRow() => (PostRetrofitTuningRow)NewRow();

            public void AddPostRetrofitTuningRow(PostRetrofitTuningRow row) => Rows.Add(row);

            public PostRetrofitTuningRow AddPostRetrofitTuningRow(ParentRow parentParentRowByParent_Id, string Formula, bool HasModifications, double HeatingBalancePoint, double CoolingBalancePoint, bool HasCooling, bool HasHeating, bool HasVariables, int NumberOfBills, DateTime FromDate, DateTime ToDate, string Type, int CalibrationNotAppliedCount, double R2, double Bias, double Cvrmse, double SSE, string Var1Name, string Var2Name, string Var3Name, bool DisplayHDDonGraph, int ColorActual, int ColorBaseline, int ColorFitline)
            {
                // Same shape as AddPreRetrofitTuningRow: the Parent row first, its Id copied into
                // Parent_Id, then 23 values in column order.
                return AddRowWithValues(parentParentRowByParent_Id?["Id"], Formula, HasModifications, HeatingBalancePoint, CoolingBalancePoint, HasCooling, HasHeating, HasVariables, NumberOfBills, FromDate, ToDate, Type, CalibrationNotAppliedCount, R2, Bias, Cvrmse, SSE, Var1Name, Var2Name, Var3Name, DisplayHDDonGraph, ColorActual, ColorBaseline, ColorFitline);
            }

            protected override PostRetrofitTuningRow CreateRow(DataRowBuilder builder) => new PostRetrofitTuningRow(builder);
        }

        public class PostRetrofitTuningRow : DataRow
        {
            internal PostRetrofitTuningRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Parent_Id
            {
                // Setting this directly relinks the row to whichever Parent has the new Id.
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public string Formula
            {
                get => (string)this["Formula"];
                set => this["Formula"] = value;
            }

            public bool HasModifications
            {
                get => (bool)this["HasModifications"];
                set => this["HasModifications"] = value;
            }

            public double HeatingBalancePoint
            {
                get => (double)this["HeatingBalancePoint"];
                set => this["HeatingBalancePoint"] = value;
            }

            public double CoolingBalancePoint
            {
                get => (double)this["CoolingBalancePoint"];
                set => this["CoolingBalancePoint"] = value;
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

            public bool HasVariables
            {
                get => (bool)this["HasVariables"];
                set => this["HasVariables"] = value;
            }

            public int NumberOfBills
            {
                get => (int)this["NumberOfBills"];
                set => this["NumberOfBills"] = value;
            }

            public DateTime FromDate
            {
                get => (DateTime)this["FromDate"];
                set => this["FromDate"] = value;
            }

            public DateTime ToDate
            {
                get => (DateTime)this["ToDate"];
                set => this["ToDate"] = value;
            }

            public string Type
            {
                get => (string)this["Type"];
                set => this["Type"] = value;
            }

            public int CalibrationNotAppliedCount
            {
                get => (int)this["CalibrationNotAppliedCount"];
                set => this["CalibrationNotAppliedCount"] = value;
            }

            public double R2
            {
                get => (double)this["R2"];
                set => this["R2"] = value;
            }

            public double Bias
            {
                get => (double)this["Bias"];
                set => this["Bias"] = value;
            }

            public double Cvrmse
            {
                get => (double)this["Cvrmse"];
                set => this["Cvrmse"] = value;
            }

            public double SSE
            {
                get => (double)this["SSE"];
                set => this["SSE"] = value;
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

            public bool DisplayHDDonGraph
            {
                get => (bool)this["DisplayHDDonGraph"];
                set => this["DisplayHDDonGraph"] = value;
            }

            public int ColorActual
            {
                get => (int)this["ColorActual"];
                set => this["ColorActual"] = value;
            }

            public int ColorBaseline
            {
                get => (int)this["ColorBaseline"];
                set => this["ColorBaseline"] = value;
            }

            public int ColorFitline
            {
                get => (int)this["ColorFitline"];
                set => this["ColorFitline"] = value;
            }

            public ParentRow ParentRow
            {
                // Uses Parent_PostRetrofitTuning; reading returns null when no Parent row has this
                // Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_PostRetrofitTuning"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_PostRetrofitTuning"]);
            }
        }

        public class PreRetrofitBillDataTable : ReportDataTable<PreRetrofitBillRow>
        {
            public PreRetrofitBillDataTable() : base("PreRetrofitBill")
            {
                // Each bill has its own Id besides Parent_Id. Id is not a key here, so repeated
                // values are accepted and no Find method exists.
                AddColumn("Id", typeof(long));
                AddColumn("Parent_Id", typeof(long));
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                // ChartMonth is stored apart from StartDate and EndDate; nothing in this table
                // derives it from them.
                AddColumn("ChartMonth", typeof(DateTime));
                // NumberOfDays is stored as given, not computed from StartDate and EndDate.
                AddColumn("NumberOfDays", typeof(int));
                AddColumn("Reading", typeof(double));
                // Incl is a per-bill flag stored as given.
                AddColumn("Incl", typeof(bool));
                AddColumn("HDD", typeof(double));
                AddColumn("CDD", typeof(double));
                // The three Variable columns are the only columns in this table whose getters
                // tolerate DBNull.
                AddColumn("Variable1", typeof(double));
                AddColumn("Variable2", typeof(double));
                AddColumn("Variable3", typeof(double));
                // OffsetType is text and OffsetQty a number; the two are stored side by side with
                // nothing tying them together here.
                AddColumn("OffsetType", typeof(string));
                AddColumn("OffsetQty", typeof(double));
                AddColumn("Baseline", typeof(double));
                AddColumn("Fitline", typeof(double));
                AddColumn("Deviation", typeof(double));
                // ReadPerDay, CddPerDay and HddPerDay are stored values, not expressions over
                // Reading, CDD, HDD and NumberOfDays, so they hold whatever was put in.
                AddColumn("ReadPerDay", typeof(double));
                AddColumn("CddPerDay", typeof(double));
                AddColumn("HddPerDay", typeof(double));
                // The four chart coordinates are stored per bill; nothing here computes them from
                // the HDD or CDD values.
                AddColumn("HDDChartX", typeof(double));
                AddColumn("HDDChartY", typeof(double));
                AddColumn("CDDChartX", typeof(double));
                AddColumn("CDDChartY", typeof(double));
            }

            public PreRetrofitBillRow NewPreRetrofitBillRow() => (PreRetrofitBillRow)NewRow();

            public void AddPreRetrofitBillRow(PreRetrofitBillRow row) => Rows.Add(row);

            /// <summary>
            /// The order is Id first, then the Parent row whose Id becomes Parent_Id, then the 23
            /// remaining columns in constructor order. The Variable parameters are plain doubles,
            /// so rows added here never hold DBNull in them.
            /// </summary>
            public PreRetrofitBillRow AddPreRetrofitBillRow(long Id, ParentRow parentParentRowByParent_Id, DateTime StartDate, DateTime EndDate, DateTime ChartMonth, int NumberOfDays, double Reading, bool Incl, double HDD, double CDD, double Variable1, double Variable2, double Variable3, string OffsetType, double OffsetQty, double Baseline, double Fitline, double Deviation, double ReadPerDay, double CddPerDay, double HddPerDay, double HDDChartX, double HDDChartY, double CDDChartX, double CDDChartY)
            {
                return AddRowWithValues(Id, parentParentRowByParent_Id?["Id"], StartDate, EndDate, ChartMonth, NumberOfDays, Reading, Incl, HDD, CDD, Variable1, Variable2, Variable3, OffsetType, OffsetQty, Baseline, Fitline, Deviation, ReadPerDay, CddPerDay, HddPerDay, HDDChartX, HDDChartY, CDDChartX, CDDChartY);
            }

            /// <summary>
            /// Rows are built here as PreRetrofitBillRow, which the casts in NewPreRetrofitBillRow
            /// and GetPreRetrofitBillRows rely on.
            /// </summary>
            protected override PreRetrofitBillRow CreateRow(DataRowBuilder builder) => new PreRetrofitBillRow(builder);
        }

        public class PreRetrofitBillRow : DataRow
        {
            internal PreRetrofitBillRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                // Id has no default and is cast to long, so it must be set before it is read.
                get => (long)this["Id"];
                set => this["Id"] = value;
            }

            public long Parent_Id
            {
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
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

            public DateTime ChartMonth
            {
                get => (DateTime)this["ChartMonth"];
                set => this["ChartMonth"] = value;
            }

            public int NumberOfDays
            {
                get => (int)this["NumberOfDays"];
                set => this["NumberOfDays"] = value;
            }

            public double Reading
            {
                get => (double)this["Reading"];
                set => this["Reading"] = value;
            }

            public bool Incl
            {
                get => (bool)this["Incl"];
                set => this["Incl"] = value;
            }

            public double HDD
            {
                get => (double)this["HDD"];
                set => this["HDD"] = value;
            }

            public double CDD
            {
                get => (double)this["CDD"];
                set => this["CDD"] = value;
            }

            public double Variable1
            {
                // When the column holds DBNull, as on a row from NewPreRetrofitBillRow that never
                // sets it, the getter returns 0 instead of throwing. A missing value then can't be
                // told from a real 0 except through IsNull.
                get => IsNull("Variable1") ? 0 : (double)this["Variable1"];
                set => this["Variable1"] = value;
            }

            public double Variable2
            {
                get => IsNull("Variable2") ? 0 : (double)this["Variable2"];
                set => this["Variable2"] = value;
            }

            public double Variable3
            {
                get => IsNull("Variable3") ? 0 : (double)this["Variable3"];
                set => this["Variable3"] = value;
            }

            public string OffsetType
            {
                get => (string)this["OffsetType"];
                set => this["OffsetType"] = value;
            }

            public double OffsetQty
            {
                get => (double)this["OffsetQty"];
                set => this["OffsetQty"] = value;
            }

            public double Baseline
            {
                get => (double)this["Baseline"];
                set => this["Baseline"] = value;
            }

            public double Fitline
            {
                get => (double)this["Fitline"];
                set => this["Fitline"] = value;
            }

            public double Deviation
            {
                get => (double)this["Deviation"];
                set => this["Deviation"] = value;
            }

            public double ReadPerDay
            {
                get => (double)this["ReadPerDay"];
                set => this["ReadPerDay"] = value;
            }

            public double CddPerDay
            {
                get => (double)this["CddPerDay"];
                set => this["CddPerDay"] = value;
            }

            public double HddPerDay
            {
                get => (double)this["HddPerDay"];
                set => this["HddPerDay"] = value;
            }

            public double HDDChartX
            {
                get => (double)this["HDDChartX"];
                set => this["HDDChartX"] = value;
            }

            public double HDDChartY
            {
                get => (double)this["HDDChartY"];
                set => this["HDDChartY"] = value;
            }

            public double CDDChartX
            {
                get => (double)this["CDDChartX"];
                set => this["CDDChartX"] = value;
            }

            public double CDDChartY
            {
                get => (double)this["CDDChartY"];
                set => this["CDDChartY"] = value;
            }

            public ParentRow ParentRow
            {
                // Uses Parent_PreRetrofitBill; returns null when no Parent row has this Parent_Id,
                // and the setter copies the given row's Id into Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_PreRetrofitBill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_PreRetrofitBill"]);
            }
        }

        public class PostRetrofitBillDataTable : ReportDataTable<PostRetrofitBillRow>
        {
            /// <summary>
            /// Has the same 25 columns as PreRetrofitBillDataTable, in the same order and types,
            /// linked to Parent through Parent_PostRetrofitBill.
            /// </summary>
            public PostRetrofitBillDataTable() : base("PostRetrofitBill")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Parent_Id", typeof(long));
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                AddColumn("ChartMonth", typeof(DateTime));
                AddColumn("NumberOfDays", typeof(int));
                AddColumn("Reading", typeof(double));
                AddColumn("Incl", typeof(bool));
                AddColumn("HDD", typeof(double));
                AddColumn("CDD", typeof(double));
                AddColumn("Variable1", typeof(double));
                AddColumn("Variable2", typeof(double));
                AddColumn("Variable3", typeof(double));
                AddColumn("OffsetType", typeof(string));
                AddColumn("OffsetQty", typeof(double));
                AddColumn("Baseline", typeof(double));
                AddColumn("Fitline", typeof(double));
                AddColumn("Deviation", typeof(double));
                AddColumn("ReadPerDay", typeof(double));
                AddColumn("CddPerDay", typeof(double));
                AddColumn("HddPerDay", typeof(double));
                AddColumn("HDDChartX", typeof(double));
                AddColumn("HDDChartY", typeof(double));
                AddColumn("CDDChartX", typeof(double));
                AddColumn("CDDChartY", typeof(double));
            }

            public PostRetrofitBillRow NewPostRetrofitBillRow() => (PostRetrofitBillRow)NewRow();

            public void AddPostRetrofitBillRow(PostRetrofitBillRow row) => Rows.Add(row);

            public PostRetrofitBillRow AddPostRetrofitBillRow(long Id, ParentRow parentParentRowByParent_Id, DateTime StartDate, DateTime EndDate, DateTime ChartMonth, int NumberOfDays, double Reading, bool Incl, double HDD, double CDD, double Variable1, double Variable2, double Variable3, string OffsetType, double OffsetQty, double Baseline, double Fitline, double Deviation, double ReadPerDay, double CddPerDay, double HddPerDay, double HDDChartX, double HDDChartY, double CDDChartX, double CDDChartY)
            {
                // Same argument order as AddPreRetrofitBillRow: Id, then the Parent row, then the
                // 23 remaining columns.
                return AddRowWithValues(Id, parentParentRowByParent_Id?["Id"], StartDate, EndDate, ChartMonth, NumberOfDays, Reading, Incl, HDD, CDD, Variable1, Variable2, Variable3, OffsetType, OffsetQty, Baseline, Fitline, Deviation, ReadPerDay, CddPerDay, HddPerDay, HDDChartX, HDDChartY, CDDChartX, CDDChartY);
            }

            /// <summary>
            /// Rows are built here as PostRetrofitBillRow, which the casts in
            /// NewPostRetrofitBillRow and GetPostRetrofitBillRows rely on.
            /// </summary>
            protected override PostRetrofitBillRow CreateRow(DataRowBuilder builder) => new PostRetrofitBillRow(builder);
        }

        public class PostRetrofitBillRow : DataRow
        {
            internal PostRetrofitBillRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Id
            {
                get => (long)this["Id"];
                set => this["Id"] = value;
            }

            public long Parent_Id
            {
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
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

            public DateTime ChartMonth
            {
                get => (DateTime)this["ChartMonth"];
                set => this["ChartMonth"] = value;
            }

            public int NumberOfDays
            {
                get => (int)this["NumberOfDays"];
                set => this["NumberOfDays"] = value;
            }

            public double Reading
            {
                get => (double)this["Reading"];
                set => this["Reading"] = value;
            }

            public bool Incl
            {
                get => (bool)this["Incl"];
                set => this["Incl"] = value;
            }

            public double HDD
            {
                get => (double)this["HDD"];
                set => this["HDD"] = value;
            }

            public double CDD
            {
                get => (double)this["CDD"];
                set => this["CDD"] = value;
            }

            public double Variable1
            {
                // These three getters cast directly, so a Variable column left DBNull, as on a row
                // from NewPostRetrofitBillRow that never sets it, throws InvalidCastException.
                // Rows from AddPostRetrofitBillRow always carry a double in each.
                get => (double)this["Variable1"];
                set => this["Variable1"] = value;
            }

            public double Variable2
            {
                get => (double)this["Variable2"];
                set => this["Variable2"] = value;
            }

            public double Variable3
            {
                get => (double)this["Variable3"];
                set => this["Variable3"] = value;
            }

            public string OffsetType
            {
                get => (string)this["OffsetType"];
                set => this["OffsetType"] = value;
            }

            public double OffsetQty
            {
                get => (double)this["OffsetQty"];
                set => this["OffsetQty"] = value;
            }

            public double Baseline
            {
                get => (double)this["Baseline"];
                set => this["Baseline"] = value;
            }

            public double Fitline
            {
                get => (double)this["Fitline"];
                set => this["Fitline"] = value;
            }

            public double Deviation
            {
                get => (double)this["Deviation"];
                set => this["Deviation"] = value;
            }

            public double ReadPerDay
            {
                get => (double)this["ReadPerDay"];
                set => this["ReadPerDay"] = value;
            }

            public double CddPerDay
            {
                get => (double)this["CddPerDay"];
                set => this["CddPerDay"] = value;
            }

            public double HddPerDay
            {
                get => (double)this["HddPerDay"];
                set => this["HddPerDay"] = value;
            }

            public double HDDChartX
            {
                get => (double)this["HDDChartX"];
                set => this["HDDChartX"] = value;
            }

            public double HDDChartY
            {
                get => (double)this["HDDChartY"];
                set => this["HDDChartY"] = value;
            }

            public double CDDChartX
            {
                get => (double)this["CDDChartX"];
                set => this["CDDChartX"] = value;
            }

            public double CDDChartY
            {
                get => (double)this["CDDChartY"];
                set => this["CDDChartY"] = value;
            }

            public ParentRow ParentRow
            {
                // Uses Parent_PostRetrofitBill; returns null when no Parent row has this
                // Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_PostRetrofitBill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_PostRetrofitBill"]);
            }
        }

        public class PreRetrofitDDFitlineDataTable : ReportDataTable<PreRetrofitDDFitlineRow>
        {
            public PreRetrofitDDFitlineDataTable() : base("PreRetrofitDDFitline")
            {
                // One row holds both the HDD pair and the CDD pair of fitline values for this
                // side, under one Parent row.
                AddColumn("Parent_Id", typeof(long));
                AddColumn("HddMin", typeof(double));
                AddColumn("HddFitlineX", typeof(double));
                AddColumn("CddMin", typeof(double));
                AddColumn("CddFitlineX", typeof(double));
            }

            public PreRetrofitDDFitlineRow NewPreRetrofitDDFitlineRow() => (PreRetrofitDDFitlineRow)NewRow();

            public void AddPreRetrofitDDFitlineRow(PreRetrofitDDFitlineRow row) => Rows.Add(row);

            public PreRetrofitDDFitlineRow AddPreRetrofitDDFitlineRow(ParentRow parentParentRowByParent_Id, double HddMin, double HddFitlineX, double CddMin, double CddFitlineX)
            {
                // The Parent row's Id becomes Parent_Id, and the four values follow in column
                // order.
                return AddRowWithValues(parentParentRowByParent_Id?["Id"], HddMin, HddFitlineX, CddMin, CddFitlineX);
            }

            /// <summary>
            /// Rows are built here as PreRetrofitDDFitlineRow, which the casts in this table and in
            /// GetPreRetrofitDDFitlineRows rely on.
            /// </summary>
            protected override PreRetrofitDDFitlineRow CreateRow(DataRowBuilder builder) => new PreRetrofitDDFitlineRow(builder);
        }

        public class PreRetrofitDDFitlineRow : DataRow
        {
            internal PreRetrofitDDFitlineRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Parent_Id
            {
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public double HddMin
            {
                get => (double)this["HddMin"];
                set => this["HddMin"] = value;
            }

            public double HddFitlineX
            {
                get => (double)this["HddFitlineX"];
                set => this["HddFitlineX"] = value;
            }

            public double CddMin
            {
                get => (double)this["CddMin"];
                set => this["CddMin"] = value;
            }

            public double CddFitlineX
            {
                get => (double)this["CddFitlineX"];
                set => this["CddFitlineX"] = value;
            }

            public ParentRow ParentRow
            {
                // Uses Parent_PreRetrofitDDFitline; returns null when no Parent row has this
                // Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_PreRetrofitDDFitline"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_PreRetrofitDDFitline"]);
            }
        }

        public class PostRetrofitDDFitlineDataTable : ReportDataTable<PostRetrofitDDFitlineRow>
        {
            public PostRetrofitDDFitlineDataTable() : base("PostRetrofitDDFitline")
            {
                // Has the same five columns as PreRetrofitDDFitlineDataTable, linked through
                // Parent_PostRetrofitDDFitline.
                AddColumn("Parent_Id", typeof(long));
                AddColumn("HddMin", typeof(double));
                AddColumn("HddFitlineX", typeof(double));
                AddColumn("CddMin", typeof(double));
                AddColumn("CddFitlineX", typeof(double));
            }

            public PostRetrofitDDFitlineRow NewPostRetrofitDDFitlineRow() => (PostRetrofitDDFitlineRow)NewRow();

            public void AddPostRetrofitDDFitlineRow(PostRetrofitDDFitlineRow row) => Rows.Add(row);

            public PostRetrofitDDFitlineRow AddPostRetrofitDDFitlineRow(ParentRow parentParentRowByParent_Id, double HddMin, double HddFitlineX, double CddMin, double CddFitlineX)
            {
                // Same argument order as AddPreRetrofitDDFitlineRow.
                return AddRowWithValues(parentParentRowByParent_Id?["Id"], HddMin, HddFitlineX, CddMin, CddFitlineX);
            }

            protected override PostRetrofitDDFitlineRow CreateRow(DataRowBuilder builder) => new PostRetrofitDDFitlineRow(builder);
        }

        public class PostRetrofitDDFitlineRow : DataRow
        {
            internal PostRetrofitDDFitlineRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Parent_Id
            {
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public double HddMin
            {
                get => (double)this["HddMin"];
                set => this["HddMin"] = value;
            }

            public double HddFitlineX
            {
                get => (double)this["HddFitlineX"];
                set => this["HddFitlineX"] = value;
            }

            public double CddMin
            {
                get => (double)this["CddMin"];
                set => this["CddMin"] = value;
            }

            public double CddFitlineX
            {
                get => (double)this["CddFitlineX"];
                set => this["CddFitlineX"] = value;
            }

            public ParentRow ParentRow
            {
                // Uses Parent_PostRetrofitDDFitline; returns null when no Parent row has this
                // Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_PostRetrofitDDFitline"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_PostRetrofitDDFitline"]);
            }
        }

        public class TMYBillDataTable : ReportDataTable<TMYBillRow>
        {
            public TMYBillDataTable() : base("TMYBill")
            {
                // Unlike the other child tables, one TMYBill row carries both sides at once: the
                // pre- and post-retrofit degree days, baseline and fitline for one Month, next to
                // the savings figures.
                AddColumn("Parent_Id", typeof(long));
                // Month is an int, not a DateTime like ChartMonth in the bill tables. Nothing here
                // keeps a Parent to one row per month.
                AddColumn("Month", typeof(int));
                AddColumn("NumberOfDays", typeof(int));
                // The getters use these column names as string keys, so each name must be written
                // exactly as it is added here.
                AddColumn("PreRtrofitHDD", typeof(double));
                AddColumn("PreRtrofitCDD", typeof(double));
                AddColumn("PreRetrofitBaseline", typeof(double));
                AddColumn("PreRtrofitFitline", typeof(double));
                AddColumn("PostRtrofitHDD", typeof(double));
                AddColumn("PostRtrofitCDD", typeof(double));
                AddColumn("PostRetrofitBaseline", typeof(double));
                AddColumn("PostRtrofitFitline", typeof(double));
                // NormalizedSavings and NormalizedSavingsPercent are stored values, not expression
                // columns, so they are not recomputed when a baseline or fitline changes.
                AddColumn("NormalizedSavings", typeof(double));
                AddColumn("NormalizedSavingsPercent", typeof(double));
            }

            public TMYBillRow NewTMYBillRow() => (TMYBillRow)NewRow();

            public void AddTMYBillRow(TMYBillRow row) => Rows.Add(row);

            public TMYBillRow AddTMYBillRow(ParentRow parentParentRowByParent_Id, int Month, int NumberOfDays, double PreRtrofitHDD, double PreRtrofitCDD, double PreRetrofitBaseline, double PreRtrofitFitline, double PostRtrofitHDD, double PostRtrofitCDD, double PostRetrofitBaseline, double PostRtrofitFitline, double NormalizedSavings, double NormalizedSavingsPercent)
            {
                // Parent row first, its Id copied into Parent_Id, then the twelve remaining values
                // in column order: Month, NumberOfDays, the four pre-retrofit values, the four
                // post-retrofit values, then the two savings figures.
                return AddRowWithValues(parentParentRowByParent_Id?["Id"], Month, NumberOfDays, PreRtrofitHDD, PreRtrofitCDD, PreRetrofitBaseline, PreRtrofitFitline, PostRtrofitHDD, PostRtrofitCDD, PostRetrofitBaseline, PostRtrofitFitline, NormalizedSavings, NormalizedSavingsPercent);
            }

            /// <summary>
            /// Rows are built here as TMYBillRow, which the casts in NewTMYBillRow and
            /// GetTMYBillRows rely on.
            /// </summary>
            protected override TMYBillRow CreateRow(DataRowBuilder builder) => new TMYBillRow(builder);
        }

        public class TMYBillRow : DataRow
        {
            internal TMYBillRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Parent_Id
            {
                get => (long)this["Parent_Id"];
                set => this["Parent_Id"] = value;
            }

            public int Month
            {
                // Casts to int, so a row added without a Month throws when Month is read.
                get => (int)this["Month"];
                set => this["Month"] = value;
            }

            public int NumberOfDays
            {
                get => (int)this["NumberOfDays"];
                set => this["NumberOfDays"] = value;
            }

            public double PreRtrofitHDD
            {
                get => (double)this["PreRtrofitHDD"];
                set => this["PreRtrofitHDD"] = value;
            }

            public double PreRtrofitCDD
            {
                get => (double)this["PreRtrofitCDD"];
                set => this["PreRtrofitCDD"] = value;
            }

            public double PreRetrofitBaseline
            {
                get => (double)this["PreRetrofitBaseline"];
                set => this["PreRetrofitBaseline"] = value;
            }

            public double PreRtrofitFitline
            {
                get => (double)this["PreRtrofitFitline"];
                set => this["PreRtrofitFitline"] = value;
            }

            public double PostRtrofitHDD
            {
                get => (double)this["PostRtrofitHDD"];
                set => this["PostRtrofitHDD"] = value;
            }

            public double PostRtrofitCDD
            {
                get => (double)this["PostRtrofitCDD"];
                set => this["PostRtrofitCDD"] = value;
            }

            public double PostRetrofitBaseline
            {
                get => (double)this["PostRetrofitBaseline"];
                set => this["PostRetrofitBaseline"] = value;
            }

            public double PostRtrofitFitline
            {
                get => (double)this["PostRtrofitFitline"];
                set => this["PostRtrofitFitline"] = value;
            }

            public double NormalizedSavings
            {
                get => (double)this["NormalizedSavings"];
                set => this["NormalizedSavings"] = value;
            }

            public double NormalizedSavingsPercent
            {
                get => (double)this["NormalizedSavingsPercent"];
                set => this["NormalizedSavingsPercent"] = value;
            }

            public ParentRow ParentRow
            {
                // Uses Parent_TMYBill; returns null when no Parent row has this Parent_Id, and the
                // setter copies the given row's Id into Parent_Id.
                get => (ParentRow)GetParentRow(Table.DataSet.Relations["Parent_TMYBill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Parent_TMYBill"]);
            }
        }
    }
}

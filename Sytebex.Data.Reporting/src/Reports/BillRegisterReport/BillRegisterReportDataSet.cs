using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.BillRegisterReport
{
    /// <summary>
    /// Data of the bill register report: the sites, areas and meters of the selected items, and the
    /// bills of each meter in the date range with their usage, demand, cost, price and load factor.
    /// </summary>
    public class BillRegisterReportDataSet : DataSet
    {
        /// <summary>
        /// The tables are added before the relations, because the relations reach the tables
        /// through the name lookups below. Relations added first would find null tables.
        /// </summary>
        public BillRegisterReportDataSet()
        {
            DataSetName = "BillRegisterReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new Site_DataTable());
            Tables.Add(new AreaDataTable());
            Tables.Add(new MeterDataTable());
            Tables.Add(new BillDataTable());
            // None of the relations creates a foreign-key constraint, so a meter's Area_Id or
            // Site__Id may match no row. Its AreaRow or Site_Row then returns null, and that
            // parent's GetMeterRows leaves the meter out.
            Relations.Add(new DataRelation("Area_Meter", Area.Columns["Id"], Meter.Columns["Area_Id"], false));
            // The name "Site__Meter" with its double underscore is what Site_Row and MeterRow look
            // up. Any change here has to be made there too.
            Relations.Add(new DataRelation("Site__Meter", Site_.Columns["Id"], Meter.Columns["Site__Id"], false));
            // Meter_Bill uses Meter.Id as the parent key, although the Meter table sets no primary
            // key on it.
            Relations.Add(new DataRelation("Meter_Bill", Meter.Columns["Id"], Bill.Columns["Meter_Id"], false));
        }

        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public Site_DataTable Site_ => (Site_DataTable)Tables["Site_"];
        public AreaDataTable Area => (AreaDataTable)Tables["Area"];
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        public BillDataTable Bill => (BillDataTable)Tables["Bill"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Scope", typeof(string));
                AddColumn("Description", typeof(string));
                AddColumn("Aggregate", typeof(bool));
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Scope, string Description, bool Aggregate)
            {
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Scope, Description, Aggregate);
            }

            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        /// <summary>
        /// Every getter here casts straight from the column, so reading one that holds DBNull
        /// throws InvalidCastException.
        /// </summary>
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

            public string Scope
            {
                get => (string)this["Scope"];
                set => this["Scope"] = value;
            }

            public string Description
            {
                get => (string)this["Description"];
                set => this["Description"] = value;
            }

            public bool Aggregate
            {
                get => (bool)this["Aggregate"];
                set => this["Aggregate"] = value;
            }
        }

        public class Site_DataTable : ReportDataTable<Site_Row>
        {
            public Site_DataTable() : base("Site_")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Name", typeof(string));
                // With Id as primary key, a duplicate site Id throws ConstraintException on add,
                // and FindById can search by it.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public Site_Row NewSite_Row() => (Site_Row)NewRow();

            public void AddSite_Row(Site_Row row) => Rows.Add(row);

            public Site_Row AddSite_Row(long Id, string Name)
            {
                return AddRowWithValues(Id, Name);
            }

            /// <summary>
            /// Returns null when no site has this Id.
            /// </summary>
            public Site_Row FindById(long Id) => (Site_Row)Rows.Find(new object[] { Id });

            protected override Site_Row CreateRow(DataRowBuilder builder) => new Site_Row(builder);
        }

        public class Site_Row : DataRow
        {
            internal Site_Row(DataRowBuilder builder) : base(builder)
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

            public MeterRow[] GetMeterRows() => (MeterRow[])GetChildRows(Table.DataSet.Relations["Site__Meter"]);
        }

        public class AreaDataTable : ReportDataTable<AreaRow>
        {
            public AreaDataTable() : base("Area")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Name", typeof(string));
                // The area carries its site only as SiteName text. No relation links Area to
                // Site_, so nothing keeps this text in step with the site rows.
                AddColumn("SiteName", typeof(string));
                PrimaryKey = new[] { Columns["Id"] };
            }

            public AreaRow NewAreaRow() => (AreaRow)NewRow();

            public void AddAreaRow(AreaRow row) => Rows.Add(row);

            public AreaRow AddAreaRow(long Id, string Name, string SiteName)
            {
                return AddRowWithValues(Id, Name, SiteName);
            }

            /// <summary>
            /// Returns null when no area has this Id.
            /// </summary>
            public AreaRow FindById(long Id) => (AreaRow)Rows.Find(new object[] { Id });

            protected override AreaRow CreateRow(DataRowBuilder builder) => new AreaRow(builder);
        }

        public class AreaRow : DataRow
        {
            internal AreaRow(DataRowBuilder builder) : base(builder)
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

            public string SiteName
            {
                get => (string)this["SiteName"];
                set => this["SiteName"] = value;
            }

            public MeterRow[] GetMeterRows() => (MeterRow[])GetChildRows(Table.DataSet.Relations["Area_Meter"]);
        }

        /// <summary>
        /// Meter has no primary key, so two meters with the same Id are both accepted.
        /// </summary>
        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            public MeterDataTable() : base("Meter")
            {
                AddColumn("Id", typeof(long));
                AddColumn("MeterName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                // SiteName and AreaName are plain text, set apart from Site__Id and Area_Id.
                // Nothing checks that they agree with the linked parent rows.
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("AccountNumber", typeof(string));
                AddColumn("ShortName", typeof(string));
                AddColumn("ConsumptionUnit", typeof(string));
                AddColumn("DemandUnit", typeof(string));
                AddColumn("CostUnit", typeof(string));
                AddColumn("PriceUnit", typeof(string));
                AddColumn("ConsumptionPerDayUnit", typeof(string));
                AddColumn("HasDemandTou", typeof(bool));
                AddColumn("Area_Id", typeof(long));
                AddColumn("Site__Id", typeof(long));
            }

            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            public MeterRow AddMeterRow(long Id, string MeterName, string UtilityName, string SiteName, string AreaName, string AccountNumber, string ShortName, string ConsumptionUnit, string DemandUnit, string CostUnit, string PriceUnit, string ConsumptionPerDayUnit, bool HasDemandTou, AreaRow parentAreaRowByArea_Id, Site_Row parentSite_RowBySite__Id)
            {
                // The two parent Ids go last, Area_Id before Site__Id, as the columns are added. A
                // null parent row passes null for its Id.
                return AddRowWithValues(Id, MeterName, UtilityName, SiteName, AreaName, AccountNumber, ShortName, ConsumptionUnit, DemandUnit, CostUnit, PriceUnit, ConsumptionPerDayUnit, HasDemandTou, parentAreaRowByArea_Id?["Id"], parentSite_RowBySite__Id?["Id"]);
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

            public string ShortName
            {
                get => (string)this["ShortName"];
                set => this["ShortName"] = value;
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

            public string CostUnit
            {
                get => (string)this["CostUnit"];
                set => this["CostUnit"] = value;
            }

            public string PriceUnit
            {
                get => (string)this["PriceUnit"];
                set => this["PriceUnit"] = value;
            }

            public string ConsumptionPerDayUnit
            {
                get => (string)this["ConsumptionPerDayUnit"];
                set => this["ConsumptionPerDayUnit"] = value;
            }

            public bool HasDemandTou
            {
                get => (bool)this["HasDemandTou"];
                set => this["HasDemandTou"] = value;
            }

            public long Area_Id
            {
                get => (long)this["Area_Id"];
                set => this["Area_Id"] = value;
            }

            public long Site__Id
            {
                get => (long)this["Site__Id"];
                set => this["Site__Id"] = value;
            }

            public AreaRow AreaRow
            {
                get => (AreaRow)GetParentRow(Table.DataSet.Relations["Area_Meter"]);
                set => SetParentRow(value, Table.DataSet.Relations["Area_Meter"]);
            }

            public Site_Row Site_Row
            {
                get => (Site_Row)GetParentRow(Table.DataSet.Relations["Site__Meter"]);
                set => SetParentRow(value, Table.DataSet.Relations["Site__Meter"]);
            }

            public BillRow[] GetBillRows() => (BillRow[])GetChildRows(Table.DataSet.Relations["Meter_Bill"]);
        }

        public class BillDataTable : ReportDataTable<BillRow>
        {
            public BillDataTable() : base("Bill")
            {
                AddColumn("Id", typeof(long));
                // Meter_Id is the second column. AddBillRow therefore takes the meter row second,
                // while the other add methods take their parent rows last.
                AddColumn("Meter_Id", typeof(long));
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                // NumberOfDays is stored as given. Nothing here derives it from StartDate and
                // EndDate.
                AddColumn("NumberOfDays", typeof(int));
                AddColumn("Consumption", typeof(double));
                AddColumn("Demand", typeof(double));
                AddColumn("Cost", typeof(double));
                AddColumn("Price", typeof(double));
                AddColumn("ConsumptionPerDay", typeof(double));
                AddColumn("LF", typeof(double));
                AddColumn("HDD", typeof(double));
                // Year is a short, so it holds only values from -32768 to 32767.
                AddColumn("Year", typeof(short));
                AddColumn("CDD", typeof(double));
            }

            public BillRow NewBillRow() => (BillRow)NewRow();

            public void AddBillRow(BillRow row) => Rows.Add(row);

            public BillRow AddBillRow(long Id, MeterRow parentMeterRowByMeter_Id, DateTime StartDate, DateTime EndDate, int NumberOfDays, double Consumption, double Demand, double Cost, double Price, double ConsumptionPerDay, double LF, double HDD, short Year, double CDD)
            {
                // Values follow the column order above, Year between HDD and CDD.
                return AddRowWithValues(Id, parentMeterRowByMeter_Id?["Id"], StartDate, EndDate, NumberOfDays, Consumption, Demand, Cost, Price, ConsumptionPerDay, LF, HDD, Year, CDD);
            }

            protected override BillRow CreateRow(DataRowBuilder builder) => new BillRow(builder);
        }

        /// <summary>
        /// Only the double columns have IsNull and SetNull helpers. Their getters throw
        /// InvalidCastException on DBNull, so call for example IsConsumptionNull before reading
        /// Consumption. Id, Meter_Id, the dates, NumberOfDays and Year have no such helper.
        /// </summary>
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

            public bool IsConsumptionNull() => IsNull("Consumption");

            /// <summary>
            /// The property setter takes a non-nullable double and cannot store DBNull, so clearing
            /// a value goes through this method.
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

            public double Price
            {
                get => (double)this["Price"];
                set => this["Price"] = value;
            }

            public bool IsPriceNull() => IsNull("Price");

            public void SetPriceNull() => this["Price"] = DBNull.Value;

            public double ConsumptionPerDay
            {
                get => (double)this["ConsumptionPerDay"];
                set => this["ConsumptionPerDay"] = value;
            }

            public bool IsConsumptionPerDayNull() => IsNull("ConsumptionPerDay");

            public void SetConsumptionPerDayNull() => this["ConsumptionPerDay"] = DBNull.Value;

            public double LF
            {
                get => (double)this["LF"];
                set => this["LF"] = value;
            }

            public bool IsLFNull() => IsNull("LF");

            public void SetLFNull() => this["LF"] = DBNull.Value;

            public double HDD
            {
                get => (double)this["HDD"];
                set => this["HDD"] = value;
            }

            public bool IsHDDNull() => IsNull("HDD");

            public void SetHDDNull() => this["HDD"] = DBNull.Value;

            public short Year
            {
                get => (short)this["Year"];
                set => this["Year"] = value;
            }

            public double CDD
            {
                get => (double)this["CDD"];
                set => this["CDD"] = value;
            }

            public bool IsCDDNull() => IsNull("CDD");

            public void SetCDDNull() => this["CDD"] = DBNull.Value;

            public MeterRow MeterRow
            {
                // Returns null when no meter row has this bill's Meter_Id, because Meter_Bill sets
                // no constraint.
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Bill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Bill"]);
            }
        }
    }
}

/*
 * Defines a typed report DataSet with a settings table, a Meter table and a Bill table, where
 * bills link to meters through the Meter_Bill relation on Meter.Id and Bill.Meter_Id. The
 * constructor adds the tables before the relation, because the relation is built from columns
 * reached through the table accessors. MeterRow.GetBillRows walks the relation from a meter to its
 * bills, and BillRow.MeterRow walks it back, both by looking the relation up by name in the owning
 * DataSet. Bills can be tied to a meter when added, by passing its MeterRow, or later through
 * Meter_Id or the MeterRow setter.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.TuningContractReport
{
    /// <summary>
    /// Data of the tuning contract report: one Meter row per meter and tuning with its equation, balance
    /// points, variables and fit statistics, and the bills of its tuning period.
    /// </summary>
    public class TuningContractReportDataSet : DataSet
    {
        /// <summary>
        /// The three tables must be added before the relation on the last line, because Meter and
        /// Bill resolve through Tables[...]. Called earlier, they return null, and reading Columns
        /// on null throws NullReferenceException.
        /// </summary>
        public TuningContractReportDataSet()
        {
            DataSetName = "TuningContractReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new MeterDataTable());
            Tables.Add(new BillDataTable());
            // The final argument, createConstraints false, adds no unique constraint on Meter.Id
            // and no foreign key on Bill.Meter_Id. Duplicate meter Ids and bills whose Meter_Id
            // matches no meter are therefore accepted, and such a bill simply finds no parent.
            Relations.Add(new DataRelation("Meter_Bill", Meter.Columns["Id"], Bill.Columns["Meter_Id"], false));
        }

        /// <summary>
        /// Each accessor looks its table up by the name passed in that table's constructor and
        /// casts it. An unknown name yields null.
        /// </summary>
        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        public BillDataTable Bill => (BillDataTable)Tables["Bill"];

        /// <summary>
        /// Holds report-wide settings. Nothing here limits the table to one row, and no column has
        /// a default, so each cell is DBNull until set.
        /// </summary>
        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("Parameters", typeof(string));
                AddColumn("AddSignatures", typeof(bool));
                AddColumn("ContractorName", typeof(string));
                AddColumn("ContractorCompany", typeof(string));
                AddColumn("CustomerName", typeof(string));
                AddColumn("CustomerCompany", typeof(string));
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// The seven values follow the column order of the constructor.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string Parameters, bool AddSignatures, string ContractorName, string ContractorCompany, string CustomerName, string CustomerCompany)
            {
                return AddRowWithValues(ProjectName, Parameters, AddSignatures, ContractorName, ContractorCompany, CustomerName, CustomerCompany);
            }

            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        /// <summary>
        /// The getters cast the stored object, so reading any property that was never set throws
        /// InvalidCastException.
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

            public string Parameters
            {
                get => (string)this["Parameters"];
                set => this["Parameters"] = value;
            }

            public bool AddSignatures
            {
                get => (bool)this["AddSignatures"];
                set => this["AddSignatures"] = value;
            }

            public string ContractorName
            {
                get => (string)this["ContractorName"];
                set => this["ContractorName"] = value;
            }

            public string ContractorCompany
            {
                get => (string)this["ContractorCompany"];
                set => this["ContractorCompany"] = value;
            }

            public string CustomerName
            {
                get => (string)this["CustomerName"];
                set => this["CustomerName"] = value;
            }

            public string CustomerCompany
            {
                get => (string)this["CustomerCompany"];
                set => this["CustomerCompany"] = value;
            }
        }

        /// <summary>
        /// Holds one row per meter as filled by callers. The table has no primary key, so nothing
        /// here keeps Id unique, even though bills match their meter by it.
        /// </summary>
        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            public MeterDataTable() : base("Meter")
            {
                // Id is the parent column of Meter_Bill. Changing it on a meter changes which
                // bills GetBillRows returns, namely those whose Meter_Id equals the new value.
                AddColumn("Id", typeof(long));
                AddColumn("Name", typeof(string));
                AddColumn("Account", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("WeatherLocation", typeof(string));
                AddColumn("Unit", typeof(string));
                AddColumn("IsDemand", typeof(bool));
                AddColumn("TouPeriod", typeof(string));
                AddColumn("BaselineFormula", typeof(string));
                AddColumn("HasModifications", typeof(bool));
                AddColumn("HasCooling", typeof(bool));
                AddColumn("HasHeating", typeof(bool));
                AddColumn("HasVariables", typeof(bool));
                // CoolingBP, HeatingBP, Ri, Cvrmse and Bias are plain doubles with no null
                // helpers, so each must be set before it is read. Nothing in this class computes
                // them or ties them to HasCooling or HasHeating.
                AddColumn("CoolingBP", typeof(double));
                AddColumn("HeatingBP", typeof(double));
                AddColumn("Var1Name", typeof(string));
                AddColumn("Var2Name", typeof(string));
                AddColumn("Var3Name", typeof(string));
                AddColumn("Ri", typeof(double));
                AddColumn("Cvrmse", typeof(double));
                AddColumn("Bias", typeof(double));
                AddColumn("DisplayHDDonGraph", typeof(bool));
                AddColumn("HideDDGraph", typeof(bool));
            }

            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            /// <summary>
            /// The 25 values follow the column order of the constructor, from Id through
            /// HideDDGraph. Adjacent bool and double arguments make a swapped position easy to
            /// miss.
            /// </summary>
            public MeterRow AddMeterRow(long Id, string Name, string Account, string UtilityName, string SiteName, string AreaName, string WeatherLocation, string Unit, bool IsDemand, string TouPeriod, string BaselineFormula, bool HasModifications, bool HasCooling, bool HasHeating, bool HasVariables, double CoolingBP, double HeatingBP, string Var1Name, string Var2Name, string Var3Name, double Ri, double Cvrmse, double Bias, bool DisplayHDDonGraph, bool HideDDGraph)
            {
                return AddRowWithValues(Id, Name, Account, UtilityName, SiteName, AreaName, WeatherLocation, Unit, IsDemand, TouPeriod, BaselineFormula, HasModifications, HasCooling, HasHeating, HasVariables, CoolingBP, HeatingBP, Var1Name, Var2Name, Var3Name, Ri, Cvrmse, Bias, DisplayHDDonGraph, HideDDGraph);
            }

            /// <summary>
            /// Row factory that makes the casts in NewMeterRow and BillRow.MeterRow hold.
            /// </summary>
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

            public string Name
            {
                get => (string)this["Name"];
                set => this["Name"] = value;
            }

            public string Account
            {
                get => (string)this["Account"];
                set => this["Account"] = value;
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

            public string Unit
            {
                get => (string)this["Unit"];
                set => this["Unit"] = value;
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

            public string BaselineFormula
            {
                get => (string)this["BaselineFormula"];
                set => this["BaselineFormula"] = value;
            }

            public bool HasModifications
            {
                get => (bool)this["HasModifications"];
                set => this["HasModifications"] = value;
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

            public double CoolingBP
            {
                get => (double)this["CoolingBP"];
                set => this["CoolingBP"] = value;
            }

            public double HeatingBP
            {
                get => (double)this["HeatingBP"];
                set => this["HeatingBP"] = value;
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

            public double Ri
            {
                get => (double)this["Ri"];
                set => this["Ri"] = value;
            }

            public double Cvrmse
            {
                get => (double)this["Cvrmse"];
                set => this["Cvrmse"] = value;
            }

            public double Bias
            {
                get => (double)this["Bias"];
                set => this["Bias"] = value;
            }

            public bool DisplayHDDonGraph
            {
                get => (bool)this["DisplayHDDonGraph"];
                set => this["DisplayHDDonGraph"] = value;
            }

            public bool HideDDGraph
            {
                get => (bool)this["HideDDGraph"];
                set => this["HideDDGraph"] = value;
            }

            /// <summary>
            /// Looks Meter_Bill up by name in the DataSet that owns this row's table and returns
            /// the bills whose Meter_Id equals this Id. A meter with Id 7 gets every bill with
            /// Meter_Id 7, or an empty array when there is none.
            /// </summary>
            public BillRow[] GetBillRows() => (BillRow[])GetChildRows(Table.DataSet.Relations["Meter_Bill"]);
        }

        /// <summary>
        /// Meter_Id is the child column of Meter_Bill and is the only link from a bill to its
        /// meter.
        /// </summary>
        public class BillDataTable : ReportDataTable<BillRow>
        {
            public BillDataTable() : base("Bill")
            {
                AddColumn("Id", typeof(long));
                AddColumn("Meter_Id", typeof(long));
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                // NumberOfDays, Baseline and Deviation are stored as given. Nothing in this class
                // derives the day count from StartDate and EndDate or the deviation from Reading
                // and Baseline.
                AddColumn("NumberOfDays", typeof(int));
                AddColumn("Incl", typeof(bool));
                AddColumn("Reading", typeof(double));
                AddColumn("HDD", typeof(double));
                AddColumn("CDD", typeof(double));
                AddColumn("Baseline", typeof(double));
                AddColumn("Deviation", typeof(double));
            }

            public BillRow NewBillRow() => (BillRow)NewRow();

            public void AddBillRow(BillRow row) => Rows.Add(row);

            /// <summary>
            /// Takes the parent MeterRow instead of a raw id and stores that row's Id as Meter_Id,
            /// so a meter with Id 7 gives the bill Meter_Id 7. The ?. operator turns a null parent
            /// into null in that position.
            /// </summary>
            public BillRow AddBillRow(long Id, MeterRow parentMeterRowByMeter_Id, DateTime StartDate, DateTime EndDate, int NumberOfDays, bool Incl, double Reading, double HDD, double CDD, double Baseline, double Deviation)
            {
                return AddRowWithValues(Id, parentMeterRowByMeter_Id?["Id"], StartDate, EndDate, NumberOfDays, Incl, Reading, HDD, CDD, Baseline, Deviation);
            }

            protected override BillRow CreateRow(DataRowBuilder builder) => new BillRow(builder);
        }

        /// <summary>
        /// The getters cast directly, so reading a cell that was never set, such as Meter_Id on a
        /// bill added with a null parent, throws InvalidCastException.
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

            /// <summary>
            /// Setting this directly re-links the bill to whichever meter rows carry the new Id,
            /// with no check that such a meter exists.
            /// </summary>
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

            public bool Incl
            {
                get => (bool)this["Incl"];
                set => this["Incl"] = value;
            }

            public double Reading
            {
                get => (double)this["Reading"];
                set => this["Reading"] = value;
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

            public double Baseline
            {
                get => (double)this["Baseline"];
                set => this["Baseline"] = value;
            }

            public double Deviation
            {
                get => (double)this["Deviation"];
                set => this["Deviation"] = value;
            }

            /// <summary>
            /// The getter returns the Meter row whose Id equals this bill's Meter_Id, or null when
            /// none does. The setter writes the given meter's Id into Meter_Id through
            /// SetParentRow.
            /// </summary>
            public MeterRow MeterRow
            {
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Bill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Bill"]);
            }
        }
    }
}

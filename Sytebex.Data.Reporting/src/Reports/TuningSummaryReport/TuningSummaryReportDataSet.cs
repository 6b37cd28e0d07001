/*
 * Defines a typed DataSet with two unrelated tables, Properties and Tuning, which the constructor
 * adds by name and the two getters find again by that name. Each table class derives from
 * ReportDataTable with its own row type. It declares its columns in a fixed order and offers three
 * ways to add a row: NewXRow, AddXRow(row), and an AddXRow that takes one argument per column and
 * passes them to AddRowWithValues in that order. Each row class wraps the untyped DataRow indexer
 * in typed properties that cast on every read.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.TuningSummaryReport
{
    /// <summary>
    /// Data of the tuning summary report: one Tuning row per meter and tuning with its equation, balance
    /// points and fit statistics.
    /// </summary>
    public class TuningSummaryReportDataSet : DataSet
    {
        /// <summary>
        /// The tables are added under the names their constructors pass to the base. The Properties
        /// and Tuning getters look them up by those names, so if one side is renamed without the
        /// other, the getter returns null.
        /// </summary>
        public TuningSummaryReportDataSet()
        {
            DataSetName = "TuningSummaryReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new TuningDataTable());
        }

        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public TuningDataTable Tuning => (TuningDataTable)Tables["Tuning"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            /// <summary>
            /// The columns are added in the same order in which AddPropertiesRow(ProjectName,
            /// Parameters) passes its values.
            /// </summary>
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("Parameters", typeof(string));
            }

            /// <summary>
            /// The cast relies on CreateRow below, which builds this table's rows as PropertiesRow
            /// objects.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// Returns the row that AddRowWithValues adds, so the caller gets the typed row without
            /// a second lookup.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string Parameters)
            {
                return AddRowWithValues(ProjectName, Parameters);
            }

            /// <summary>
            /// Makes the rows of this table PropertiesRow objects, which the casts in
            /// NewPropertiesRow and in the getters expect.
            /// </summary>
            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        public class PropertiesRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside the assembly cannot build rows with new
            /// and must get them from the table.
            /// </summary>
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ProjectName
            {
                // A column holding DBNull makes this cast throw InvalidCastException. The same
                // holds for every typed getter in this file, including the DateTime, int and
                // double ones.
                get => (string)this["ProjectName"];
                set => this["ProjectName"] = value;
            }

            public string Parameters
            {
                get => (string)this["Parameters"];
                set => this["Parameters"] = value;
            }
        }

        public class TuningDataTable : ReportDataTable<TuningRow>
        {
            /// <summary>
            /// The columns keep the parameter order of AddTuningRow(SiteName … Bias), so a column
            /// that is moved or inserted must change in both places.
            /// </summary>
            public TuningDataTable() : base("Tuning")
            {
                AddColumn("SiteName", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("MeterName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                // StartDate and EndDate are DateTime columns here, while the verification report
                // keeps its bill EndDate as text.
                AddColumn("StartDate", typeof(DateTime));
                AddColumn("EndDate", typeof(DateTime));
                AddColumn("NumberOfBills", typeof(int));
                AddColumn("TouType", typeof(string));
                AddColumn("TouPeriod", typeof(string));
                AddColumn("ExcludedBills", typeof(int));
                AddColumn("Equation", typeof(string));
                // The balance points are string columns, unlike the three double fit statistics
                // that follow them.
                AddColumn("HeatingBalancePoint", typeof(string));
                AddColumn("CoolingBalancePoint", typeof(string));
                AddColumn("R2", typeof(double));
                AddColumn("Cvrmse", typeof(double));
                AddColumn("Bias", typeof(double));
            }

            public TuningRow NewTuningRow() => (TuningRow)NewRow();

            public void AddTuningRow(TuningRow row) => Rows.Add(row);

            /// <summary>
            /// Passes the sixteen values in the order of the constructor's AddColumn calls and
            /// returns the added row.
            /// </summary>
            public TuningRow AddTuningRow(string SiteName, string AreaName, string MeterName, string UtilityName, DateTime StartDate, DateTime EndDate, int NumberOfBills, string TouType, string TouPeriod, int ExcludedBills, string Equation, string HeatingBalancePoint, string CoolingBalancePoint, double R2, double Cvrmse, double Bias)
            {
                return AddRowWithValues(SiteName, AreaName, MeterName, UtilityName, StartDate, EndDate, NumberOfBills, TouType, TouPeriod, ExcludedBills, Equation, HeatingBalancePoint, CoolingBalancePoint, R2, Cvrmse, Bias);
            }

            protected override TuningRow CreateRow(DataRowBuilder builder) => new TuningRow(builder);
        }

        public class TuningRow : DataRow
        {
            internal TuningRow(DataRowBuilder builder) : base(builder)
            {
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

            public int NumberOfBills
            {
                get => (int)this["NumberOfBills"];
                set => this["NumberOfBills"] = value;
            }

            public string TouType
            {
                get => (string)this["TouType"];
                set => this["TouType"] = value;
            }

            public string TouPeriod
            {
                get => (string)this["TouPeriod"];
                set => this["TouPeriod"] = value;
            }

            public int ExcludedBills
            {
                get => (int)this["ExcludedBills"];
                set => this["ExcludedBills"] = value;
            }

            public string Equation
            {
                get => (string)this["Equation"];
                set => this["Equation"] = value;
            }

            public string HeatingBalancePoint
            {
                get => (string)this["HeatingBalancePoint"];
                set => this["HeatingBalancePoint"] = value;
            }

            public string CoolingBalancePoint
            {
                get => (string)this["CoolingBalancePoint"];
                set => this["CoolingBalancePoint"] = value;
            }

            public double R2
            {
                get => (double)this["R2"];
                set => this["R2"] = value;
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
        }
    }
}

/*
 * Defines a typed DataSet with three tables: Properties, Meter and Bill, linked by the relation
 * Meter_Bill from Meter.Id to Bill.Meter_Id. The constructor adds the tables, then builds the
 * relation from them. MeterRow.GetBillRows and BillRow.MeterRow find that relation by name to move
 * between a meter and its bills. Each table class declares its columns in a fixed order and has an
 * AddXRow overload that takes one argument per column in that order. AddBillRow takes the parent
 * MeterRow in place of an id and copies its Id into Meter_Id. Every typed property casts the
 * underlying column value on each read.
 */
using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.VerificationSummaryReport
{
    /// <summary>
    /// Data of the verification summary report: one Meter row per meter and, for each of its bills and
    /// tunings, a Bill row breaking the modelled value down into baseload, degree-day, variable,
    /// modification and measure parts beside the actual value.
    /// </summary>
    public class VerificationSummaryReportDataSet : DataSet
    {
        /// <summary>
        /// Both Meter and Bill must be in Tables before the relation line runs, because the Meter
        /// and Bill getters find them by name.
        /// </summary>
        public VerificationSummaryReportDataSet()
        {
            DataSetName = "VerificationSummaryReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new MeterDataTable());
            Tables.Add(new BillDataTable());
            // The false argument creates no constraints: Meter.Id is not made unique, and a Bill
            // row whose Meter_Id matches no meter is accepted and simply has no parent.
            // GetBillRows and MeterRow look the relation up by the name Meter_Bill, so renaming it
            // here breaks both at run time.
            Relations.Add(new DataRelation("Meter_Bill", Meter.Columns["Id"], Bill.Columns["Meter_Id"], false));
        }

        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public MeterDataTable Meter => (MeterDataTable)Tables["Meter"];
        public BillDataTable Bill => (BillDataTable)Tables["Bill"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                // The four columns are added in the order of AddPropertiesRow's four parameters.
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Notes", typeof(string));
            }

            /// <summary>
            /// The cast relies on CreateRow building this table's rows as PropertiesRow objects.
            /// </summary>
            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            /// <summary>
            /// Returns the added row, with the values passed in column order.
            /// </summary>
            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Notes)
            {
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Notes);
            }

            protected override PropertiesRow CreateRow(DataRowBuilder builder) => new PropertiesRow(builder);
        }

        public class PropertiesRow : DataRow
        {
            /// <summary>
            /// Rows come from the table through NewPropertiesRow or AddPropertiesRow, since code
            /// outside the assembly cannot call this constructor.
            /// </summary>
            internal PropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ProjectName
            {
                // Reading a column that holds DBNull throws InvalidCastException, here and in
                // every other typed getter of this file.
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

            public string Notes
            {
                get => (string)this["Notes"];
                set => this["Notes"] = value;
            }
        }

        public class MeterDataTable : ReportDataTable<MeterRow>
        {
            /// <summary>
            /// Id is the key that Meter_Bill joins on. Nothing checks that it is unique, so two
            /// meters with the same Id would both return the same bills from GetBillRows.
            /// </summary>
            public MeterDataTable() : base("Meter")
            {
                AddColumn("Id", typeof(long));
                AddColumn("MeterName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("ConsumptionUnit", typeof(string));
                AddColumn("AreaName", typeof(string));
                AddColumn("SiteName", typeof(string));
            }

            public MeterRow NewMeterRow() => (MeterRow)NewRow();

            public void AddMeterRow(MeterRow row) => Rows.Add(row);

            /// <summary>
            /// Id comes first, matching the first AddColumn call, and the other values follow in
            /// column order.
            /// </summary>
            public MeterRow AddMeterRow(long Id, string MeterName, string UtilityName, string ConsumptionUnit, string AreaName, string SiteName)
            {
                return AddRowWithValues(Id, MeterName, UtilityName, ConsumptionUnit, AreaName, SiteName);
            }

            /// <summary>
            /// Makes the table's rows MeterRow objects, which NewMeterRow and BillRow.MeterRow cast
            /// to.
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

            public string ConsumptionUnit
            {
                get => (string)this["ConsumptionUnit"];
                set => this["ConsumptionUnit"] = value;
            }

            public string AreaName
            {
                get => (string)this["AreaName"];
                set => this["AreaName"] = value;
            }

            public string SiteName
            {
                get => (string)this["SiteName"];
                set => this["SiteName"] = value;
            }

            /// <summary>
            /// Returns the Bill rows whose Meter_Id equals this row's Id, or an empty array when
            /// there are none. The relation is looked up by name through Table.DataSet on each
            /// call.
            /// </summary>
            public BillRow[] GetBillRows() => (BillRow[])GetChildRows(Table.DataSet.Relations["Meter_Bill"]);
        }

        public class BillDataTable : ReportDataTable<BillRow>
        {
            /// <summary>
            /// Meter_Id is the child column of Meter_Bill and comes first. That is why AddBillRow
            /// takes the parent meter row in its first position.
            /// </summary>
            public BillDataTable() : base("Bill")
            {
                AddColumn("Meter_Id", typeof(long));
                // EndDate is a string column, so the row holds whatever text the caller formats,
                // not a date.
                AddColumn("EndDate", typeof(string));
                AddColumn("Type", typeof(string));
                AddColumn("Unit", typeof(string));
                AddColumn("Days", typeof(int));
                // Heating, cooling and the three Var parts each have Coef, Value and Total
                // columns, while base load has only BaseLoadCoef and BaseLoad. The table stores
                // what it is given and computes none of them.
                AddColumn("BaseLoadCoef", typeof(double));
                AddColumn("BaseLoad", typeof(double));
                AddColumn("HeatingDDCoef", typeof(double));
                AddColumn("HeatingDDValue", typeof(double));
                AddColumn("HeatingTotal", typeof(double));
                AddColumn("CoolingDDCoef", typeof(double));
                AddColumn("CoolingDDValue", typeof(double));
                AddColumn("CoolingTotal", typeof(double));
                AddColumn("Var1Coef", typeof(double));
                AddColumn("Var1Value", typeof(double));
                AddColumn("Var1Total", typeof(double));
                AddColumn("Var2Coef", typeof(double));
                AddColumn("Var2Value", typeof(double));
                AddColumn("Var2Total", typeof(double));
                AddColumn("Var3Coef", typeof(double));
                AddColumn("Var3Value", typeof(double));
                AddColumn("Var3Total", typeof(double));
                // TuningTotal through Actual are also stored exactly as given; nothing here
                // relates them to the part totals above.
                AddColumn("TuningTotal", typeof(double));
                AddColumn("ModificationsTotal", typeof(double));
                AddColumn("ResultTotal", typeof(double));
                AddColumn("MeasuresTotal", typeof(double));
                AddColumn("Total", typeof(double));
                AddColumn("Actual", typeof(double));
            }

            public BillRow NewBillRow() => (BillRow)NewRow();

            public void AddBillRow(BillRow row) => Rows.Add(row);

            /// <summary>
            /// Copies the parent meter's Id into Meter_Id. For a meter row with Id 7, the new bill
            /// gets Meter_Id 7 and appears in that meter's GetBillRows. A null parent passes null
            /// through the ?. operator, so the bill has no parent meter.
            /// </summary>
            public BillRow AddBillRow(MeterRow parentMeterRowByMeter_Id, string EndDate, string Type, string Unit, int Days, double BaseLoadCoef, double BaseLoad, double HeatingDDCoef, double HeatingDDValue, double HeatingTotal, double CoolingDDCoef, double CoolingDDValue, double CoolingTotal, double Var1Coef, double Var1Value, double Var1Total, double Var2Coef, double Var2Value, double Var2Total, double Var3Coef, double Var3Value, double Var3Total, double TuningTotal, double ModificationsTotal, double ResultTotal, double MeasuresTotal, double Total, double Actual)
            {
                // The 28 values match the 28 columns in the order the constructor adds them.
                return AddRowWithValues(parentMeterRowByMeter_Id?["Id"], EndDate, Type, Unit, Days, BaseLoadCoef, BaseLoad, HeatingDDCoef, HeatingDDValue, HeatingTotal, CoolingDDCoef, CoolingDDValue, CoolingTotal, Var1Coef, Var1Value, Var1Total, Var2Coef, Var2Value, Var2Total, Var3Coef, Var3Value, Var3Total, TuningTotal, ModificationsTotal, ResultTotal, MeasuresTotal, Total, Actual);
            }

            /// <summary>
            /// Makes the table's rows BillRow objects, which NewBillRow and GetBillRows cast to.
            /// </summary>
            protected override BillRow CreateRow(DataRowBuilder builder) => new BillRow(builder);
        }

        public class BillRow : DataRow
        {
            internal BillRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long Meter_Id
            {
                // A bill added with a null parent has no Meter_Id value, and reading it throws
                // InvalidCastException like any other DBNull read.
                get => (long)this["Meter_Id"];
                set => this["Meter_Id"] = value;
            }

            public string EndDate
            {
                get => (string)this["EndDate"];
                set => this["EndDate"] = value;
            }

            public string Type
            {
                get => (string)this["Type"];
                set => this["Type"] = value;
            }

            public string Unit
            {
                get => (string)this["Unit"];
                set => this["Unit"] = value;
            }

            public int Days
            {
                get => (int)this["Days"];
                set => this["Days"] = value;
            }

            public double BaseLoadCoef
            {
                get => (double)this["BaseLoadCoef"];
                set => this["BaseLoadCoef"] = value;
            }

            public double BaseLoad
            {
                get => (double)this["BaseLoad"];
                set => this["BaseLoad"] = value;
            }

            public double HeatingDDCoef
            {
                get => (double)this["HeatingDDCoef"];
                set => this["HeatingDDCoef"] = value;
            }

            public double HeatingDDValue
            {
                get => (double)this["HeatingDDValue"];
                set => this["HeatingDDValue"] = value;
            }

            public double HeatingTotal
            {
                get => (double)this["HeatingTotal"];
                set => this["HeatingTotal"] = value;
            }

            public double CoolingDDCoef
            {
                get => (double)this["CoolingDDCoef"];
                set => this["CoolingDDCoef"] = value;
            }

            public double CoolingDDValue
            {
                get => (double)this["CoolingDDValue"];
                set => this["CoolingDDValue"] = value;
            }

            public double CoolingTotal
            {
                get => (double)this["CoolingTotal"];
                set => this["CoolingTotal"] = value;
            }

            public double Var1Coef
            {
                get => (double)this["Var1Coef"];
                set => this["Var1Coef"] = value;
            }

            public double Var1Value
            {
                get => (double)this["Var1Value"];
                set => this["Var1Value"] = value;
            }

            public double Var1Total
            {
                get => (double)this["Var1Total"];
                set => this["Var1Total"] = value;
            }

            public double Var2Coef
            {
                get => (double)this["Var2Coef"];
                set => this["Var2Coef"] = value;
            }

            public double Var2Value
            {
                get => (double)this["Var2Value"];
                set => this["Var2Value"] = value;
            }

            public double Var2Total
            {
                get => (double)this["Var2Total"];
                set => this["Var2Total"] = value;
            }

            public double Var3Coef
            {
                get => (double)this["Var3Coef"];
                set => this["Var3Coef"] = value;
            }

            public double Var3Value
            {
                get => (double)this["Var3Value"];
                set => this["Var3Value"] = value;
            }

            public double Var3Total
            {
                get => (double)this["Var3Total"];
                set => this["Var3Total"] = value;
            }

            public double TuningTotal
            {
                get => (double)this["TuningTotal"];
                set => this["TuningTotal"] = value;
            }

            public double ModificationsTotal
            {
                get => (double)this["ModificationsTotal"];
                set => this["ModificationsTotal"] = value;
            }

            public double ResultTotal
            {
                get => (double)this["ResultTotal"];
                set => this["ResultTotal"] = value;
            }

            public double MeasuresTotal
            {
                get => (double)this["MeasuresTotal"];
                set => this["MeasuresTotal"] = value;
            }

            public double Total
            {
                get => (double)this["Total"];
                set => this["Total"] = value;
            }

            public double Actual
            {
                get => (double)this["Actual"];
                set => this["Actual"] = value;
            }

            public MeterRow MeterRow
            {
                // The getter finds the meter whose Id equals Meter_Id through Meter_Bill, or null
                // when none matches. The setter copies the given meter's key into Meter_Id.
                get => (MeterRow)GetParentRow(Table.DataSet.Relations["Meter_Bill"]);
                set => SetParentRow(value, Table.DataSet.Relations["Meter_Bill"]);
            }
        }
    }
}

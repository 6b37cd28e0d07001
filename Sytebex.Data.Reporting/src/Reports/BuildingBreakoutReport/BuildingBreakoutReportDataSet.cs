using System;
using System.Data;

namespace Sytebex.Data.Reporting.Reports.BuildingBreakoutReport
{
    /// <summary>
    /// Data of the building breakout report: one Details row per item and utility with its quantity,
    /// cost, share of the item's cost and unit cost.
    /// </summary>
    public class BuildingBreakoutReportDataSet : DataSet
    {
        public BuildingBreakoutReportDataSet()
        {
            DataSetName = "BuildingBreakoutReportDataSet";
            Tables.Add(new PropertiesDataTable());
            Tables.Add(new DetailsDataTable());
        }

        public PropertiesDataTable Properties => (PropertiesDataTable)Tables["Properties"];
        public DetailsDataTable Details => (DetailsDataTable)Tables["Details"];

        public class PropertiesDataTable : ReportDataTable<PropertiesRow>
        {
            public PropertiesDataTable() : base("Properties")
            {
                AddColumn("ProjectName", typeof(string));
                AddColumn("ReportTitle", typeof(string));
                AddColumn("ReportSubTitle", typeof(string));
                AddColumn("Title", typeof(string));
                AddColumn("SubTitle", typeof(string));
            }

            public PropertiesRow NewPropertiesRow() => (PropertiesRow)NewRow();

            public void AddPropertiesRow(PropertiesRow row) => Rows.Add(row);

            public PropertiesRow AddPropertiesRow(string ProjectName, string ReportTitle, string ReportSubTitle, string Title, string SubTitle)
            {
                return AddRowWithValues(ProjectName, ReportTitle, ReportSubTitle, Title, SubTitle);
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
        }

        public class DetailsDataTable : ReportDataTable<DetailsRow>
        {
            public DetailsDataTable() : base("Details")
            {
                AddColumn("AggregationId", typeof(long));
                AddColumn("AggregationName", typeof(string));
                AddColumn("UtilityName", typeof(string));
                AddColumn("Quantity", typeof(double));
                AddColumn("Unit", typeof(string));
                AddColumn("Cost", typeof(double));
                AddColumn("CostPercentage", typeof(decimal));
                AddColumn("QuantityHeader", typeof(string));
                AddColumn("QuantityName", typeof(string));
                AddColumn("UnitCost", typeof(double));
            }

            public DetailsRow NewDetailsRow() => (DetailsRow)NewRow();

            public void AddDetailsRow(DetailsRow row) => Rows.Add(row);

            public DetailsRow AddDetailsRow(long AggregationId, string AggregationName, string UtilityName, double Quantity, string Unit, double Cost, decimal CostPercentage, string QuantityHeader, string QuantityName, double UnitCost)
            {
                return AddRowWithValues(AggregationId, AggregationName, UtilityName, Quantity, Unit, Cost, CostPercentage, QuantityHeader, QuantityName, UnitCost);
            }

            protected override DetailsRow CreateRow(DataRowBuilder builder) => new DetailsRow(builder);
        }

        public class DetailsRow : DataRow
        {
            internal DetailsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long AggregationId
            {
                get => (long)this["AggregationId"];
                set => this["AggregationId"] = value;
            }

            public string AggregationName
            {
                get => (string)this["AggregationName"];
                set => this["AggregationName"] = value;
            }

            public string UtilityName
            {
                get => (string)this["UtilityName"];
                set => this["UtilityName"] = value;
            }

            public double Quantity
            {
                get => (double)this["Quantity"];
                set => this["Quantity"] = value;
            }

            public string Unit
            {
                get => (string)this["Unit"];
                set => this["Unit"] = value;
            }

            public double Cost
            {
                get => (double)this["Cost"];
                set => this["Cost"] = value;
            }

            public decimal CostPercentage
            {
                get => (decimal)this["CostPercentage"];
                set => this["CostPercentage"] = value;
            }

            public string QuantityHeader
            {
                get => (string)this["QuantityHeader"];
                set => this["QuantityHeader"] = value;
            }

            public string QuantityName
            {
                get => (string)this["QuantityName"];
                set => this["QuantityName"] = value;
            }

            public double UnitCost
            {
                get => (double)this["UnitCost"];
                set => this["UnitCost"] = value;
            }
        }
    }
}

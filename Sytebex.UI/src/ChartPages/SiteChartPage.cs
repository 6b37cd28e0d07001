/*
 * Builds the site-level chart page, the largest of the pages. After the base constructor creates
 * the panel, this constructor sets Level to Site and adds twelve chart holders between BeginUpdate
 * and EndUpdate, so the panel lays out once at the end. Besides the column and pie holders used by
 * other levels, it adds two comparison charts, a table and a stacked-area chart. No data is loaded
 * at construction. Each holder carries a lambda that builds a ChartDataRequest from Level, Id and
 * NormalizationMethod when the base class's refresh pass calls it, so an Id set later by
 * LoadCharts is the one requested.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;
using Sytebex.UI.Charts.Data;
using Sytebex.UI.Infrastructure.Resources;


namespace Sytebex.UI.ChartPages
{
    public class SiteChartPage : ChartPageBase
    {
        private System.ComponentModel.IContainer components = null;

        public SiteChartPage()
        {
            // Sets only this control's scaling and default size. ChartLayoutPanel already exists
            // because the ChartPageBase constructor ran first.
            InitializeComponent();
            // The setter is protected, so the page fixes its level here. The request lambdas read
            // it at call time, not at construction.
            Level = Level.Site;
            // The try/finally keeps the panel's layout from staying suspended if a chart
            // constructor throws partway through.
            BeginUpdate();
            try
            {
                InitializeCharts();
            }
            finally
            {
                EndUpdate();
            }
        }

        public void InitializeCharts()
        {
            // No insert index is given, so holders are appended and this call order is their
            // on-screen order.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "TotalMMBTUChart",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetTotalMMBTUChartData(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

                        AddChartHolder(new ChartHolder()
            {
                ChartName = "TotalMoneyChart",
                ChartTitle = Strings.SiteChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetActualTotalMoneyChartData(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });
            
            // The first of two ComparisonChart holders, each with its own data function. Neither
            // sets the visibility flags used on the column and pie holders.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Comparison1",
                ChartTitle = Strings.SiteChartPage_InitializeCharts_Comparison_of_Actual_kBtu_Sq_Ft_,
                Chart = new ComparisonChart(),
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ComparisonChartData.GetComparisonChartData1(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // Gets its title from a separate resource entry and its data from the second
            // comparison data function.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Comparison2",
                ChartTitle = Strings.SiteChartPage_InitializeCharts_,
                Chart = new ComparisonChart(),
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ComparisonChartData.GetComparisonChartData2(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie1",
                ChartTitle = Strings.SiteChartPage_InitializeCharts_Total_kBtu_by_Utility_Type,
                Chart = new PieChart() {ShortTitleCtrlVisible = true, ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.PieChartData.GetPieChartData1(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie2",
                ChartTitle = Strings.SiteChartPage_InitializeCharts_Total_By_Utulity,
                Chart = new PieChart() {ShortTitleCtrlVisible = true, ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.PieChartData.GetPieChartData2(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // The only holder here with ChartDataListFunc and a Guid Tag, which makes it a
            // template for HandleDynamicChartHolders. On refresh it keeps the first list item,
            // clones extra holders right after itself for the remaining items, and removes group
            // members beyond the list length. The Guid is new for each page instance, so groups
            // from other pages never match.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "AveAnualMoneyPerFuelType",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ShortTitleCtrlVisible = true},
                ChartDataListFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetAveAnualMoneyPerFuelType(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod}),
                Tag = Guid.NewGuid()
            });
            
            AddChartHolder(new ChartHolder()
            {
                ChartName = "BaselineActualKBTU",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ShortTitleCtrlVisible = true, ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetBaselineActualKBTUChartData(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            AddChartHolder(new ChartHolder()
            {
                ChartName = "BaselineActualMoney",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ShortTitleCtrlVisible = true, ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetBaselineActualMoneyChartData(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // The title is the literal "Table1" rather than a resource string, and there is no
            // visibility flag to set on a TableChart.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Table1",
                ChartTitle = "Table1",
                Chart = new TableChart(),
                ChartDataFunc = () => Sytebex.UI.Charts.Data.TableChartData.GetTableChartData1(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // Unlike Pie1 and Pie2, this pie holder shows the short-title control but not the
            // chart-kind button.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie3",
                ChartTitle = Strings.SiteChartPage_InitializeCharts_Most_Recent_12_months_Garbage_Reduction,
                Chart = new PieChart() {ShortTitleCtrlVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.PieChartData.GetPieChartData3(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // The last holder, so it sits at the end of the panel. Its title is an empty string.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "AreaChart1",
                ChartTitle = "",
                Chart = new AreaStackedChart(),
                ChartDataFunc = () => Sytebex.UI.Charts.Data.AreaStackedChartData.GetAreaChartData1(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });
        }

        /// <summary>
        /// Disposes the designer container when managed resources are released, then lets the base
        /// class dispose the panel and holders.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of this page's scaling and default size only.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SiteChartPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SiteChartPage";
            this.Size = new System.Drawing.Size(705, 347);
            this.ResumeLayout(false);
        }
    }
}

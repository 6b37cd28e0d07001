/*
 * Builds the area-level chart page. The base constructor first creates the flow panel; this
 * constructor then sets Level to Area and adds ten chart holders between BeginUpdate and
 * EndUpdate, so the panel lays out once at the end. No data is loaded here. Each holder gets a
 * lambda that the base class calls on a later RefreshData or LoadCharts pass, and each lambda
 * builds its ChartDataRequest from Level, Id and NormalizationMethod at that moment, so values set
 * after construction are the ones used. The one holder that produces a list can be expanded into
 * several holders, or trimmed, at refresh time.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.ChartPages
{
    public class AreaChartPage : ChartPageBase
    {
        private System.ComponentModel.IContainer components = null;

        public AreaChartPage()
        {
            // Only sets this control's own scaling and default size. ChartLayoutPanel, which
            // AddChartHolder needs, already exists because the ChartPageBase constructor ran
            // first.
            InitializeComponent();
            // Level has a protected setter, so each page fixes its own level here. Every request
            // lambda below reads it whenever it runs.
            Level = Level.Area;
            // The try/finally makes sure the panel's layout is resumed even if constructing one of
            // the charts throws.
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
            // No insert index is passed, so every holder is appended. The call order here is
            // therefore the on-screen order in the flow panel.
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
                ChartTitle = Strings.AreaChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetActualTotalMoneyChartData(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie1",
                ChartTitle = Strings.AreaChartPage_InitializeCharts_Total_kBtu_by_Utility_Type,
                Chart = new PieChart() {ShortTitleCtrlVisible = true, ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.PieChartData.GetPieChartData1(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie2",
                ChartTitle = Strings.AreaChartPage_Total_Currency_By_Utility,
                Chart = new PieChart() {ShortTitleCtrlVisible = true, ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.PieChartData.GetPieChartData2(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // This holder has ChartDataListFunc and a Guid Tag, so HandleDynamicChartHolders
            // treats it as a template. The first returned data item goes to this holder; extra
            // items get cloned holders inserted right after it, and surplus group members are
            // removed. Guid.NewGuid gives each page instance its own group key, so groups from
            // different pages never match.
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

            // The title is the literal "Table1" rather than a resource string, unlike most holders
            // on this page.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Table1",
                ChartTitle = "Table1",
                Chart = new TableChart(),
                ChartDataFunc = () => Sytebex.UI.Charts.Data.TableChartData.GetTableChartData1(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie3",
                ChartTitle = Strings.AreaChartPage_InitializeCharts_Most_Recent_12_months_Garbage_Reduction,
                Chart = new PieChart() {ShortTitleCtrlVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.PieChartData.GetPieChartData3(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // The title is an empty string, and the data comes from the stacked-area data source.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "AreaChart1",
                ChartTitle = "",
                Chart = new AreaStackedChart(),
                ChartDataFunc = () => Sytebex.UI.Charts.Data.AreaStackedChartData.GetAreaChartData1(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });


        }

        /// <summary>
        /// Disposes the designer container when managed resources are being released. It then lets
        /// the base class dispose the panel together with the chart holders it contains.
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
        /// Designer setup of this page's font scaling and default size. The chart panel itself is
        /// created in ChartPageBase.InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AreaChartPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AreaChartPage";
            this.Size = new System.Drawing.Size(809, 406);
            this.ResumeLayout(false);
        }
    }
}

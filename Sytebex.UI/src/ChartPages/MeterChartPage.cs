/*
 * Builds the meter-level chart page. After the base constructor creates the panel, this
 * constructor sets Level to Meter and adds six chart holders between BeginUpdate and EndUpdate. No
 * data is loaded here; each holder's lambda builds a ChartDataRequest from Level, Id and
 * NormalizationMethod when the base class's refresh pass calls it.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.ChartPages
{
    public class MeterChartPage : ChartPageBase
    {
        private System.ComponentModel.IContainer components = null;

        public MeterChartPage()
        {
            // Sets only this control's scaling and default size; the chart panel comes from the
            // base constructor, which has already run.
            InitializeComponent();
            // Must be set here because the setter is protected; every request lambda on this page
            // reads it at refresh time.
            Level = Level.Meter;
            // The try/finally guarantees the panel's layout resumes even if building a chart
            // throws.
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
            // Holders are appended in call order, which is also their order in the panel.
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
                ChartTitle = Strings.MeterChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetActualTotalMoneyChartData(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

            // Uses the same resource title as TotalMoneyChart but a different data function, for
            // actual usage.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "ColumnChart2",
                ChartTitle = Strings.MeterChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() {ChartKindButtonVisible = true},
                ChartDataFunc = () => Sytebex.UI.Charts.Data.ColumnChartData.GetActualUsageChartData(new ChartDataRequest() { Level = Level, Id = Id, NormalizationMethod = NormalizationMethod})
            });

                        // The only list-producing holder on this page, tagged with a Guid that is
                        // new for each page instance. At refresh time it is the template that
                        // HandleDynamicChartHolders expands into several holders or trims.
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
        }

        /// <summary>
        /// Disposes the designer container when managed resources are released, then hands off to
        /// the base class.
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
            // MeterChartPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MeterChartPage";
            this.Size = new System.Drawing.Size(886, 393);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds the project-level chart page: a Windows Forms control that, on construction, registers a
 * fixed set of chart holders with its base class. Each holder pairs a chart control with a title
 * and a deferred data function. The data function builds a ChartDataRequest from the page's
 * current Level, Id and NormalizationMethod when it is invoked. Holders are added between
 * BeginUpdate and EndUpdate on the base class, and the designer-style InitializeComponent runs
 * first to set size and scaling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sytebex.Data.Model;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;
using Sytebex.UI.Charts.Data;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.ChartPages
{
    public class ProjectChartPage : ChartPageBase
    {
        /// <summary>
        /// Container for designer-created components; InitializeComponent never assigns it, so it
        /// stays null and Dispose skips it unless designer code adds components.
        /// </summary>
        private IContainer components = null;

        public ProjectChartPage() 
        {
            InitializeComponent();
            // Level is set before any holder is added, so every request built by the data
            // functions below reports Project level.
            Level = Level.Project;
            // Brackets chart registration in a BeginUpdate/EndUpdate pair; the finally block makes
            // EndUpdate run even if InitializeCharts throws partway, so the update bracket is
            // never left open.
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

        /// <summary>
        /// Registers twelve chart holders, each added with -1 as the second argument. Every data
        /// lambda captures the page itself rather than copies of its properties. So Level, Id and
        /// NormalizationMethod are read each time a lambda runs, and a later change to Id reaches
        /// every chart without re-registering holders.
        /// </summary>
        public void InitializeCharts()
        {
            // Each lambda builds a new ChartDataRequest on every call, so no request object is
            // shared between charts or between refreshes.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "TotalMMBTUChart",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() { ChartKindButtonVisible = true },
                ChartDataFunc = () => ColumnChartData.GetTotalMMBTUChartData(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "TotalMoneyChart",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() { ChartKindButtonVisible = true },
                ChartDataFunc = () => ColumnChartData.GetActualTotalMoneyChartData(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            // Comparison charts are created without ChartKindButtonVisible, unlike most column and
            // pie holders here, which set it to true.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Comparison1",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Comparison_of_Actual_kBtu_Sq_Ft,
                Chart = new ComparisonChart(),
                ChartDataFunc = () => ComparisonChartData.GetComparisonChartData1(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Comparison2",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts,
                Chart = new ComparisonChart(),
                ChartDataFunc = () => ComparisonChartData.GetComparisonChartData2(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie1",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Total_kBtu_by_Utility_Type,
                Chart = new PieChart() { ChartKindButtonVisible = true },
                ChartDataFunc = () => PieChartData.GetPieChartData1(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie2",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_,
                Chart = new PieChart() { ChartKindButtonVisible = true },
                ChartDataFunc = () => PieChartData.GetPieChartData2(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            // This is the only holder filled through ChartDataListFunc instead of ChartDataFunc
            // and the only one given a Tag. The Tag is a fresh Guid generated once per page
            // instance, so two ProjectChartPage objects carry different Tags for this chart.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "AveAnualMoneyPerFuelType",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Tag = Guid.NewGuid(),
                Chart = new ColumnChart(),
                ChartDataListFunc = () => ColumnChartData.GetAveAnualMoneyPerFuelType(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "BaselineActualKBTU",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() { ChartKindButtonVisible = true },
                ChartDataFunc = () => ColumnChartData.GetBaselineActualKBTUChartData(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "BaselineActualMoney",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Compare_Years,
                Chart = new ColumnChart() { ChartKindButtonVisible = true },
                ChartDataFunc = () => ColumnChartData.GetBaselineActualMoneyChartData(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Table1",
                ChartTitle = "Table1",
                Chart = new TableChart(),
                ChartDataFunc = () => TableChartData.GetTableChartData1(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            // Unlike Pie1 and Pie2, this pie chart leaves ChartKindButtonVisible unset.
            AddChartHolder(new ChartHolder()
            {
                ChartName = "Pie3",
                ChartTitle = Strings.ProjectChartPage_InitializeCharts_Most_Recent_12_months_Garbage_Reduction,
                Chart = new PieChart(),
                ChartDataFunc = () => PieChartData.GetPieChartData3(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
            AddChartHolder(new ChartHolder()
            {
                ChartName = "AreaChart1",
                ChartTitle = "",
                Chart = new AreaStackedChart(),
                ChartDataFunc = () => AreaStackedChartData.GetAreaChartData1(new ChartDataRequest { Level = this.Level, Id = this.Id, NormalizationMethod = this.NormalizationMethod })
            }, -1);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true) and
            // only if the container was created. The finalizer path, with disposing false, must
            // not touch other managed objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Dispose is always called, whichever branch ran, so the base class can
            // release its own resources.
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProjectChartPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ProjectChartPage";
            this.Size = new System.Drawing.Size(868, 422);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

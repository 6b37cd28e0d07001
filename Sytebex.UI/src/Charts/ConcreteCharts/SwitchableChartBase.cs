using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.UI.Charts.ConcreteCharts
{
    /// <summary>
    /// A chart with two optional controls above it: a check that shows the data's short title instead
    /// of its full title, and a button that switches the series bound in one view type to another
    /// and back.
    /// </summary>
    public class SwitchableChartBase : ConcreteChartBase
    {
        private readonly ViewType _boundViewType;
        private readonly ViewType _otherViewType;
        // The series switched to the other view type; a new binding makes new series, so these
        // then no longer stand in the chart.
        private readonly List<Series> _switchedSeries = new List<Series>();
        private readonly PanelControl _optionsPanel;
        private readonly CheckEdit _shortTitleCheck;
        private readonly SimpleButton _chartKindButton;

        protected SwitchableChartBase(ViewType boundViewType, ViewType otherViewType, string chartKindButtonText)
        {
            _boundViewType = boundViewType;
            _otherViewType = otherViewType;

            _shortTitleCheck = new CheckEdit { Text = Strings.ShortTitle, Dock = DockStyle.Left, Width = 100, Visible = false };
            _shortTitleCheck.CheckedChanged += ShortTitleCheckCheckedChanged;
            _chartKindButton = new SimpleButton { Text = chartKindButtonText, Dock = DockStyle.Right, Width = 100, Visible = false };
            _chartKindButton.Click += ChartKindButtonClick;

            _optionsPanel = new PanelControl { Dock = DockStyle.Top, Height = 24, Visible = false };
            _optionsPanel.Controls.Add(_shortTitleCheck);
            _optionsPanel.Controls.Add(_chartKindButton);
            Controls.Add(_optionsPanel);
        }

        public bool ShortTitleCtrlVisible
        {
            get { return _shortTitleCheck.Visible; }
            set
            {
                _shortTitleCheck.Visible = value;
                _optionsPanel.Visible = ShortTitleCtrlVisible || ChartKindButtonVisible;
            }
        }

        public bool ChartKindButtonVisible
        {
            get { return _chartKindButton.Visible; }
            set
            {
                _chartKindButton.Visible = value;
                _optionsPanel.Visible = ShortTitleCtrlVisible || ChartKindButtonVisible;
            }
        }

        /// <summary>
        /// True while the series of the current binding are shown in the other view type.
        /// </summary>
        protected bool IsSwitched
        {
            get { return _switchedSeries.Any(series => Chart.Series.Contains(series)); }
        }

        /// <summary>
        /// Shows the series bound in the bound view type in the other view type, or, when they are
        /// shown so, gives them their bound view type back.
        /// </summary>
        protected void SwitchChartKind()
        {
            var switchedSeries = _switchedSeries.Where(series => Chart.Series.Contains(series)).ToList();
            _switchedSeries.Clear();
            if (switchedSeries.Count > 0)
            {
                foreach (var series in switchedSeries)
                    series.ChangeView(_boundViewType);
                return;
            }

            foreach (var series in Chart.Series.Where(series => series.ViewType == _boundViewType))
            {
                series.ChangeView(_otherViewType);
                _switchedSeries.Add(series);
            }
        }

        private void ChartKindButtonClick(object sender, EventArgs e)
        {
            SwitchChartKind();
        }

        private void ShortTitleCheckCheckedChanged(object sender, EventArgs e)
        {
            // The title of the last binding, short or full; a data without a short title keeps its
            // full title.
            var data = Chart.chartData;
            if (data == null || Chart.Titles.Count == 0) return;
            Chart.Titles[0].Text = _shortTitleCheck.Checked && data.ShortTitle != null ? data.ShortTitle : data.Title;
        }
    }
}

/*
 * Drives the weather view: it owns the editor for one weather record, the grid list of its month
 * editors, and five chart models. A month row added to the grid becomes the month after the latest
 * one. Removing or restoring a month also puts its day editors on or takes them off the parent's
 * deletion list. BuildChart plots daily highs and lows for the month at position ChartMonth.
 * BuildHddCddCharts plots monthly and running HDD and CDD totals per requested year. Both read the
 * month editors that the Refresher link keeps loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Charts;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.UI.Infrastructure.Utils;
using DevExpress.XtraCharts;

namespace Sytebex.Shell.ViewModel
{
    public class WeatherViewModel : BaseViewModel
    {
        /// <summary>
        /// Position in WeatherMonthEditors of the month to chart, not a calendar month; the default
        /// 0 means the first row.
        /// </summary>
        private int _chartMonth = 0;
        public int ChartMonth
        {
            get { return _chartMonth; }
            set
            {
                // Every assignment rebuilds the history chart, even when the value is unchanged.
                _chartMonth = value;
                BuildChart();
            }
        }
        /// <summary>
        /// BuildChart only checks this list for null; the plotted points come from the selected
        /// month's day editors.
        /// </summary>
        public IList<WeatherDay> WeatherDayList { get; set; }

        public WeatherViewModel()
        {
            // Created with an empty WeatherRecord. The child link added below lets this editor
            // refresh WeatherMonthEditors through the month Refresher.
            WeatherRecordViewModel = new WeatherRecordViewModel(new WeatherRecord()) { ViewModel = this };
            WeatherMonthEditors = new GridBindingList<RecordViewModel>();
            // The grid's add, remove and restore events go to the handlers below, which build new
            // month rows and keep deletion lists in step.
            WeatherMonthEditors.AddingNew += WeatherMonthEditors_AddingNew;
            WeatherMonthEditors.RemovingItem += WeatherMonthEditors_RemovingItem;
            WeatherMonthEditors.RestoringItem += WeatherMonthEditors_RestoringItem;           
            RecordViewModeLink childEditorCollectionLink = new RecordViewModeLink(new WeatherMonthRecordViewModel.Refresher() { ViewModel = this }, WeatherMonthEditors);
            WeatherRecordViewModel.AddChildEditor(childEditorCollectionLink);
            // Titles start empty and are filled in when each chart is built; the history chart
            // uses a larger font than the four degree-day charts.
            ChartHistoryData = new ChartData() { Title = string.Empty, TitleFont = new System.Drawing.Font("Tahoma", 12f) };
            ChartHddData = new ChartData() { Title = string.Empty, TitleFont = new System.Drawing.Font("Tahoma", 11f) };
            ChartCumulativeHddData = new ChartData() { Title = string.Empty, TitleFont = new System.Drawing.Font("Tahoma", 11f) };
            ChartCddData = new ChartData() { Title = string.Empty, TitleFont = new System.Drawing.Font("Tahoma", 11f) };
            ChartCumulativeCddData = new ChartData() { Title = string.Empty, TitleFont = new System.Drawing.Font("Tahoma", 11f) };
        }
        public WeatherRecordViewModel WeatherRecordViewModel { get; set; }
        public GridBindingList<RecordViewModel> WeatherMonthEditors { get; set; }
        public ChartData ChartHistoryData { get; private set; }
        public ChartData ChartHddData { get; private set; }
        public ChartData ChartCumulativeHddData { get; private set; }
        public ChartData ChartCddData { get; private set; }
        public ChartData ChartCumulativeCddData { get; private set; }
        /// <summary>
        /// Passes straight through to the record editor, so both read and write the same flag.
        /// </summary>
        public bool CanCreateNewRecords
        {
            get { return WeatherRecordViewModel.CanCreateNewRecords; }
            set { WeatherRecordViewModel.CanCreateNewRecords = value; }
        }
        private void WeatherMonthEditors_AddingNew(object sender, AddingNewEventArgs e)
        {
            // New rows follow the latest month: the highest year present, then the highest month
            // within that year plus one. If the latest year runs up to month 11, the new row is
            // month 12. If month 12 is present, the 13 rolls over to month 1 of the next year. An
            // empty grid starts at today's year and month.
            int year = this.WeatherMonthEditors.Count > 0 ? this.WeatherMonthEditors.Max(y => (y.Record as WeatherMonthRecord).Year) : DateTime.Today.Year;
            int month = this.WeatherMonthEditors.Count > 0 ? this.WeatherMonthEditors.Where(x => (x.Record as WeatherMonthRecord).Year == year).Max(y => (y.Record as WeatherMonthRecord).Month) + 1 : DateTime.Today.Month;
            if (month > 12)
            {
                year = year + 1;
                month = 1;
            }
            // The new record is tied to the weather record being edited, and its editor to the
            // weather record editor, before any day rows are loaded.
            WeatherMonthRecord newRecord = new WeatherMonthRecord(year, month) { ParentWeather = (WeatherRecord)this.WeatherRecordViewModel.Record };
            WeatherMonthRecordViewModel addedItem = new WeatherMonthRecordViewModel(newRecord, this) { ParentRecordViewModel = this.WeatherRecordViewModel };
            // Day editors are filled at once through the month's own refresher, so the new row
            // arrives with its days; CancellationToken.None means this load cannot be cancelled.
            addedItem.WeatherDayRecordViewModesLink.CollectionRefresher.RefreshChildCollection(addedItem, addedItem.WeatherDayRecordViewModesLink.CollectionOfChildEditors, System.Threading.CancellationToken.None);
            e.NewObject = addedItem;
        }
        private void WeatherMonthEditors_RemovingItem(object sender, RemovingEventHandlerArgs e)
        {
            // e.Index is read while the row is still in the list, so the cast picks the month
            // being removed.
            WeatherMonthRecordViewModel removedItem = (WeatherMonthRecordViewModel)this.WeatherMonthEditors[e.Index];
            // The month editor and its day editors are added to the parent editor's child deletion
            // list.
            removedItem.AddToParentEditorChildDeletionList();
            foreach (RecordViewModel removedWeatherDay in removedItem.WeatherDayEditors)
            {
                // Day editors sharing the month record's Id are not added separately.
                if (removedWeatherDay.Record.Id != removedItem.Record.Id)
                {
                    removedWeatherDay.AddToParentEditorChildDeletionList();
                }
            }
        }
        private void WeatherMonthEditors_RestoringItem(object sender, RestoringEventHandlerArgs e)
        {
            WeatherMonthRecordViewModel removedItem = e.Item as WeatherMonthRecordViewModel;
            // Mirrors the removal: the month and the same set of day editors come off the deletion
            // list before the row is put back.
            removedItem.RemoveFromParentEditorChildDeletionList();
            foreach (RecordViewModel removedWeatherDay in removedItem.WeatherDayEditors)
            {
                if (removedWeatherDay.Record.Id != removedItem.Record.Id)
                {
                    removedWeatherDay.RemoveFromParentEditorChildDeletionList();
                }
            }
            // The handler itself reinserts the row at its former index.
            this.WeatherMonthEditors.Insert(e.Index, removedItem);
        }
        public void UpdateChartForMonth(int month)
        {
            // Edits to months other than the charted one do not redraw the chart.
            if (month == this.ChartMonth)
            {
                this.BuildChart();
            }
        }
        public void BuildChart()
        {
            // The chart shows the picked month alone. With no day list, no month rows or a
            // negative index, it stays empty and is flagged as having no data.
            this.ChartHistoryData.ChartAreasData.Clear();
            this.ChartHistoryData.DataSeries.Clear();
            if (this.WeatherDayList == null || this.ChartMonth < 0 || !this.WeatherMonthEditors.Any())
            {
                this.ChartHistoryData.HasData = false;
                this.Update();

                return;
            }

            // The history axis uses the unit's Description, while the HDD and CDD axes use its
            // Symbol; without project settings the axis title is empty.
            string temperatureUnit = CacheManager.ProjectSettings != null ? CacheManager.ProjectSettings.TemperatureUnit.Description : string.Empty;
            this.ChartHistoryData.ChartAreasData.Add(new ChartAreaData { Name = "ChartArea", AxisYTitle = temperatureUnit, AxisYLabelFormat = "N", AxisYLabelPrecision = 0, AxisXTitle = Properties.Resources.WeatherView_TimeDays });
            SeriesData lowSeries = new SeriesData { Name = "Lo", Title = Properties.Resources.WeatherView_MinTemp, ValueFormat = "0.#" };
            SeriesData highSeries = new SeriesData { Name = "Hi", Title = Properties.Resources.WeatherView_MaxTemp, ValueFormat = "0.#" };
            lowSeries.ViewType = ViewType.Line;
            highSeries.ViewType = ViewType.Line;

            // ChartMonth is used as an index here, so it must be below the number of month rows;
            // the guard above only rules out negative values.
            WeatherMonthRecordViewModel selectedWeatherMonthEditor = this.WeatherMonthEditors[this.ChartMonth] as WeatherMonthRecordViewModel;
            foreach (RecordViewModel weatherDay in selectedWeatherMonthEditor.WeatherDayEditors)
            {
                WeatherDayRecord weatherDayRecord = weatherDay.Record as WeatherDayRecord;

                // Skip invalid days
                if (weatherDayRecord.Date == DateTime.MinValue)
                {
                    continue;
                }

                // Both series are keyed by day of month, so each day adds one point at the same x
                // value to the low and high lines.
                lowSeries.DataPoints.Add(new DataPoint<int, double>(weatherDayRecord.Date.Day, weatherDayRecord.LowTemperature));
                highSeries.DataPoints.Add(new DataPoint<int, double>(weatherDayRecord.Date.Day, weatherDayRecord.HighTemperature));
            }

            // The high series is added first, so it comes before the low one in DataSeries.
            this.ChartHistoryData.DataSeries.Add(highSeries);
            this.ChartHistoryData.DataSeries.Add(lowSeries);

            WeatherRecord weatherRecord = this.WeatherRecordViewModel.Record as WeatherRecord;
            if (weatherRecord != null)
            {
                this.ChartHistoryData.Title = string.Format(Properties.Resources.WeatherView_HighAndLowTemperature, weatherRecord.Description);
                // The location Id is appended in parentheses only when the formatted title does
                // not already contain it, so a description that already includes it is not
                // repeated.
                if (!this.ChartHistoryData.Title.Contains("(" + weatherRecord.LocationId + ")"))
                {
                    this.ChartHistoryData.Title += ", (" + weatherRecord.LocationId + ")";
                }
            }

            this.ChartHistoryData.HasData = true;
            this.Update();
        }
        public void BuildHddCddCharts(List<int> years)
        {
            // Year colours are read once per call and matched to each year by name below.
            IList<ColorSettings> customColorSettings = Application.DataReader.GetColorSettings(ColorItemType.Year);

            this.ChartHddData.ChartAreasData.Clear();
            this.ChartHddData.DataSeries.Clear();
            this.ChartCumulativeHddData.ChartAreasData.Clear();
            this.ChartCumulativeHddData.DataSeries.Clear();
            this.ChartCddData.ChartAreasData.Clear();
            this.ChartCddData.DataSeries.Clear();
            this.ChartCumulativeCddData.ChartAreasData.Clear();
            this.ChartCumulativeCddData.DataSeries.Clear();

            // With no month rows, all four charts are marked empty and refreshed, and their
            // cleared series and areas stay empty.
            if (!this.WeatherMonthEditors.Any())
            {
                this.ChartHddData.HasData = false;
                this.ChartCumulativeHddData.HasData = false;
                this.ChartCddData.HasData = false;
                this.ChartCumulativeCddData.HasData = false;
                this.Update();

                return;
            }

            // Degree-day axis titles take the unit symbol, or an empty string without project
            // settings.
            string temperatureUnit = CacheManager.ProjectSettings != null ? CacheManager.ProjectSettings.TemperatureUnit.Symbol : string.Empty;
            WeatherRecord weatherRecord = this.WeatherRecordViewModel.Record as WeatherRecord;

            this.ChartHddData.Title = string.Format(Strings.WeatherHDDChartTitle, weatherRecord.Name);
            this.ChartCumulativeHddData.Title = string.Format(Strings.WeatherCumulativeHDDChartTitle, weatherRecord.Name);
            this.ChartCddData.Title = string.Format(Strings.WeatherCDDChartTitle, weatherRecord.Name);
            this.ChartCumulativeCddData.Title = string.Format(Strings.WeatherCumulativeCDDChartTitle, weatherRecord.Name);

            this.ChartHddData.ChartAreasData.Add(new ChartAreaData { Name = "ChartArea", AxisYTitle = string.Format(Strings.WeatherHDDChartAxisY, temperatureUnit), AxisYLabelFormat = "N", AxisYLabelPrecision = 0 });
            this.ChartCumulativeHddData.ChartAreasData.Add(new ChartAreaData { Name = "ChartArea", AxisYTitle = string.Format(Strings.WeatherCumulativeHDDChartAxisY, temperatureUnit), AxisYLabelFormat = "N", AxisYLabelPrecision = 0 });
            this.ChartCddData.ChartAreasData.Add(new ChartAreaData { Name = "ChartArea", AxisYTitle = string.Format(Strings.WeatherHDDChartAxisY, temperatureUnit), AxisYLabelFormat = "N", AxisYLabelPrecision = 0 });
            this.ChartCumulativeCddData.ChartAreasData.Add(new ChartAreaData { Name = "ChartArea", AxisYTitle = string.Format(Strings.WeatherCumulativeCDDChartAxisY, temperatureUnit), AxisYLabelFormat = "N", AxisYLabelPrecision = 0 });

            foreach (int year in years)
            {
                // Month rows for the year keep their grid order, which becomes the order of points
                // along each line.
                var records = this.WeatherMonthEditors.Where(x => (x.Record as WeatherMonthRecord).Year == year).ToList();

                // A stored colour whose name equals the year's text wins. Otherwise a default
                // colour is picked by the year's offset from the earliest requested year, so the
                // earliest gets offset 0 and the next year 1.
                int? colorArgb = customColorSettings.FirstOrDefault(x => x.Name == year.ToString())?.ColorARGB;
                if (!colorArgb.HasValue)
                {
                    colorArgb = ColorUtils.DefaultColorARGB(year - years.Min());
                }
                System.Drawing.Color color = System.Drawing.Color.FromArgb(colorArgb.Value);

                SeriesData dataSeriesHdd = new SeriesData { Name = year.ToString(), Title = year.ToString(), ValueFormat = "0", ViewType = ViewType.Line, Color = color };
                SeriesData dataSeriesCumulativeHdd = new SeriesData { Name = year.ToString(), Title = year.ToString(), ValueFormat = "0", ViewType = ViewType.Line, Color = color };
                SeriesData dataSeriesCdd = new SeriesData { Name = year.ToString(), Title = year.ToString(), ValueFormat = "0", ViewType = ViewType.Line, Color = color };
                SeriesData dataSeriesCumulativeCdd = new SeriesData { Name = year.ToString(), Title = year.ToString(), ValueFormat = "0", ViewType = ViewType.Line, Color = color };

                // Running totals restart at zero for each year. With monthly HDD of 300 then 250,
                // the cumulative line shows 300 then 550.
                double hddTotalSoFar = 0;
                double cddTotalSoFar = 0;
                foreach (var monthRecord in records)
                {
                    WeatherMonthRecord weatherMonthRecord = monthRecord.Record as WeatherMonthRecord;
                    // Points are labelled with the abbreviated month name of StartDate, formatted
                    // in the current culture.
                    dataSeriesHdd.DataPoints.Add(new DataPoint<string, double>(weatherMonthRecord.StartDate.ToString("MMM"), weatherMonthRecord.HDD));
                    dataSeriesCdd.DataPoints.Add(new DataPoint<string, double>(weatherMonthRecord.StartDate.ToString("MMM"), weatherMonthRecord.CDD));
                    hddTotalSoFar += weatherMonthRecord.HDD;
                    cddTotalSoFar += weatherMonthRecord.CDD;
                    dataSeriesCumulativeHdd.DataPoints.Add(new DataPoint<string, double>(weatherMonthRecord.StartDate.ToString("MMM"), hddTotalSoFar));
                    dataSeriesCumulativeCdd.DataPoints.Add(new DataPoint<string, double>(weatherMonthRecord.StartDate.ToString("MMM"), cddTotalSoFar));
                }

                this.ChartHddData.DataSeries.Add(dataSeriesHdd);
                this.ChartCumulativeHddData.DataSeries.Add(dataSeriesCumulativeHdd);
                this.ChartCddData.DataSeries.Add(dataSeriesCdd);
                this.ChartCumulativeCddData.DataSeries.Add(dataSeriesCumulativeCdd);
            }

            // HasData depends only on whether any years were requested, not on how many points
            // were added.
            this.ChartHddData.HasData = years.Count > 0;
            this.ChartCumulativeHddData.HasData = years.Count > 0;
            this.ChartCddData.HasData = years.Count > 0;
            this.ChartCumulativeCddData.HasData = years.Count > 0;
        }
    }
}

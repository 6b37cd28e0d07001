/*
 * Edits a weather history as three levels of record editors: the weather record, one editor per
 * year and month, and 31 day editors under each month. The month refresher loads children on
 * demand, fetching the day list once, caching it on the shared WeatherViewModel and grouping it by
 * month. The day refresher lays out 31 fixed slots and drops the loaded days into them. Edits to a
 * month's Year, Month or Hi/Lo values are pushed down into its day records, and the weather editor
 * checks that no two months share a year and month. Saving a weather or day record sends a
 * WeatherUpdated message.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Model.Record;
using Sytebex.Data.Model;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// This class represents single weather day editor.
    /// </summary>
    public class WeatherDayRecordViewModel : RecordViewModel
    {
        public WeatherDayRecordViewModel(WeatherDayRecord record) : base(record, false)
        {
            WeatherDayRecord = record;
        }
        public WeatherDayRecord WeatherDayRecord { get; set; }

        protected override void ProjectChanged()
        {
        }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
        }

        protected override void BeforeDomainObjectApply(object domainObject)
        {
        }

        protected override void AfterLoadRecord()
        {
        }

        protected override void BeforeSaveRecord()
        {
        }

        /// <summary>
        /// Each save of a day editor sends the owning weather's id, taken from the Weather
        /// reference the refresher set on the day record.
        /// </summary>
        protected override void AfterSaveRecord(object domain) {
            Messages.Event.WeatherUpdated.Send(new Model.Message.WeatherUpdatedMessage {
                SiteId = -1,
                WeatherId = WeatherDayRecord.Weather.Id
            });
        }

        public class Refresher : IChildEditorCollectionRefresher
        {
            /// <summary>
            /// Indirectly reference to parent WeatherViewModel
            /// </summary>
            public WeatherViewModel ViewModel
            {
                
                // Set only from outside; it must be assigned before RefreshChildCollection runs,
                // because that method reads it.
                private get;
                set;
            }

            /// <summary>
            /// "Load" mehod for WeatherDayRecordViewModel.
            /// </summary>
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, System.Threading.CancellationToken token)
            {
                var parentWeatherMonthRecordViewModel = (WeatherMonthRecordViewModel) parentEditor;
                int year = ((WeatherMonthRecord)parentWeatherMonthRecordViewModel.Record).Year;
                // The month number, 1 to 12, is also used at the end as month - 1 for the
                // zero-based chart update.
                int month = ((WeatherMonthRecord)parentWeatherMonthRecordViewModel.Record).Month;
                var list = ViewModel.WeatherDayList;
                // Placeholder days point at a stub Weather that holds only the id of the weather
                // being edited.
                var weatherParentRecord = new Weather() { Id = ViewModel.WeatherRecordViewModel.Record.Id };
                childEditorCollection.Clear();
                // Always builds 31 slots so that the slot index equals day - 1 in any month; days
                // past the month's end keep no date. For February 2023, slots 29 to 31 stay
                // undated.
                for (var iday = 1; iday <= 31; iday++) {
                    var widr = new WeatherDayRecordViewModel(new WeatherDayRecord() {
                        ParentWeather = ((WeatherMonthRecord)parentWeatherMonthRecordViewModel.Record).ParentWeather,
                        Weather = weatherParentRecord
                    });
                    widr.ParentRecordViewModel = parentWeatherMonthRecordViewModel;
                    if(iday <= DateTime.DaysInMonth(year,month)) {
                        ((WeatherDayRecord)widr.Record).Date = new DateTime(year, month, iday);
                    }
                    childEditorCollection.Add(widr);
                }

                // Without a cached day list the month keeps only placeholders, and the chart
                // update at the end is skipped.
                if (list == null) {
                    return;
                }
                // for each monthDates
                foreach (var wd in list.Where(wd => wd.Date.Year == year && wd.Date.Month == month)) {
                    var editor = new WeatherDayRecordViewModel(new WeatherDayRecord() {
                        ParentWeather = (WeatherRecord)((WeatherMonthRecordViewModel)parentEditor).ParentRecordViewModel.Record
                    });
                    editor.ApplyDomainObjectToRecord(wd);
                    editor.ParentRecordViewModel = parentWeatherMonthRecordViewModel;
                    childEditorCollection[wd.Date.Day - 1] = null;
                    childEditorCollection[wd.Date.Day - 1] = editor;
                }
                ((WeatherRecordViewModel)parentWeatherMonthRecordViewModel.ParentRecordViewModel).ViewModel.UpdateChartForMonth(month - 1);

            }
        }
    }

    public class WeatherMonthRecordViewModel : RecordViewModel
    {
        public RecordViewModeLink WeatherDayRecordViewModesLink;
        public WeatherMonthRecord WeatherMonthRecord { get { return Record as WeatherMonthRecord; }}

        public WeatherMonthRecordViewModel(WeatherMonthRecord weatherMonthRecord, WeatherViewModel viewModel) : base(weatherMonthRecord, false) {
            WeatherDayEditors = new GridBindingList<RecordViewModel>();
            var refresher = new WeatherDayRecordViewModel.Refresher {
                ViewModel = viewModel
            };
            // The day refresher gets the same WeatherViewModel as this editor, so day loading
            // reads the day list cached by the month refresher.
            WeatherDayRecordViewModesLink = new RecordViewModeLink(refresher, WeatherDayEditors);
            AddChildEditor(WeatherDayRecordViewModesLink);
            Name = "WeatherMonthEditor";
        }

        public GridBindingList<RecordViewModel> WeatherDayEditors { get; set; }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName) {
            if (string.IsNullOrEmpty(propertyName)) {
                return;
            }
            var wmr = (WeatherMonthRecord) Record;

            // A Year or Month change rechecks uniqueness among all month rows with no validation
            // context, then re-dates the 31 day editors. Moving a 2024 row from January to
            // February keeps days 1 to 29 dated, dirty and savable, and queues days 30 and 31 for
            // deletion.
            if (propertyName == "Year" || propertyName == "Month") {
                ((WeatherRecordViewModel) ParentRecordViewModel).ValidateForYearMonthUniqueness(null);
                for (var iday = 1; iday <= 31; iday++) {
                    // Relies on WeatherDayEditors already holding 31 entries, as the day refresher
                    // builds them.
                    var wdr = (WeatherDayRecord)WeatherDayEditors[iday - 1].Record;
                    if (iday <= DateTime.DaysInMonth(wmr.Year, wmr.Month)) {
                        wdr.Date = new DateTime(wmr.Year, wmr.Month, iday);
                        WeatherDayEditors[iday - 1].RemoveFromParentEditorChildDeletionList();
                        wdr.OverrideDefaultIsDirty(true);
                        wdr.ShouldSave = true;
                    } else {
                        WeatherDayEditors[iday - 1].AddToParentEditorChildDeletionList();
                        wdr.ShouldSave = false;
                    }
                }
            }

            // Only properties named Hi or Lo followed by a day number go on to the copying below;
            // Year and Month return here after re-dating.
            if (!propertyName.StartsWith("Hi") && !propertyName.StartsWith("Lo")) {
                return;
            }
            try {
                var hiOrLo = propertyName.StartsWith("Hi");
                // The day number is the text after the two-letter prefix: "Hi15" copies into slot
                // 14 as HighTemperature, and "Lo7" copies into slot 6 as LowTemperature.
                var iday = Convert.ToInt32(propertyName.Substring(2));
                // Days beyond the month's length, such as Hi31 in April, are ignored.
                if (iday >= 1 && iday <= DateTime.DaysInMonth(wmr.Year, wmr.Month)) {
                    var wvmr = (WeatherDayRecordViewModel) WeatherDayEditors[iday - 1];
                    // Reads the month record's property of the same name by reflection. A null
                    // value makes srcVal.Value throw, and that exception, like a non-numeric
                    // suffix, is swallowed below, so the day keeps its old value.
                    var srcVal =
                        (double?) wmr.GetType().GetProperty(propertyName).GetValue(Record, null);
                    if (hiOrLo) {
                        ((WeatherDayRecord) wvmr.Record).HighTemperature = srcVal.Value;
                    } else {
                        ((WeatherDayRecord) wvmr.Record).LowTemperature = srcVal.Value;
                    }
                    wvmr.Record.OverrideDefaultIsDirty(true);
                }
            } catch (Exception) {
                // do nothing
            }
        }

        public class Refresher : IChildEditorCollectionRefresher
        {
            /// <summary>
            /// Indirectly reference to parent WeatherViewModel
            /// </summary>
            public WeatherViewModel ViewModel
            {
                private get;
                set;
            }
            /// <summary>
            /// "Load" method for WeatherMonthRecordViewModel
            /// </summary>
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, System.Threading.CancellationToken token)
            {
                WeatherRecordViewModel parentWeatherEditor = (WeatherRecordViewModel) parentEditor;
                // not fetched yet
                var list = ViewModel.WeatherDayList; 
                if (list == null) {
                    list = Application.DataReader.GetWeatherDays(((WeatherRecordViewModel)parentEditor).Record.Id);
                    ViewModel.WeatherDayList = list;
                }
                // clear editors list
                childEditorCollection.Clear();
                if (list == null || list.Count == 0) {
                    return;
                }
                WeatherMonthRecordViewModel lastEditor = null;
                // we have to create WeatherMonthRecordViewModels together with children of WeatherDayRecordViewModel
                // relying on the fact that list is ordered by (year, month, day)
                // for each WeatherDay
                foreach (WeatherDay wd in list) {
                    // Consecutive days with the same year and month share one editor, so the list
                    // must arrive sorted. Days for Jan 30, Jan 31 and Feb 1 give two editors,
                    // while a month that reappeared later would get a second row.
                    if (lastEditor == null || ((WeatherMonthRecord) lastEditor.Record).Year != wd.Date.Year || ((WeatherMonthRecord) lastEditor.Record).Month != wd.Date.Month) {
                        lastEditor = new WeatherMonthRecordViewModel(new WeatherMonthRecord(wd.Date.Year, wd.Date.Month) {
                            ParentWeather = (WeatherRecord) parentWeatherEditor.Record
                        }, this.ViewModel);
                        lastEditor.ParentRecordViewModel = parentWeatherEditor;
                        childEditorCollection.Add(lastEditor);
                    }
                    lastEditor.ApplyDomainObjectToRecord(wd);
                }
            }
        }
    }

    public class WeatherRecordViewModel : RecordViewModel
    {
        /// <summary>
        /// Must be set before loading or validating, because BeforeDomainObjectApply and the
        /// uniqueness check both read it.
        /// </summary>
        public WeatherViewModel ViewModel;
        public WeatherRecordViewModel(WeatherRecord record) : base(record, true)
        {
            WeatherRecord = record;
        }

        public WeatherRecord WeatherRecord { get; set; }

        #region RecordViewModel Overrides

        protected override void ProjectChanged()
        {
        }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            // reacts asynchronously to property changes in editor - updates tree asynchronously
            if (propertyName == "Name") {
                Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(WeatherRecord.Id,WeatherRecord.GetMappedType(),WeatherRecord.Name,this));
            }
        }
        protected override void BeforeDomainObjectApply(object domainObject)
        {
            // Dropping the cached day list makes the month refresher fetch the days again for the
            // newly applied weather record.
            ViewModel.WeatherDayList = null;
        }

        protected override void AfterLoadRecord()
        {
        }

        protected override void AfterSaveRecord(object domain) {
            Messages.Event.WeatherUpdated.Send(new Model.Message.WeatherUpdatedMessage
            {
                SiteId = -1,
                WeatherId = WeatherRecord.Id
            });
        }

        protected override void ValidateBeforeSave(IValidationContext vctx) {
            ValidateForYearMonthUniqueness(vctx);
        }

        /// <summary>
        /// vctx is null when called from a month's Year or Month change and is the save context
        /// when called from ValidateBeforeSave; either way it is passed on to AddValidationError.
        /// </summary>
        public void ValidateForYearMonthUniqueness(IValidationContext vctx) {
            // Earlier uniqueness errors on all three properties are cleared first, so a row that
            // no longer collides loses its error.
            foreach (var wmEditor in (GridBindingList<RecordViewModel>) ViewModel.WeatherMonthEditors) {
                wmEditor.RemoveValidationErrorForPropertyOfType("YearMonth", EditorValidationType.UniqueViolated);
                wmEditor.RemoveValidationErrorForPropertyOfType("Year", EditorValidationType.UniqueViolated);
                wmEditor.RemoveValidationErrorForPropertyOfType("Month", EditorValidationType.UniqueViolated);
            }

            var distinctCombinationList = new List<int>();
            string message = "Year/Month combination must be unique.";
            string dialogMessage = "This Weather History contains rows with duplicate Year/Month combination. Year/Month must all be unique. Please remove or correct all duplicate rows before proceeding.";
            foreach (var re in ((GridBindingList<RecordViewModel>) ViewModel.WeatherMonthEditors)) {
                var wmr = ((WeatherMonthRecordViewModel) re).WeatherMonthRecord;
                var combination = wmr.YearMonth;
                // Each combination is handled once, at its first row, and every row that shares it
                // is then gathered.
                if (!distinctCombinationList.Contains(combination)) {
                    distinctCombinationList.Add(combination);
                    var sameCombinationList = ((GridBindingList<RecordViewModel>) ViewModel.WeatherMonthEditors)
                        .Where(x => ((WeatherMonthRecordViewModel) x).WeatherMonthRecord.YearMonth == combination)
                        .ToList();
                    if (sameCombinationList.Count > 1) {
                        // Only saved rows (Id > 0) decide which row is kept. If all duplicates are
                        // unsaved, the first of them is kept.
                        var sameCombinationWithIdList = sameCombinationList.Where(x => x.Record.Id > 0)
                            .Select(x => x.Record.Id).ToList();
                        {
                            // Example: three rows for one combination with ids 0, 7 and 5 keep the
                            // row with id 5 and flag ids 0 and 7. With ids 0 and 0, the first row
                            // is kept and the second is flagged.
                            var minId = sameCombinationWithIdList.Count > 0 ? sameCombinationWithIdList.Min() : 0;
                            var kept = sameCombinationWithIdList.Count > 0
                                ? sameCombinationList.First(x => x.Record.Id == minId)
                                : sameCombinationList[0];
                            foreach (
                                var record in sameCombinationList.Where(x => x != kept)) {
                                // One critical notification, with its dialog text, is shared by
                                // the row's Year, Month and YearMonth errors.
                                var notification = new ValidationNotification(message, EditorValidationType.UniqueViolated) {
                                    Severity = EditorValidationSeverity.Critical,
                                    DialogErrorMessage = dialogMessage
                                };
                                var viewModel = ((WeatherMonthRecordViewModel) record);
                                if(!viewModel.DoesExistErrorForPropertyOfType("Year", EditorValidationType.UniqueViolated)) {
                                    viewModel.AddValidationError("Year", notification, vctx);
                                }
                                if(!viewModel.DoesExistErrorForPropertyOfType("Month", EditorValidationType.UniqueViolated)) {
                                    viewModel.AddValidationError("Month", notification, vctx);
                                }
                                if(!viewModel.DoesExistErrorForPropertyOfType("YearMonth", EditorValidationType.UniqueViolated)) {
                                    viewModel.AddValidationError("YearMonth", notification, vctx);
                                }
                            }
                        }
                    }
                }
            }
            // Asks the grid to refresh so that new or cleared errors show, whether or not any
            // duplicate was found.
            Messages.Event.DataGridRefreshDataSource.Send(new Model.Message.DataGridRefreshMessage
            {
                Target = DataGridRefreshMessageTarget.WeatherHistoryGrid
            });
        }
        #endregion

    }
}

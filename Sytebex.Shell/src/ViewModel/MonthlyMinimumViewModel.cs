/*
 * Edits the per-bill monthly minimum usage and demand for one meter, along with an escalation
 * factor and an escalation start date. Setting MeterId reads the meter, its bills sorted by end
 * date and its stored manual minimums. Update then asks MonthlyMinimumCalculator for one item per
 * bill and rebuilds the grid rows from those items. The escalation start date and the selected
 * bill count are kept in step, so changing one recomputes the other. Grid edits flow back through
 * UpdateManualMinimums into the manual and deleted lists, and Save sends these as jobs when it is
 * called directly or when navigation or the editor changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Scenario;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel
{
    public class MonthlyMinimumViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the stored manual minimums loaded by ReadData. While it is null, no meter has been
        /// read and Save returns at once. UpdateManualMinimums replaces it with a new list sorted
        /// by end date.
        /// </summary>
        public IList<MeterMonthlyMinimum> manualMonthlyMinimums;

        /// <summary>
        /// Update replaces all of its rows at once through Reset. The RestoringItem handler
        /// attached in the constructor puts restored rows back.
        /// </summary>
        private BindingProxyList<MonthlyMinimumGridRow> _gridSource = new BindingProxyList<MonthlyMinimumGridRow>();

        public Utility MeterUtility { get; private set; }

        public string MeterName { get; private set; }

        public IDictionary<TouType, MeterTouType> MeterTouTypes { get; private set; }

        /// <summary>
        /// Stays null until ReadData finds a meter, and Update returns early while it is null. Each
        /// Update overwrites its two escalation fields from the current field values.
        /// </summary>
        public Sytebex.BusinessLogic.RateSettings _rateSettings;

        /// <summary>
        /// Holds the number of leading bills shown as manual. When it is above zero, the escalation
        /// start date is the end date of bill index count - 1.
        /// </summary>
        private int _selectedBillCount;
        /// <summary>
        /// Holds the lower bound for the bill count: the number of bills ending within 365 days of
        /// the first bill date, reduced by one when that covers every bill.
        /// </summary>
        private int _selectedBillCountMin;
        private double _escalationFactor;

        /// <summary>
        /// Holds a short date string, which is parsed with DateTime.TryParse wherever a date is
        /// needed.
        /// </summary>
        private string _escalationStartDate;

        private DateTime _firstBillDate;


        public string ConsumptionDisplayUnit { get; private set; }

        public string DemandDisplayUnit { get; private set; }

        private MonthlyMinimumCalculator monthlyMinimumCalculator;

        private SimActualViewModel _simActualViewModel;

        private ScenarioEditorViewModel _scenarioViewModel;
        private MeterRecordViewModel _meterRecordViewModel;

        /// <summary>
        /// SetDataDirty sets this flag, and Save and the end of ReadData clear it. Save does
        /// nothing while it is false.
        /// </summary>
        private bool _isDirty;

        public BindingProxyList<MonthlyMinimumGridRow> GridSource
        {
            get { return _gridSource; }
        }


        /// <summary>
        /// Sets both the local flag and the project-wide flag. Save clears only the local one.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// Reads no data here; nothing is loaded until MeterId is set.
        /// </summary>
        public MonthlyMinimumViewModel(MeterRecordViewModel meterRecordViewModel,
            ScenarioEditorViewModel scenarioViewModel, SimActualViewModel simActualViewModel)
        {
            _isDirty = false;
            _selectedBillCount = 0;
            _selectedBillCountMin = 0;
            _escalationFactor = 0.0;
            _escalationStartDate = string.Empty;
            ConsumptionDisplayUnit = string.Empty;
            DemandDisplayUnit = string.Empty;
            _meterRecordViewModel = meterRecordViewModel;
            _scenarioViewModel = scenarioViewModel;
            _simActualViewModel = simActualViewModel;
            monthlyMinimumCalculator = new MonthlyMinimumCalculator();
            ExcalationDateList = new BindingProxyList<LookUpEntry<string>>();
            ExcalationDateList.AddPropertyDescriptors();

            _gridSource.RestoringItem += GridSource_RestoringItem;
        }

        #region for remember no update after change navigation and prompt

        /// <summary>
        /// A navigation or editor change persists pending edits first, through the same Save path.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }


        /// <summary>
        /// Builds the jobs in order: the meter update, then one delete per removed minimum, then
        /// one save/update per remaining manual minimum. The escalation values are written to both
        /// the meter from the data reader and the meter record view model's copy.
        /// </summary>
        public void Save()
        {
            if (manualMonthlyMinimums == null || !_isDirty) return;
            Meter meter = Application.DataReader.GetMeterById(MeterId);

            meter.MonthlyMinimumEscalationDate = _escalationStartDate;
            meter.MonthlyMinimumEscalationFactor = _escalationFactor;


            _meterRecordViewModel.MeterRecord.MonthlyMinimumEscalationDate = _escalationStartDate;
            _meterRecordViewModel.MeterRecord.MonthlyMinimumEscalationFactor = _escalationFactor;

            List<IJob> jobs = new List<IJob>();
            jobs.Add(new SaveUpdateJob(meter, PriorityType.Normal));

            foreach (MeterMonthlyMinimum minimum in deletedMonthlyMinimums)
            {
                jobs.Add(new DeleteJob(minimum, PriorityType.Normal));
            }

            foreach (MeterMonthlyMinimum minimum in manualMonthlyMinimums)
            {
                jobs.Add(new SaveUpdateJob(minimum, PriorityType.Normal));
            }

            if (jobs.Count > 0)
                Application.DataEditor.SendJobsToServer(jobs);

            // Sets the reread flag on the scenario and sim/actual view models after the jobs are
            // sent.
            _scenarioViewModel.RereadDataBeforeNextDisplay = true;
            _simActualViewModel.RereadDataBeforeNextDisplay = true;
            // The deleted list is cleared only after its jobs were queued, so each delete is sent
            // once.
            deletedMonthlyMinimums.Clear();
            _isDirty = false;
        }

        #endregion

        private List<Bill> _bills = new List<Bill>();

        private long _meterId;
        /// <summary>
        /// ReadData itself ends with Update when a meter is found, so setting the id builds the
        /// grid twice in that case.
        /// </summary>
        public long MeterId
        {
            get
            {
                return _meterId;
            }
            set
            {
                _meterId = value;
                ReadData();
                Update();
            }
        }

        public void ReadData()
        {
            _rateSettings = null;

            // A zero id skips all reading and leaves _rateSettings null, so the following Update
            // returns without touching the grid.
            if (_meterId != 0)
            {
                var meter = Application.DataReader.GetMeterById(MeterId);

                // An unknown id also leaves _rateSettings null.
                if (meter == null) return;

                _bills =
                    Application.DataReader.GetBillsByMeterId(MeterId)
                        .OrderBy(x => x.EndDate)
                        .ToList();

                MeterUtility = meter.Utility;
                MeterName = meter.Name;
                MeterTouTypes = meter.MeterTouTypes;
                ConsumptionDisplayUnit = meter.MeterTouTypes[TouType.Consumption].DisplayUnit.Name;
                DemandDisplayUnit = meter.MeterTouTypes[TouType.Demand].DisplayUnit.Name;


                _escalationStartDate = meter.MonthlyMinimumEscalationDate;
                _escalationFactor = meter.MonthlyMinimumEscalationFactor;
                _firstBillDate = meter.FirstBillDate;
                _rateSettings = new Sytebex.BusinessLogic.RateSettings
                {
                    PricingDoNotAdjustCredit = meter.IsPricingAdjustCredit,
                    PricingDoNotAdjustMisc = meter.IsPricingAdjustMisc,
                    PricingMinimumDemand = meter.PricingMinimumDemand,
                    PricingMinimumUsage = meter.PricingMinimumUsage,
                    PricingMinimumMode = meter.PricingMinimumMode,
                    PricingMode = meter.PricingMode,
                    MonthlyMinimumEscalationFactor = meter.MonthlyMinimumEscalationFactor,
                    MonthlyMinimumEscalationDate = meter.MonthlyMinimumEscalationDate
                };

                // Counts leading bills whose end date is at most 365 days after the first bill
                // date. With a first bill date of 1 January and month-end bills, the bills ending
                // 31 January through 31 December (364 days) count, and the next, at 395 days,
                // stops the loop, giving 12.
                int billCount = 0;

                while (billCount < _bills.Count &&
                       (_bills[billCount].EndDate - _firstBillDate).TotalDays <= 365.0)
                {
                    billCount++;
                }

                // When every bill falls in the first year, one is dropped from the count. With
                // exactly 12 such bills the minimum becomes 11.
                if (billCount > 0 && billCount == _bills.Count)
                {
                    billCount--;
                }


                _selectedBillCountMin = billCount;
                _selectedBillCount = billCount;

                // Holds the end date of the last first-year bill, or MinValue when no bill
                // qualifies.
                DateTime firstYearEndDate = _selectedBillCountMin > 0
                    ? _bills[_selectedBillCountMin - 1].EndDate
                    : DateTime.MinValue;

                // This must run after _selectedBillCountMin is assigned, because the list starts
                // from that bill.
                GetExcalationDateList();

                manualMonthlyMinimums = Application.DataReader.GetMeterMonthlyMinimumsByMeterId(MeterId);
                // Pending deletions are discarded because the freshly read list replaces earlier
                // edits.
                deletedMonthlyMinimums.Clear();


                // The date stays MinValue when the string is empty. TryParse also yields MinValue
                // when parsing fails.
                DateTime escalationEndDate = DateTime.MinValue;
                if (!string.IsNullOrEmpty(_escalationStartDate))
                    DateTime.TryParse(_escalationStartDate, out escalationEndDate);

                // A stored date before the end of the first year, including an empty one, is reset
                // to the end date of bill index min - 1. Otherwise the count is derived from the
                // date through the property setter. That setter only rewrites the date and updates
                // when the derived count differs from the minimum just assigned.
                if (_selectedBillCountMin > 0 && escalationEndDate < firstYearEndDate)
                {
                    _escalationStartDate = GetEscalationStartDateBySelectedBillCount();
                    _rateSettings.MonthlyMinimumEscalationDate = _escalationStartDate;
                }
                else
                {
                    SelectedBillCount = GetSelectedBillCountByDate();
                }
                Update();
                // Loading counts as no change, so the flag is cleared after the setter and Update
                // calls above.
                _isDirty = false;
            }
        }

        /// <summary>
        /// Adds one entry per bill end date, from index min - 1 to the last bill, using the short
        /// date string as both text and value. For example, a minimum of 12 with 20 bills yields 9
        /// entries for indices 11 to 19. The list stays empty when the minimum is 0.
        /// </summary>
        private void GetExcalationDateList()
        {
            ExcalationDateList.Clear();

            if (_selectedBillCountMin > 0)
            {
                for (int i = _selectedBillCountMin - 1; i < _bills.Count; i++)
                {
                    var endDate = _bills[i].EndDate;
                    ExcalationDateList.Add(new LookUpEntry<string>(endDate.ToShortDateString(), endDate.ToShortDateString()));
                }
            }
        }

        public Sytebex.UI.Infrastructure.Binding.BindingProxyList<Sytebex.Shell.Model.LookUpEntry<string>> ExcalationDateList { get; set; }

        public int SelectedBillCount
        {
            get { return _selectedBillCount; }
            set
            {
                // Moving the bill count moves the escalation start date to that bill's end date.
                // For example, a count of 13 gives the end date of bill index 12. A count of 0
                // leaves the date empty.
                if (Set(() => SelectedBillCount, ref _selectedBillCount, value))
                {
                    _escalationStartDate = GetEscalationStartDateBySelectedBillCount();
                    Update();
                }
            }
        }

        public int SelectedBillCountMin
        {
            get { return _selectedBillCountMin; }
        }

        /// <summary>
        /// Equals the bill count, so the highest value marks every bill as manual and uses the last
        /// bill's end date.
        /// </summary>
        public int SelectedBillCountMax
        {
            get { return _bills.Count; }
        }


        public double EscalationFactor
        {
            get { return _escalationFactor; }
            set
            {
                if (Set(() => EscalationFactor, ref _escalationFactor, value))
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// Writes the count's backing field directly rather than the property, so the date is not
        /// recomputed and only one Update runs. A date equal to the end date of bill index 14 gives
        /// a count of 15.
        /// </summary>
        public string EscalationStartDate
        {
            get { return _escalationStartDate; }
            set
            {
                if (Set(() => EscalationStartDate, ref _escalationStartDate, value))
                {
                    _selectedBillCount = GetSelectedBillCountByDate();
                    Update();
                }
            }
        }

        public delegate void EventAction();

        /// <summary>
        /// These are optional callbacks invoked around each Update. EndUpdate runs in the finally
        /// block, so it also fires on the early return and on exceptions.
        /// </summary>
        public EventAction BeginUpdate;
        public EventAction EndUpdate;

        /// <summary>
        /// Shows the wait cursor and restores the previous cursor state afterward. The calculator
        /// receives bills, manual minimums, date, factor and count, and the loop reads one item per
        /// bill index. The returned list must therefore be at least as long as _bills. A row is
        /// marked manual when it lies within the first selected-count bills or when its item is
        /// manual.
        /// </summary>
        protected override void Update()
        {
            if (BeginUpdate != null)
                BeginUpdate();

            bool previousUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
            var previousCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (_rateSettings == null)
                    return;


                _rateSettings.MonthlyMinimumEscalationFactor = _escalationFactor;
                _rateSettings.MonthlyMinimumEscalationDate = _escalationStartDate;

                List<MonthlyMinimumGridRow> MonthlyMinimumRateGridRows = new List<MonthlyMinimumGridRow>();

                List<MonthlyMinimumItem> calculatedMinimums =
                    monthlyMinimumCalculator.GetAllMonthlyMinimumItems(_bills, manualMonthlyMinimums,
                        _escalationStartDate, _escalationFactor, _selectedBillCount);

                for (int i = 0; i < _bills.Count; i++)
                {
                    var gridRow = new MonthlyMinimumGridRow(_bills[i].Id, _bills[i].EndDate,
                                                            calculatedMinimums[i].PricingMinimumUsage,
                                                            calculatedMinimums[i].PricingMinimumDemand)
                    {
                        IsManual = (i < _selectedBillCount || calculatedMinimums[i].IsManual),
                    };

                    MonthlyMinimumRateGridRows.Add(gridRow);
                }


                // Replaces every row in one call rather than editing rows in place.
                _gridSource.Reset(MonthlyMinimumRateGridRows);

                OnUpdated();
            }
            finally
            {
                if (EndUpdate != null)
                    EndUpdate();
                System.Windows.Forms.Application.UseWaitCursor = previousUseWaitCursor;
                System.Windows.Forms.Cursor.Current = previousCursor;
            }
        }


        /// <summary>
        /// Syncs the manual list from grid rows flagged manual, matching entries by end date.
        /// Missing entries are created for the meter, and changed values are copied. Afterwards,
        /// list entries without a manual row are moved to the deleted list for Save.
        /// </summary>
        public void UpdateManualMinimums()
        {
            Meter meter = Application.DataReader.GetMeterById(MeterId);
            List<DateTime> rowEndDateList = new List<DateTime>();
            foreach (MonthlyMinimumGridRow gridRow in _gridSource)
            {
                if (gridRow.IsManual)
                {
                    // Check is minimum exist
                    MeterMonthlyMinimum minimum =
                        manualMonthlyMinimums.FirstOrDefault(m => m.EndDate == gridRow.EndDate);

                    if (minimum == null)
                    {
                        minimum = new MeterMonthlyMinimum
                        {
                            Meter = meter,
                            EndDate = gridRow.EndDate
                        };
                        manualMonthlyMinimums.Add(minimum);
                        SetDataDirty();
                    }

                    // A null value becomes zero. The double-to-decimal cast throws
                    // OverflowException for NaN or for values outside the decimal range.
                    decimal demand = gridRow.Demand == null ? decimal.Zero : (decimal)gridRow.Demand.Value;
                    decimal consumption = gridRow.Consumption == null ? decimal.Zero : (decimal)gridRow.Consumption.Value;

                    if (demand != minimum.PricingMinimumDemand)
                    {
                        minimum.PricingMinimumDemand = demand;
                        SetDataDirty();
                    }

                    if (consumption != minimum.PricingMinimumUsage)
                    {
                        minimum.PricingMinimumUsage = consumption;
                        SetDataDirty();
                    }

                    rowEndDateList.Add(gridRow.EndDate);
                }
            }

            // Check manual Monthy Minimus are deleted

            for (int i = manualMonthlyMinimums.Count - 1; i >= 0; i--)
            {
                // The loop runs from the end so that RemoveAt shifts only entries already checked.
                if (!rowEndDateList.Contains(manualMonthlyMinimums[i].EndDate))
                {
                    deletedMonthlyMinimums.Add(manualMonthlyMinimums[i]);
                    manualMonthlyMinimums.RemoveAt(i);
                    SetDataDirty();
                }
            }

            // The flag may already be set by earlier edits, so the rebuild can run even when this
            // call changed nothing.
            if (_isDirty)
            {
                // Sorting creates a new list and replaces the field's reference.
                manualMonthlyMinimums = manualMonthlyMinimums.OrderBy(x => x.EndDate).ToList();
                Update();
                RaisePropertyChanged("MeterMonthlyMinimums");
            }
        }


        /// <summary>
        /// Consumption and Demand are plain auto-properties without change notification. Only
        /// IsManual raises PropertyChanged.
        /// </summary>
        public class MonthlyMinimumGridRow : GalaSoft.MvvmLight.ObservableObject
        {
            public long Id { get; }

            public DateTime EndDate { get; }

            public double? Consumption { get; set; }

            public double? Demand { get; set; }

            private bool _isManual;

            public bool IsManual
            {
                get { return _isManual; }
                set { Set("IsManual", ref _isManual, value); }
            }

            public MonthlyMinimumGridRow(long id, DateTime endDate, double consumption, double demand)
            {
                Id = id;
                EndDate = endDate;
                Consumption = consumption;
                Demand = demand;
            }


        }

        /// <summary>
        /// Holds removed manual minimums until Save turns them into delete jobs. Both Save and
        /// ReadData clear it.
        /// </summary>
        private List<MeterMonthlyMinimum> deletedMonthlyMinimums = new List<MeterMonthlyMinimum>();

        /// <summary>
        /// Puts the restored row back at its original index. The as cast yields null for an item of
        /// another type, and that null is still inserted.
        /// </summary>
        private void GridSource_RestoringItem(object sender, RestoringEventHandlerArgs e)
        {
            var item = e.Item as MonthlyMinimumGridRow;
            _gridSource.Insert(e.Index, item);
        }

        /// <summary>
        /// Counts the bills ending on or before the parsed date, then raises the result to at least
        /// the minimum. An empty or unparsable date parses to MinValue, so the count is 0 and the
        /// minimum is returned.
        /// </summary>
        private int GetSelectedBillCountByDate()
        {
            int j = 0;

            DateTime escalationEndDate = DateTime.Now;

            DateTime.TryParse(_escalationStartDate, out escalationEndDate);

            while (j < _bills.Count && _bills[j].EndDate <= escalationEndDate)
            {
                j++;
            }


            if (j < _selectedBillCountMin)
            {
                return _selectedBillCountMin;
            }

            return j;
        }


        /// <summary>
        /// Returns an empty string for a count of zero or less. Otherwise the count must not exceed
        /// the number of bills, or the index is out of range.
        /// </summary>
        private string GetEscalationStartDateBySelectedBillCount()
        {
            if (_selectedBillCount <= 0)
                return string.Empty;
            return _bills[_selectedBillCount - 1].EndDate.ToShortDateString();
        }
    }
}

/*
 * Shows and edits, per bill of one meter, the maximum usage and demand used for pricing. The first
 * bills are marked manual, and the values for all bills come from MonthlyMaximumCalculator using
 * the escalation factor and start date. Setting MeterId loads the meter, its bills sorted by end
 * date, its stored manual maximums and escalation settings, and then Update rebuilds every grid
 * row. The bill count and the escalation start date are kept in step: changing one recomputes the
 * other and reruns Update. UpdateManualMaximums turns the grid's manual rows back into records,
 * and Save, called by the navigation and editor hooks, sends the meter and those records as jobs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalaSoft.MvvmLight;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Scenario;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;
using Application = Sytebex.Shell.Application;

namespace Sytebex.Shell.ViewModel
{
    public class MonthlyMaximumViewModel : BaseViewModel
    {
        /// <summary>
        /// Number of leading bills marked manual. It is kept at or above _selectedBillCountMin and
        /// changes together with _escalationStartDate.
        /// </summary>
        private int _selectedBillCount;
        /// <summary>
        /// Number of bills ending within 365 days of the meter's first bill date, lowered by one
        /// when that covers every bill; see ReadData.
        /// </summary>
        private int _selectedBillCountMin;
        private double _escalationFactor;
        private string _escalationStartDate;

        private DateTime _firstBillDate;

        private MonthlyMaximumCalculator monthlyMaximumCalculator;
        private readonly BindingProxyList<MonthlyMaximumGridRow> _gridSource = new BindingProxyList<MonthlyMaximumGridRow>();
        /// <summary>
        /// Bills sorted by end date. Grid row i and calculator item i both refer to _bills[i].
        /// </summary>
        private List<Bill> _bills = new List<Bill>();

        SimActualViewModel _simActualViewModel;
        ScenarioEditorViewModel _scenarioViewModel;
        MeterRecordViewModel _meterRecordViewModel;

        private bool _isDirty;

        /// <summary>
        /// Stored manual maximums of the current meter, edited in place by UpdateManualMaximums. It
        /// stays null until ReadData loads a meter, and while it is null Save does nothing.
        /// </summary>
        public IList<MeterMonthlyMaximum> manualMonthlyMaximums;
        public RateSettings _rateSettings;

        /// <summary>
        /// Records dropped since the last load or save; Save turns each one into a delete job and
        /// then clears the list.
        /// </summary>
        List<MeterMonthlyMaximum> deletedMonthlyMaximums = new List<MeterMonthlyMaximum>();

        public Utility MeterUtility { get; private set; }
        public string MeterName { get; private set; }
        public IDictionary<TouType, MeterTouType> MeterTouTypes { get; private set; }
        public string ConsumptionDisplayUnit
        { get; private set; }
        public string DemandDisplayUnit
        { get; private set; }

        public BindingProxyList<MonthlyMaximumGridRow> GridSource
        {
            get { return _gridSource; }
        }

        /// <summary>
        /// Marks both this view model and the whole project as changed; Save writes only after this
        /// has been called.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// The three view models are kept for Save, which copies the escalation values into the
        /// meter record and asks the other two to reread.
        /// </summary>
        public MonthlyMaximumViewModel(MeterRecordViewModel meterRecordViewModel, ScenarioEditorViewModel scenarioViewModel, SimActualViewModel simActualViewModel)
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
            monthlyMaximumCalculator = new MonthlyMaximumCalculator();

            ExcalationDateList = new BindingProxyList<LookUpEntry<string>>();
            ExcalationDateList.AddPropertyDescriptors();

            _gridSource.RestoringItem += GridSource_RestoringItem;
        }

        public void BeforeNavigationChangeTask(Model.Message.NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(Model.Message.EditorChangeMessage obj)
        {
            Save();
        }

        /// <summary>
        /// Builds one batch: the meter with the current escalation date and factor, a delete job
        /// for each dropped record, and a save-or-update job for each remaining manual record. The
        /// meter job means the list is never empty.
        /// </summary>
        public void Save()
        {
            if (manualMonthlyMaximums == null || !_isDirty)
                return;

            var meter = Application.DataReader.GetMeterById(MeterId);
            meter.MonthlyMaximumEscalationDate = _escalationStartDate;
            meter.MonthlyMaximumEscalationFactor = _escalationFactor;
            _meterRecordViewModel.MeterRecord.MonthlyMaximumEscalationDate = _escalationStartDate;
            _meterRecordViewModel.MeterRecord.MonthlyMaximumEscalationFactor = _escalationFactor;

            var jobs = new List<IJob>();

            jobs.Add(new SaveUpdateJob(meter, PriorityType.Normal));
            foreach (var delItem in deletedMonthlyMaximums)
            {
                jobs.Add(new DeleteJob(delItem, PriorityType.Normal));
            }
            foreach (var editItem in manualMonthlyMaximums)
            {
                jobs.Add(new SaveUpdateJob(editItem, PriorityType.Normal));
            }
            if (jobs.Count > 0)
            {
                Application.DataEditor.SendJobsToServer(jobs);
            }

            _scenarioViewModel.RereadDataBeforeNextDisplay = true;
            _simActualViewModel.RereadDataBeforeNextDisplay = true;
            deletedMonthlyMaximums.Clear();

            _isDirty = false;
        }

        /// <summary>
        /// Setting the id loads everything for that meter. ReadData already calls Update when a
        /// meter is found, so Update runs twice; with no meter, Update returns early because
        /// _rateSettings is null.
        /// </summary>
        public long MeterId
        {
            get { return _meterId; }
            set
            {
                _meterId = value;
                ReadData();
                Update();
            }
        }

        public void ReadData()
        {
            // Cleared first so that, when the id is 0 or the meter is missing, Update finds no
            // settings and leaves the grid unchanged.
            _rateSettings = null;
            if (_meterId != 0)
            {
                var meter = Application.DataReader.GetMeterById(MeterId);
                if (meter == null)
                {
                    return;
                }
                _bills = Application.DataReader.GetBillsByMeterId(MeterId).OrderBy(x => x.EndDate).ToList();
                MeterUtility = meter.Utility;
                MeterName = meter.Name;
                MeterTouTypes = meter.MeterTouTypes;
                ConsumptionDisplayUnit = meter.MeterTouTypes[TouType.Consumption].DisplayUnit.Name;
                DemandDisplayUnit = meter.MeterTouTypes[TouType.Demand].DisplayUnit.Name;

                _escalationStartDate = meter.MonthlyMaximumEscalationDate;
                _escalationFactor = meter.MonthlyMaximumEscalationFactor;
                _firstBillDate = meter.FirstBillDate;

                _rateSettings = new RateSettings()
                {
                    PricingDoNotAdjustCredit = meter.IsPricingAdjustCredit,
                    PricingDoNotAdjustMisc = meter.IsPricingAdjustMisc,
                    PricingMaximumDemand = meter.PricingMaximumDemand,
                    PricingMaximumUsage = meter.PricingMaximumUsage,
                    PricingMaximumMode = meter.PricingMaximumMode,
                    PricingMode = meter.PricingMode,
                    MonthlyMaximumEscalationFactor = meter.MonthlyMaximumEscalationFactor,
                    MonthlyMaximumEscalationDate = meter.MonthlyMaximumEscalationDate
                };

                // Counts the leading bills that end within 365 days of the first bill date. For
                // example, with a first bill date of 1 January and monthly bills ending on the
                // last day of each month, 12 bills count; with only 5 bills, all 5 count and the
                // next step lowers the result to 4.
                int minIndex = 0;
                while (minIndex < _bills.Count &&
                    (_bills[minIndex].EndDate - _firstBillDate).TotalDays <= 365)
                    minIndex++;
                if ((minIndex > 0) && (minIndex == _bills.Count))
                    minIndex--;

                _selectedBillCountMin = minIndex;
                _selectedBillCount = minIndex;
                // End date of the last bill in the minimum range; a stored escalation date earlier
                // than this is replaced below.
                DateTime maxStartDate = _selectedBillCountMin > 0 ? _bills[_selectedBillCountMin - 1].EndDate : DateTime.MinValue;
                GetExcalationDateList();

                manualMonthlyMaximums = Application.DataReader.GetMeterMonthlyMaximumsByMeterId(MeterId);
                deletedMonthlyMaximums.Clear();

                DateTime ds = DateTime.MinValue;
                // An empty or unparsable date leaves ds at DateTime.MinValue, which is earlier
                // than maxStartDate and so forces the reset branch whenever a minimum exists.
                if (!string.IsNullOrEmpty(_escalationStartDate))
                {
                    DateTime.TryParse(_escalationStartDate, out ds);
                }
                // In the reset branch the count already equals the minimum, so the date becomes
                // that bill's end date. Otherwise the count is derived from the stored date
                // through the SelectedBillCount setter, which reruns the date and Update only if
                // the count changed.
                if (_selectedBillCountMin > 0 && ds < maxStartDate)
                {
                    _escalationStartDate = GetEscalationStartDateBySelectedBillCount();
                    _rateSettings.MonthlyMaximumEscalationDate = _escalationStartDate;
                }
                else
                {
                    SelectedBillCount = GetSelectedBillCountByDate();
                }


                Update();
                _isDirty = false;
            }
        }

        /// <summary>
        /// Lists the end dates from the last bill of the minimum range through the last bill, using
        /// the short-date text as both key and label. With no minimum the list stays empty.
        /// </summary>
        private void GetExcalationDateList()
        {
            ExcalationDateList.Clear();
            if (_selectedBillCountMin > 0)
            {
                for (int i = _selectedBillCountMin - 1; i < _bills.Count; i++)
                {
                    DateTime ds = _bills[i].EndDate;
                    ExcalationDateList.Add(new LookUpEntry<string>(ds.ToShortDateString(), ds.ToShortDateString()));
                }
            }
        }

        public BindingProxyList<LookUpEntry<string>> ExcalationDateList { get; set; }

        /// <summary>
        /// Changing the count moves the escalation date to that bill's end date and rebuilds the
        /// grid. Reading that date back through GetSelectedBillCountByDate returns the same count
        /// when bill end dates are distinct.
        /// </summary>
        public int SelectedBillCount
        {
            get { return _selectedBillCount; }
            set
            {
                if (Set(() => SelectedBillCount, ref _selectedBillCount, value))
                {
                    _escalationStartDate = GetEscalationStartDateBySelectedBillCount();
                    Update();
                }
            }
        }
        public int SelectedBillCountMin { get { return _selectedBillCountMin; } }
        public int SelectedBillCountMax { get { return _bills.Count; } }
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
        /// Writes the derived count straight into the field, so no change notice is raised for
        /// SelectedBillCount and its setter does not run.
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
        /// Optional callbacks run around each Update. EndUpdate sits in the finally block, so it
        /// still runs when the body returns early or throws.
        /// </summary>
        public EventAction BeginUpdate;
        public EventAction EndUpdate;
        private long _meterId;

        protected override void Update()
        {
            if (BeginUpdate != null)
                BeginUpdate();

            bool oldWaitCursor = global::System.Windows.Forms.Application.UseWaitCursor;
            Cursor oldCursor = Cursor.Current;

            global::System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (_rateSettings == null)
                    return;

                // Copies the current factor and date into the settings so they match the values
                // the rows are computed with.
                _rateSettings.MonthlyMaximumEscalationFactor = _escalationFactor;
                _rateSettings.MonthlyMaximumEscalationDate = _escalationStartDate;

                var newGridSource = new List<MonthlyMaximumGridRow>();

                // get MonthlyMaximums @ _selectedBillCount and _escalationFator;
                List<MonthlyMaximumItem> monthlyMaximumItems = monthlyMaximumCalculator.GetAllMonthlyMaximumItems(_bills,
                    manualMonthlyMaximums,
                    _escalationStartDate,
                    _escalationFactor,
                    _selectedBillCount);
                // The calculator result is read by bill index, so it must hold at least one item
                // per bill. A row is manual when it is among the first _selectedBillCount bills or
                // the calculator flags it; with a count of 12, rows 0 to 11 are manual.
                for (int i = 0; i < _bills.Count; i++)
                {
                    newGridSource.Add(
                        new MonthlyMaximumGridRow(
                            _bills[i].Id,
                            _bills[i].EndDate,
                            monthlyMaximumItems[i].PricingMaximumUsage,
                            monthlyMaximumItems[i].PricingMaximumDemand)
                        {
                            IsManual = i < _selectedBillCount || monthlyMaximumItems[i].IsManual
                        });
                }

                // update the result
                _gridSource.Reset(newGridSource);

                OnUpdated();
            }
            finally
            {
                if (EndUpdate != null)
                    EndUpdate();

                //  Enable the normal cursor
                global::System.Windows.Forms.Application.UseWaitCursor = oldWaitCursor;
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Brings manualMonthlyMaximums in line with the grid. Each manual row gets a record
        /// matched by end date, created for the meter if missing, whose demand and usage take the
        /// row values, with an empty cell stored as 0. Records with no matching manual row move to
        /// deletedMonthlyMaximums. Any creation, change or removal marks the data dirty.
        /// </summary>
        public void UpdateManualMaximums()
        {
            var meter = Application.DataReader.GetMeterById(MeterId);
            List<DateTime> remainEndDates = new List<DateTime>();
            foreach (var gridRow in GridSource)
            {
                if (gridRow.IsManual)
                {
                    var manualMonthlyMaximum = manualMonthlyMaximums
                        .FirstOrDefault(m => m.EndDate == gridRow.EndDate);
                    if (manualMonthlyMaximum == null)
                    {
                        manualMonthlyMaximum = new MeterMonthlyMaximum { Meter = meter, EndDate = gridRow.EndDate };
                        manualMonthlyMaximums.Add(manualMonthlyMaximum);
                        SetDataDirty();
                    }
                    // Converts the grid's doubles to decimals before comparing, so an unchanged
                    // value does not mark the data dirty.
                    decimal newDemand = gridRow.Demand.HasValue ? (decimal)(gridRow.Demand.Value) : 0.0m;
                    decimal newUsage = gridRow.Consumption.HasValue ? (decimal)(gridRow.Consumption.Value) : 0.0m;
                    if (newDemand != manualMonthlyMaximum.PricingMaximumDemand)
                    {
                        manualMonthlyMaximum.PricingMaximumDemand = newDemand;
                        SetDataDirty();
                    }
                    if (newUsage != manualMonthlyMaximum.PricingMaximumUsage)
                    {
                        manualMonthlyMaximum.PricingMaximumUsage = newUsage;
                        SetDataDirty();
                    }

                    remainEndDates.Add(gridRow.EndDate);
                }
            }
            // Walks backwards so RemoveAt does not shift entries not yet checked.
            for (int i = manualMonthlyMaximums.Count - 1; i >= 0; i--)
            {
                MeterMonthlyMaximum manual = manualMonthlyMaximums[i];
                if (!remainEndDates.Contains(manual.EndDate))
                {
                    deletedMonthlyMaximums.Add(manual);
                    manualMonthlyMaximums.RemoveAt(i);
                    SetDataDirty();
                }
            }
            // _isDirty may also be true from earlier edits. OrderBy with ToList replaces the list
            // with a new one sorted by date before the grid is rebuilt.
            if (_isDirty)
            {
                manualMonthlyMaximums = manualMonthlyMaximums.OrderBy(x => x.EndDate).ToList();
                Update();
                RaisePropertyChanged("MeterMonthlyMaximums");
            }
        }

        #region Binding List Events

        private void GridSource_RestoringItem(object sender, RestoringEventHandlerArgs e)
        {
            var item = e.Item as MonthlyMaximumGridRow;
            _gridSource.Insert(e.Index, item);
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Counts bills ending on or before the escalation date, then raises the result to the
        /// minimum. For example, bills ending 31 Jan, 28 Feb and 31 Mar with a date of 28 Feb give
        /// 2. An empty or unparsable date makes TryParse set ds to DateTime.MinValue, which gives 0
        /// before the raise.
        /// </summary>
        private int GetSelectedBillCountByDate()
        {
            int retVal = 0;
            DateTime ds = DateTime.Now;
            DateTime.TryParse(_escalationStartDate, out ds);
            while (retVal < _bills.Count
                && _bills[retVal].EndDate <= ds)
                retVal++;
            return retVal < _selectedBillCountMin ? _selectedBillCountMin : retVal;
        }

        /// <summary>
        /// The count must not exceed the number of bills, or ElementAt throws.
        /// </summary>
        private string GetEscalationStartDateBySelectedBillCount()
        {
            // The count is 1-based here: a count of 3 gives the third bill's end date. A count of
            // 0 gives an empty date.
            if (_selectedBillCount <= 0)
                return string.Empty;
            return _bills.ElementAt(_selectedBillCount - 1).EndDate.ToShortDateString();
        }

        #endregion

        #region Grid Row Class

        /// <summary>
        /// One grid row per bill. Id and EndDate are fixed at construction, while Consumption and
        /// Demand can be edited and may be cleared to null.
        /// </summary>
        public class MonthlyMaximumGridRow : ObservableObject
        {
            private bool _isManual;

            #region Data Properties

            public long Id { get; }
            public DateTime EndDate { get; }
            public double? Consumption { get; set; }
            public double? Demand { get; set; }

            #endregion

            #region UI Display Properties

            public bool IsManual
            {
                get { return _isManual; }
                set { Set(() => IsManual, ref _isManual, value); }
            }

            #endregion

            #region Constructors

            public MonthlyMaximumGridRow(long id, DateTime endDate, double consumption, double demand)
            {
                Id = id;
                EndDate = endDate;
                Consumption = consumption;
                Demand = demand;
            }

            #endregion
        }

        #endregion
    }
}

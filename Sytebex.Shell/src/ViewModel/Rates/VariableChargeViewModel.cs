/*
 * Edits one variable charge and its dated values for a rates grid: it loads the entity through
 * Application.DataReader and writes changes back as delete and save-update jobs through
 * Application.DataEditor. VariableChargeViewModel owns the charge and a BindingProxyList of
 * VariableChargeValueViewModel rows. Each row keeps a reference to its parent, reads the charge
 * type and data interval from it, and passes its dirty flag up to it. ReadData must set the units
 * before any rows are built, because each row copies the parent's consumption and demand units in
 * its constructor. Saving the parent saves the charge, then asks every row to save itself, and may
 * post a project tree message. RateItemsGridItem is a plain holder of an item's id, type, name and
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.Data.Jobs;
using System.ComponentModel;

namespace Sytebex.Shell.ViewModel.Rates
{
    public class RateItemsGridItem
    {
        public RateItemsGridItem(long itemId, RateItemType itemType, string name, string description)
        {
            this.Id = itemId;
            this.ItemType = itemType;
            this.Name = name;
            this.Description = description;
        }

        public long Id { get; set; }
        public RateItemType ItemType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }


    }


    /// <summary>
    /// Dirty tracking works like this: every property set through Set raises PropertyChanged, and
    /// Record_PropertyChanged turns that into SetDataDirty. The only exception is while ReadData
    /// has the handler detached.
    /// </summary>
    public class VariableChargeViewModel : BaseViewModel
    {
        private long _varChargeId;
        private long _rateGroupId;
        private RateGroup _rateGroup;
        private Utility _utility;
        private VariableCharge _variableCharge;
        /// <summary>
        /// Values queued here are sent as delete jobs in the same batch as, and ahead of, the
        /// charge's save-update job in Save.
        /// </summary>
        private IList<VariableChargeValue> _varChargeValuesToBeDeleted;

        private BindingProxyList<VariableChargeValueViewModel> _varChargeValueRows;

        private string _name;
        private string _originalName;
        private string _description;
        private VariableChargeType _type;
        private TouPeriod _touPeriod;
        private DataIntervalType _dataInterval;
        private bool _isDirty;

        public VariableChargeViewModel()
        {
            _varChargeValueRows = new BindingProxyList<VariableChargeValueViewModel>();
            // Registers EndDate and Value as the list's property descriptors, each reading the
            // matching property of a row.
            _varChargeValueRows.AddPropertyDescriptor("EndDate", x => x.EndDate);
            _varChargeValueRows.AddPropertyDescriptor("Value", x => x.Value);
            _varChargeValuesToBeDeleted = new List<VariableChargeValue>();

            // Grid edits are handled below. A new row gets a generated end date. A removed row is
            // deleted from the server and from the charge's value collection. A restored row is
            // reinserted at its index.
            _varChargeValueRows.AddingNew += AddingNew;
            _varChargeValueRows.RemovingItem += RemovingItem;
            _varChargeValueRows.RestoringItem += RestoringItem;

            this.PropertyChanged += Record_PropertyChanged;
        }

        public Utility Utility { get { return _utility; } }
        public Unit ConsumptionUnit { get; private set; }
        public Unit DemandUnit { get; private set; }
        public VariableCharge VariableCharge { get { return _variableCharge; } }

        public BindingProxyList<VariableChargeValueViewModel> VarChargeValueRows { get { return _varChargeValueRows; } }
        public string Name { get { return _name; } set { Set("Name", ref _name, value); } }
        /// <summary>
        /// Compares against the name captured by ReadData, so _name must already be set, since
        /// Equals is called on it.
        /// </summary>
        public bool ItemNameChanged { get { return !_name.Equals(_originalName); } }
        public string Description { get { return _description; } set { Set("Description", ref _description, value); } }
        public VariableChargeType Type { get { return _type; } set { Set("Type", ref _type, value); } }
        public TouPeriod TouPeriod { get { return _touPeriod; } set { Set("TouPeriod", ref _touPeriod, value); } }
        public DataIntervalType DataInterval { get { return _dataInterval; } set { Set("DataInterval", ref _dataInterval, value); } }

        public void SetDataDirty()
        {
            _isDirty = true;
            // Also flags the whole project as changed, so the project-level dirty state follows
            // any edit to this charge or to its rows.
            Application.Context.ProjectInfo.IsDirty = true; 
        }

        public void ReadData(long varChargeId, long rateGroupId)
        {
            // The handler is detached while fields are filled from the entity, so loading does not
            // mark the charge dirty. It is attached again at the end.
            this.PropertyChanged -= Record_PropertyChanged;
            _varChargeId = varChargeId;
            _rateGroupId = rateGroupId;
            GetVariableCharge();

            // Units depend on the project unit system: each is the default unit that the utility's
            // TOU type lists for that system. They must be set before the rows below are built,
            // because each row copies them when constructed.
            var unitSystem = CacheManager.ProjectSettings.UnitSystem;
            ConsumptionUnit = Utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;
            DemandUnit = Utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[unitSystem].DefaultUnit;

            _originalName = _variableCharge.Name;
            Name = _variableCharge.Name;
            Description = _variableCharge.Description;
            Type = (VariableChargeType)_variableCharge.Type;
            if (_variableCharge.TouPeriod.HasValue)
            {
                TouPeriod = _variableCharge.TouPeriod.Value;
            }
            else
            {
                // A null period is shown as the zero period (no TouPeriod is 0), and CollectRateValues maps it back to
                // null.
                TouPeriod = default(TouPeriod);
            }
            DataInterval = _variableCharge.DataInterval;

            // Rows are rebuilt from the entity on every read, one per stored value. Each row is
            // read with its stored id, so it starts clean.
            _varChargeValueRows.Clear();

            foreach (var varChargeValue in _variableCharge.VariableChargeValues)
            {
                var value = new VariableChargeValueViewModel(this);
                value.ReadData(varChargeValue.Id, varChargeValue);
                _varChargeValueRows.Add(value);
            }
            _isDirty = (_varChargeId == 0);//make sure we force a save/update even if not altered..
            this.PropertyChanged += Record_PropertyChanged;
        }

        /// <summary>
        /// With a nonzero id, the stored charge decides the rate group and overwrites the rate
        /// group id passed in. The utility is fully loaded so that ReadData can look up its TOU
        /// type unit tables.
        /// </summary>
        private void GetVariableCharge()
        {
            if (_varChargeId != 0)
            {
                _variableCharge = Application.DataReader.GetVariableChargeById(_varChargeId);
                _rateGroup = _variableCharge.RateGroup;
                _rateGroupId = _rateGroup.Id;
                _utility = Application.DataReader.GetFullyLoadedUtility(_rateGroup.Utility.Id);
            }
            else
            {
                CreateNewVarCharge();
            }
        }

        /// <summary>
        /// A new charge is built in memory only, with a default name, consumption type and monthly
        /// interval. Without a rate group id there is nothing to attach it to, so the charge is
        /// left null.
        /// </summary>
        private void CreateNewVarCharge()
        {
            if (_rateGroupId != 0)
            {
                _rateGroup = Application.DataReader.GetRateGroupById(_rateGroupId);
                _utility = Application.DataReader.GetFullyLoadedUtility(_rateGroup.Utility.Id);
                _variableCharge = new VariableCharge()
                {
                    RateGroup = _rateGroup,
                    Name = "New Variable Charge",
                    Type = (int)VariableChargeType.Consumption,
                    DataInterval = DataIntervalType.Monthly
                };
            }
            else
            {
                _variableCharge = null;
            }
        }

        public void AddNewVarChargeValue()
        {
            var varChargeValue = new VariableChargeValueViewModel(this);
            varChargeValue.ReadData(0);
            _varChargeValueRows.Add(varChargeValue);
        }

        /// <summary>
        /// Persisted values (nonzero Id) are deleted on the server at once rather than at Save.
        /// Unsaved ones only leave the charge's collection and the list.
        /// </summary>
        public void RemoveVarChargeValue(int position)
        {
            var varCharge = _varChargeValueRows[position].VarChargeValue;

            if (varCharge.Id != 0)
            {
                var job2 = new DeleteJob(varCharge);
                var jobs = new List<IJob> { job2 };
                Application.DataEditor.SendJobsToServer(jobs);
            }

            _variableCharge.VariableChargeValues.Remove(varCharge);
            _varChargeValueRows.RemoveAt(position);
        }


        private void AddingNew(object sender, AddingNewEventArgs e)
        {
            var varChargeValue = new VariableChargeValueViewModel(this);
            varChargeValue.ReadData(0);
            e.NewObject = varChargeValue;
        }

        /// <summary>
        /// Does the same server delete and entity collection update as RemoveVarChargeValue, but
        /// does not remove the row from the list itself.
        /// </summary>
        private void RemovingItem(object sender, RemovingEventHandlerArgs e)
        {
            var varCharge = _varChargeValueRows[e.Index].VarChargeValue;

            if (varCharge.Id != 0)
            {
                var job2 = new DeleteJob(varCharge);
                var jobs = new List<IJob> { job2 };
                Application.DataEditor.SendJobsToServer(jobs);
            }

            _variableCharge.VariableChargeValues.Remove(varCharge);
        }

        /// <summary>
        /// Puts the row view model back into the list at the index carried by the event.
        /// </summary>
        private void RestoringItem(object sender, RestoringEventHandlerArgs e)
        {
            var varChargeValueViewModel = e.Item as VariableChargeValueViewModel;
            _varChargeValueRows.Insert(e.Index, varChargeValueViewModel);
        }

        /// <summary>
        /// Builds a new charge for the rate group, sends it to the server straight away, then reads
        /// its Id into _varChargeId. Returns false when rateGroupId is zero, because then no charge
        /// is created.
        /// </summary>
        public bool CreateAndSaveNewVarCharge(long rateGroupId)
        {
            _varChargeId = 0;
            _rateGroupId = rateGroupId;
            CreateNewVarCharge();

            if (_variableCharge == null)
            {
                return false;//can't do much..
            }

            var job3 = new SaveUpdateJob(_variableCharge);
            var jobs = new List<IJob> { job3 };
            Application.DataEditor.SendJobsToServer(jobs);
            _varChargeId = _variableCharge.Id;
            Application.Context.ProjectInfo.IsDirty = true; 
            return true;
        }

        /// <summary>
        /// Re-reading needs both ids. A charge still at id 0 is left alone, since ReadData with id
        /// 0 would build a fresh charge instead of reloading this one.
        /// </summary>
        public void Refresh()
        {
            if (_varChargeId == 0 || _rateGroupId == 0)
            {
                return;
            }

            ReadData(_varChargeId, _rateGroupId);
        }

        /// <summary>
        /// Returns early when nothing is loaded or nothing changed. isNew and nameChanged are taken
        /// before CollectRateValues writes the edited name into the entity and before any job is
        /// sent, so they reflect the state on entry.
        /// </summary>
        public void Save(bool canCreateNode = false)
        {
            if (_variableCharge == null || (!_isDirty))
            {
                return;
            }
            var isNew = (_variableCharge.Id == 0);

            var nameChanged = !_name.Equals(_originalName);

            CollectRateValues();

            // All deletes go into the same batch as the charge's save-update job and ahead of it.
            var jobs = new List<IJob>();

            foreach (var chargeValue in _varChargeValuesToBeDeleted)
            {
                var job1 = new DeleteJob(chargeValue);
                jobs.Add(job1);
            }

            var job2 = new SaveUpdateJob(_variableCharge);
            jobs.Add(job2);

            Application.DataEditor.SendJobsToServer(jobs);


            // Rows save only after the charge's batch is sent. Each row saves only if it is dirty
            // and holds an entity.
            if (_varChargeValueRows != null)
            {
                foreach (VariableChargeValueViewModel item in _varChargeValueRows)
                {
                    item.Save();
                }
            }
            _isDirty = false;

            // A new charge gets a tree node under its rate group only when the caller allows it.
            // Otherwise, including a new charge when node creation is not allowed, a renamed
            // charge updates its node label. The label is the VariableCharge resource string, a
            // colon and the name.
            if (isNew & canCreateNode)
            {
                var message = ProjectTreeChangeMessage.MakeCreateNodeMessage(_variableCharge.Id, typeof(VariableCharge), Strings.VariableCharge + ": " + _variableCharge.Name, _rateGroupId, typeof(RateGroup), this);
                message.MakeSelected = false;
                Messages.Event.ProjectTreeChange.Send(message);
            }
            else if (nameChanged)
            {
                var message = ProjectTreeChangeMessage.MakeNameChangeMessage(_variableCharge.Id, typeof(VariableCharge), Strings.VariableCharge + ": " + Name, this);
                message.MakeSelected = false;
                Messages.Event.ProjectTreeChange.Send(message);
            }
        }

        /// <summary>
        /// Only the entity name is put back, and clearing the flag makes a later Save do nothing.
        /// The view model's own fields keep their edited values until the next ReadData.
        /// </summary>
        public void CancelChanges()
        {
            if (_variableCharge != null)
            {
                _variableCharge.Name = _originalName;
            }
            _isDirty = false;
        }

        /// <summary>
        /// Copies the editable fields from the view model onto the entity just before it is saved.
        /// </summary>
        private void CollectRateValues()
        {
            if (_variableCharge != null)
            {
                _variableCharge.Name = Name;
                _variableCharge.Description = Description;
                _variableCharge.Type = (int)Type;
                // The zero period is a UI-only value and is stored as a null period.
                if (TouPeriod == default(TouPeriod))
                {
                    _variableCharge.TouPeriod = null;
                }
                else
                {
                    _variableCharge.TouPeriod = TouPeriod; //record the tou period...
                }
                _variableCharge.DataInterval = DataInterval;
            }
        }

        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }

        /// <summary>
        /// Changes are saved before leaving the navigation item or the editor; Save returns early
        /// when nothing changed.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }
    }

    /// <summary>
    /// One dated value of a charge. The entity value is converted with ConvertFrom for display and
    /// back with ConvertTo on save. Consumption charges use the parent's consumption unit, and
    /// Demand and BilledDemand use its demand unit.
    /// </summary>
    public class VariableChargeValueViewModel : BaseViewModel
    {
        private long _varChargeValueId;
        private VariableChargeViewModel _parentViewModel;
        private VariableChargeValue _varChargeValue;

        private DateTime _endDate;
        private double _value;
        private bool _isDirty;


        public VariableChargeValueViewModel(VariableChargeViewModel parentViewModel)
        {
            _parentViewModel = parentViewModel;
            // Units are copied once here, so a row keeps the units its parent had when the row was
            // created.
            ConsumptionUnit = parentViewModel.ConsumptionUnit;
            DemandUnit = parentViewModel.DemandUnit;
            this.PropertyChanged += Record_PropertyChanged;
        }

        public VariableChargeValue VarChargeValue { get { return _varChargeValue; } }
        public DateTime EndDate { get { return _endDate; } set { Set("EndDate", ref _endDate, value); } }
        public double Value { get { return _value; } set { Set("Value", ref _value, value); } }

        public Unit ConsumptionUnit { get; private set; }
        public Unit DemandUnit { get; private set; }

        public void SetDataDirty()
        {
            _isDirty = true;
            // Marking a row dirty also marks the parent, so the parent's Save runs and in turn
            // saves this row.
            _parentViewModel.SetDataDirty();
        }

        /// <summary>
        /// With no entity passed, a new one is created with a generated end date. The id argument
        /// alone decides whether the row starts dirty: a row read with id 0 is saved on the next
        /// parent Save.
        /// </summary>
        public void ReadData(long varChargeValueId, VariableChargeValue varChargeValue = null)
        {
            this.PropertyChanged -= Record_PropertyChanged;
            _varChargeValueId = varChargeValueId;
            if (varChargeValue != null)
            {
                _varChargeValue = varChargeValue;
            }
            else
            {
                CreateNewVarChargeValue();
            }

            EndDate = _varChargeValue.EndDate;

            // Static and any other type keep the entity value unconverted.
            switch (_parentViewModel.Type)
            {
                case VariableChargeType.Consumption:
                    {
                        Value = _varChargeValue.Value.ConvertFrom(ConsumptionUnit);
                        break;
                    }
                case VariableChargeType.Demand:
                case VariableChargeType.BilledDemand:
                    {
                        Value = _varChargeValue.Value.ConvertFrom(DemandUnit);
                        break;
                    }
                case VariableChargeType.Static:
                    {
                        Value = _varChargeValue.Value;
                        break;
                    }
                default:
                {
                    Value = _varChargeValue.Value;
                    break;
                }
                
            }

            if (_varChargeValueId == 0)
            {
                SetDataDirty();
            }
            else
            {
                _isDirty = false;
            }
            this.PropertyChanged += Record_PropertyChanged;
        }

        private DateTime GetNewEndDate()
        {
            // The generated date continues from the row with the latest end date currently in the
            // parent's list.
            var lastValue = _parentViewModel.VarChargeValueRows.OrderByDescending(x => x.EndDate).FirstOrDefault(); //should be ordered but let's be safe about it.
            var newEndDate = DateTime.MinValue;
            switch (_parentViewModel.DataInterval)
            {
                // Monthly gives the end of the month after the last row's month. For example, 31
                // January plus two months is 31 March, and the first of March minus one day is the
                // end of February. With no rows, it gives the end of the current month.
                case DataIntervalType.Monthly:
                {
                    if (lastValue != null)
                    {
                        newEndDate = new DateTime(lastValue.EndDate.AddMonths(2).Year, lastValue.EndDate.AddMonths(2).Month, 1).AddDays(-1);
                    }
                    else
                    {
                        newEndDate = new DateTime(DateTime.Today.AddMonths(1).Year, DateTime.Today.AddMonths(1).Month, 1).AddDays(-1);
                    }
                    break;
                }
                // Quarterly gives the next calendar quarter end. A last end in months 1 to 3 maps
                // to the first of July, so the result is 30 June; months 10 to 12 move to 31 March
                // of the next year. With no rows, the date three months ago is used: today in
                // August uses May, which gives 30 September.
                case DataIntervalType.Quarterly:
                    {
                        int year;
                        if (lastValue == null)
                            year = DateTime.Today.AddMonths(-3).Year;
                        else
                            year = lastValue.EndDate.Year;

                        int month;
                        if (lastValue == null)
                            month = DateTime.Today.AddMonths(-3).Month;
                        else
                            month = lastValue.EndDate.Month;

                        if (month <= 3)
                            month = 7;
                        else if (month <= 6)
                            month = 10;
                        else if (month <= 9) //new year
                        {
                            month = 1;
                            year++;
                        }
                        else if (month <= 12) //2nd quarter
                        {
                            month = 4;
                            year++;
                        }
                        newEndDate = new DateTime(year, month, 1).AddDays(-1);
                        break;
                    }
                // Yearly gives 31 December of the year after the last row's year, or of the
                // current year when there are no rows.
                case DataIntervalType.Yearly:
                    {
                        int year;
                        if (lastValue == null)
                            year = DateTime.Today.Year;
                        else
                            year = lastValue.EndDate.Year + 1;
                        newEndDate = new DateTime(year, 12, 31);
                        break;
                    }
                // Any other interval: if some row ends at least a year before the last one, the
                // earliest row ending within that last year is moved on by a year, so the past
                // year's pattern repeats. Otherwise the gap between the last two rows is repeated,
                // so a 30-day gap puts the new end 30 days after the last. A single row falls back
                // to the monthly rule.
                default:
                    {
                        if (lastValue != null)
                        {
                            var lastYearMatch = _parentViewModel.VarChargeValueRows.Where(x => x.EndDate < lastValue.EndDate.AddYears(-1).AddDays(1)).OrderByDescending(x => x.EndDate).FirstOrDefault();
                            if (lastYearMatch != null)
                            {
                                var nextYearMatch = _parentViewModel.VarChargeValueRows.Where(x => x.EndDate > lastValue.EndDate.AddYears(-1).AddDays(1))
                                    .OrderBy(x => x.EndDate).FirstOrDefault();

                                newEndDate = nextYearMatch.EndDate.AddYears(1);
                            }
                            else
                            {
                                var previousValue = _parentViewModel.VarChargeValueRows.Where(x => x.EndDate < lastValue.EndDate).OrderByDescending(x => x.EndDate).FirstOrDefault();
                                if (previousValue != null)
                                {
                                    var days = (lastValue.EndDate - previousValue.EndDate);
                                    newEndDate = lastValue.EndDate.AddDays(days.Days);
                                }
                                else
                                {
                                    newEndDate = new DateTime(lastValue.EndDate.AddMonths(2).Year, lastValue.EndDate.AddMonths(2).Month, 1).AddDays(-1);
                                }
                            }
                        }
                        else
                        {
                            newEndDate = new DateTime(DateTime.Today.AddMonths(1).Year, DateTime.Today.AddMonths(1).Month, 1).AddDays(-1);
                        }
                        break;
                    }
            }
            return newEndDate;
        }

        /// <summary>
        /// Without a loaded parent charge no entity is created here, so _varChargeValue is not set.
        /// </summary>
        private void CreateNewVarChargeValue()
        {
            if (_parentViewModel.VariableCharge != null)
            {
                var endDate = GetNewEndDate();
                _varChargeValue = new VariableChargeValue()
                {
                    VariableCharge = _parentViewModel.VariableCharge,
                    EndDate = endDate,
                    Value = 0
                };
            }
        }

        /// <summary>
        /// Reverses the conversion done in ReadData, but uses the parent's current type. If the
        /// type is changed before saving, the entered number is read in the new type's unit.
        /// </summary>
        private void CollectRateValues()
        {
            if (_varChargeValue != null)
            {
                _varChargeValue.EndDate = EndDate; 

                if (_parentViewModel.Type == VariableChargeType.Consumption)
                {
                    _varChargeValue.Value = Value.ConvertTo(ConsumptionUnit);
                }
                else if (_parentViewModel.Type == VariableChargeType.Demand || _parentViewModel.Type == VariableChargeType.BilledDemand)
                {
                    _varChargeValue.Value = Value.ConvertTo(DemandUnit);
                }
                else
                {
                    _varChargeValue.Value = Value;
                }
            }
        }

        /// <summary>
        /// Sends its own save-update job, separate from the parent's batch, after copying the
        /// edited values onto the entity.
        /// </summary>
        public void Save()
        {
            if (_varChargeValue == null || (!_isDirty))
            {
                return;
            }
            CollectRateValues();

            var job2 = new SaveUpdateJob(_varChargeValue);
            var jobs = new List<IJob> { job2 };
            Application.DataEditor.SendJobsToServer(jobs);
        }

        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }
    }
}

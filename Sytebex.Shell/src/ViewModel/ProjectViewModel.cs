/*
 * Backs a project editing screen: a project record editor with child grids of notes and events,
 * plus grids of utilities and of the consumption and demand units for one utility. Notes and
 * events are linked to the project record as child editors. New rows get the project record as
 * their parent, and removed rows are queued on the parent's deletion list. RefreshProjectUtilities
 * rebuilds the utility rows from the cache, and ResetUtilityUnits then fills the two unit grids
 * for one selected row. Unit inclusion and default-unit changes made through UnitGridItem and
 * UtilityGridItem are written to the data store at once. Each such write is followed by a
 * utilities-cache refresh and by marking the project dirty.
 */
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Record;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.Resources;
using DevExpress.XtraEditors;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Holds the bindable lists a project view works with; the constructor creates all of them, so
    /// they are non-null unless replaced through their public setters.
    /// </summary>
    public class ProjectViewModel
    {
        public ProjectViewModel()
        {
            ProjectRecordViewModel = new ProjectRecordViewModel(new ProjectRecord());

            ProjectNotes = new GridBindingList<RecordViewModel>();
            ProjectUtilities = new GridBindingList<UtilityGridItem>();
            UtilityConsumptionUnits = new GridBindingList<UnitGridItem>();
            UtilityDemandUnits = new GridBindingList<UnitGridItem>();

            // Supplies each new note row pre-filled with the current Windows user name, with the
            // project record as its parent so the note is handled with that record.
            ProjectNotes.AddingNew += (sender, e) =>
            {
                var projectNoteItemRecordVM = new ProjectNoteItemRecordViewModel(new ProjectNoteItemRecord
                {
                    Date = SmallUtils.GetYear1900(),
                    UserName = Environment.UserName
                });
                projectNoteItemRecordVM.ParentRecordViewModel = ProjectRecordViewModel;
                e.NewObject = projectNoteItemRecordVM;
            };
            // Removing a note queues it on the parent editor's deletion list; notes get no
            // RestoringItem handler here, unlike events.
            ProjectNotes.RemovingItem += (o, e) =>
            {
                ProjectNotes[e.Index].AddToParentEditorChildDeletionList();
            };

            //Add the link to the Project 
            var childViewModelNotesLink = new RecordViewModeLink(
                new ProjectNoteItemRecordViewModel.Refresher(),
                ProjectNotes);
            // Makes the notes grid a child editor of the project record, paired with the note-row
            // refresher.
            ProjectRecordViewModel.AddChildEditor(childViewModelNotesLink);

            ProjectEvents = new GridBindingList<RecordViewModel>();
            ProjectEvents.AddingNew += EventsAddingNewEventHandler;
            ProjectEvents.RemovingItem += EventsRemovingItemHandler;
            ProjectEvents.RestoringItem += EventsRestoringItemHandler;

            //Add the link to the Project 
            var childViewModelEventsLink = new RecordViewModeLink(
                new ProjectEventItemRecordViewModel.Refresher(),
                ProjectEvents);
            ProjectRecordViewModel.AddChildEditor(childViewModelEventsLink);
        }

        /// <summary>
        /// Builds a new event row dated today for the current user; the project entity is fetched
        /// by the record's id each time a row is added.
        /// </summary>
        private void EventsAddingNewEventHandler(object sender, AddingNewEventArgs e)
        {
            var itemRecord = new ProjectEventItemRecord
            {
                Project = Shell.Application.DataReader.GetProjectById(ProjectRecordViewModel.ProjectRecord.Id),
                Date = DateTime.Today,
                UserName = Environment.UserName
            };
            ProjectEventItemRecordViewModel projectEventItemRecordVM = new ProjectEventItemRecordViewModel(itemRecord);
            projectEventItemRecordVM.ParentRecordViewModel = ProjectRecordViewModel;
            e.NewObject = projectEventItemRecordVM;
        }

        private void EventsRemovingItemHandler(object o, RemovingEventHandlerArgs e)
        {
            ProjectEvents[e.Index].AddToParentEditorChildDeletionList();
        }

        /// <summary>
        /// Undoes a removal: the row is taken off the parent's deletion list first, then reinserted
        /// at the index carried by the event args.
        /// </summary>
        private void EventsRestoringItemHandler(object o, RestoringEventHandlerArgs e)
        {
            var recordViewModel = e.Item as ProjectEventItemRecordViewModel;
            recordViewModel.RemoveFromParentEditorChildDeletionList();
            ProjectEvents.Insert(e.Index, recordViewModel);
        }

        public ProjectRecordViewModel ProjectRecordViewModel { get; set; }

        public GridBindingList<UtilityGridItem> ProjectUtilities { get; private set; }
        public GridBindingList<RecordViewModel> ProjectNotes { get; set; }

        public GridBindingList<RecordViewModel> ProjectEvents { get; set; }

        public GridBindingList<UnitGridItem> UtilityConsumptionUnits { get; set; }
        public GridBindingList<UnitGridItem> UtilityDemandUnits { get; set; }


        /// <summary>
        /// The cache is refreshed before reading, so rows reflect current data; clearing first
        /// keeps repeated calls from duplicating rows, and each row gets this view model as its
        /// parent.
        /// </summary>
        public void RefreshProjectUtilities()
        {
            CacheManager.RefreshUtilitiesCache();

            ProjectUtilities.Clear();
            foreach (Utility utility in CacheManager.ProjectUtilities)
            {
                ProjectUtilities.Add(new UtilityGridItem(utility, this));
            }
        }

        /// <summary>
        /// Each grid lists the units the utility already uses first, with Include true, then the
        /// units the reader returns as unused, with Include false; a null row leaves both grids
        /// empty.
        /// </summary>
        public void ResetUtilityUnits(UtilityGridItem utilityGridItem)
        {
            UtilityConsumptionUnits.Clear();
            UtilityDemandUnits.Clear();

            if (utilityGridItem == null)
                return;

            // add used USC units
            foreach (Unit unit in utilityGridItem.ConsumptionUnits)
            {
                UtilityConsumptionUnits.Add(new UnitGridItem(utilityGridItem, TouType.Consumption, unit, true));
            }

            // add used USD units
            foreach (Unit unit in utilityGridItem.DemandUnits)
            {
                UtilityDemandUnits.Add(new UnitGridItem(utilityGridItem, TouType.Demand, unit, true));
            }

            // add unused USC
            UnitType utilityBaseType = (utilityGridItem.Utility.UtilityBaseType == UtilityBaseType.Water)
                ? (UnitType.WaterConsumption)
                : (utilityGridItem.Utility.UtilityBaseType == UtilityBaseType.Energy)
                    ? UnitType.Energy
                    : UnitType.Volume;
            // Unused consumption units are looked up by a unit type taken from the base type:
            // Water gives WaterConsumption, Energy gives Energy, and any other base type gives
            // Volume, all within the project unit system.
            foreach (Unit unit in Shell.Application.DataReader.GetUnusedUnitsForUtility(utilityGridItem.Utility.Id, utilityBaseType, utilityGridItem.Utility.UtilityType, CacheManager.ProjectSettings.UnitSystem))
            {
                UtilityConsumptionUnits.Add(new UnitGridItem(utilityGridItem, TouType.Consumption, unit, false));
            }

            // add unused USD
            utilityBaseType = (utilityGridItem.Utility.UtilityBaseType == UtilityBaseType.Water)
                ? (UnitType.WaterDemand)
                : (utilityGridItem.Utility.UtilityBaseType == UtilityBaseType.Energy)
                    ? UnitType.Power
                    : UnitType.WasteDemand;
            // Demand units use their own mapping: Water gives WaterDemand, Energy gives Power, and
            // any other base type gives WasteDemand.
            foreach (Unit unit in Shell.Application.DataReader.GetUnusedUnitsForUtility(utilityGridItem.Utility.Id, utilityBaseType, utilityGridItem.Utility.UtilityType, CacheManager.ProjectSettings.UnitSystem))
            {
                UtilityDemandUnits.Add(new UnitGridItem(utilityGridItem, TouType.Demand, unit, false));
            }            
        }
    }

    /// <summary>
    /// One row of a unit grid: Symbol, DisplayFormat and Decimals edits only mark the row dirty
    /// until Save, while toggling Include writes to the data store at once.
    /// </summary>
    public class UnitGridItem
    {
        private UtilityGridItem utilityGridItem;
        private TouType touType;
        private bool _include;
        private string _symbol;
        private int _decimals;
        private string _displayFormat;
        /// <summary>
        /// Set by any edit that changes a value, including Include; only Save clears it.
        /// </summary>
        private bool isDirty;

        public UnitGridItem(UtilityGridItem _utilityGridItem, TouType _touType, Unit _unit, bool include)
        {
            utilityGridItem = _utilityGridItem;
            touType = _touType;
            Unit = _unit;
            _include = include;
            Name = _unit.Name;
            _symbol = _unit.Symbol;
            _displayFormat = _unit.DisplayFormat;
            _decimals = _unit.DisplayFormatDecimals();
            isDirty = false;
        }

        public Unit Unit { get; private set; }

        public bool Include
        {
            get { return _include; }
            set { SetIncludeValue(value); }
        }
        public string Name { get; set; }
        public string Symbol
        {
            get { return _symbol; }
            set { SetValue(ref _symbol, value); }
        }

        public int Decimals
        {
            get { return _decimals; }
            set { SetDecimals(value); }
        }

        public string DisplayFormat
        {
            get { return _displayFormat; }
            set { SetValue(ref _displayFormat, value); }
        }

        /// <summary>
        /// Assigning an equal string leaves the row clean; only a real change marks it dirty.
        /// </summary>
        private void SetValue(ref string variable, string value)
        {
            if (variable != value) isDirty = true;
            variable = value;
        }

        /// <summary>
        /// Acts only on a real change: true saves a link between this unit and the utility's
        /// time-of-use type, false deletes it; setting the same value again does nothing.
        /// </summary>
        private void SetIncludeValue(bool value)
        {
            if (_include != value)
            {
                isDirty = true;
                _include = value;
                if (value)
                {
                    AddUtilityUnit();
                }
                else
                {
                    RemoveUtilityUnit();
                }
            }
        }

        /// <summary>
        /// The display format is rebuilt as a standard numeric format string from the decimals, so
        /// setting 3 gives "n3" and replaces whatever format was there; a change to either value
        /// marks the row dirty.
        /// </summary>
        private void SetDecimals(int value)
        {
            if (_decimals != value)
                isDirty = true;
            _decimals = value;
            string newDisplayFormat = "n" + _decimals.ToString();
            if (newDisplayFormat != _displayFormat)
                isDirty = true;
            _displayFormat = newDisplayFormat;
        }

        /// <summary>
        /// Saves a new link record with id 0 for this unit under the utility's time-of-use type of
        /// this row's kind and the project unit system, then refreshes the cache.
        /// </summary>
        public void AddUtilityUnit()
        {
            UtilityTouType utilityTouType = utilityGridItem.Utility.UtilityTouTypes[touType];
            var utilityTouTypeUnits = new UtilityTouTypeUnits
            {
                Id = 0,
                UtilityTouType = utilityTouType,
                UnitSystem = CacheManager.ProjectSettings.UnitSystem,
                Unit = Unit
            };
            Shell.Application.DataEditor.SaveEntity(utilityTouTypeUnits);

            CacheManager.RefreshUtilitiesCache();
            Shell.Application.Context.ProjectInfo.IsDirty = true;

            // The row's Utility object predates the cache refresh, so the refreshed utility is
            // found by id and the owning row reloads from it; if none matches, the row is left as
            // it was.
            var refreshedUtility = CacheManager.ProjectUtilities.Where(x => x.Id == utilityGridItem.Utility.Id).FirstOrDefault();
            if (utilityGridItem == null || refreshedUtility == null) return;

            utilityGridItem.Refresh(refreshedUtility);
        }

        /// <summary>
        /// Finds the link record matching the project unit system, this unit's id and this
        /// time-of-use type, deletes it, then refreshes the cache and the owning row as
        /// AddUtilityUnit does.
        /// </summary>
        public void RemoveUtilityUnit()
        {
            UtilityTouType utilityTouType = utilityGridItem.Utility.UtilityTouTypes[touType];
            var utilityTouTypeUnits = utilityTouType.UnitList.FirstOrDefault(x => x.UnitSystem == CacheManager.ProjectSettings.UnitSystem && x.Unit.Id == Unit.Id && x.UtilityTouType == utilityTouType);

            Shell.Application.DataEditor.DeleteEntity(utilityTouTypeUnits);

            CacheManager.RefreshUtilitiesCache();
            Shell.Application.Context.ProjectInfo.IsDirty = true;

            var refreshedUtility = CacheManager.ProjectUtilities.Where(x => x.Id == utilityGridItem.Utility.Id).FirstOrDefault();
            if (utilityGridItem == null || refreshedUtility == null) return;

            utilityGridItem.Refresh(refreshedUtility);
        }

        /// <summary>
        /// Copies pending Symbol and DisplayFormat edits onto the Unit entity and saves it; a clean
        /// row returns without saving, and Decimals reaches the store only through the display
        /// format it produced.
        /// </summary>
        public void Save()
        {
            if (!isDirty) return;
            Unit.Symbol = Symbol;
            Unit.DisplayFormat = DisplayFormat;
            Shell.Application.DataEditor.SaveEntity(Unit);
            isDirty = false;
            CacheManager.RefreshUtilitiesCache();
            Shell.Application.Context.ProjectInfo.IsDirty = true;
        }
    }

    /// <summary>
    /// One utility row: its default consumption and demand units for the project unit system and
    /// the units it uses; setting a default unit saves it immediately.
    /// </summary>
    public class UtilityGridItem
    {
        private ProjectViewModel parent;

        private Unit _consumptionUnit;
        private Unit _demandUnit;
        /// <summary>
        /// Holds the meter list last loaded by UnitsUpdatingIsNeeded.
        /// </summary>
        private IList<Meter> _meters;

        public UtilityGridItem(Utility _utility, ProjectViewModel _parent)
        {
            parent = _parent;
            ConsumptionUnits = new List<Unit>();
            DemandUnits = new List<Unit>();
            // The constructor fills all state through Refresh, the same path later cache refreshes
            // use.
            Refresh(_utility);
        }

        public Utility Utility { get; private set; }
        public string Name { get; set; }

        public Unit ConsumptionUnit
        {
            get { return _consumptionUnit; }
            set { SetUnit(TouType.Consumption, ref _consumptionUnit, value); }
        }
        public IList<Unit> ConsumptionUnits { get; private set; }

        public Unit DemandUnit
        {
            get { return _demandUnit; }
            set { SetUnit(TouType.Demand, ref _demandUnit, value); }
        }
        public IList<Unit> DemandUnits { get; private set; }

        /// <summary>
        /// Default units are written to the backing fields, so SetUnit does not run and nothing is
        /// saved. The unit lists keep only distinct units in the project unit system and are
        /// refilled in place, so the same list instances stay bound.
        /// </summary>
        public void Refresh(Utility _utility)
        {
            Utility = _utility;
            Name = _utility.Name;
            _consumptionUnit = _utility.UtilityTouTypes[TouType.Consumption].UtilityTouTypeDefaultUnits[CacheManager.ProjectSettings.UnitSystem].DefaultUnit;
            _demandUnit = _utility.UtilityTouTypes[TouType.Demand].UtilityTouTypeDefaultUnits[CacheManager.ProjectSettings.UnitSystem].DefaultUnit;

            var uscUnits = _utility.UtilityTouTypes[TouType.Consumption].UnitList.Where(x => x.UnitSystem == CacheManager.ProjectSettings.UnitSystem).Select(x => x.Unit).Distinct().ToList();
            ConsumptionUnits.Clear();
            foreach (Unit unit in uscUnits)
            {
                ConsumptionUnits.Add(unit);
            }

            var usdUnits = _utility.UtilityTouTypes[TouType.Demand].UnitList.Where(x => x.UnitSystem == CacheManager.ProjectSettings.UnitSystem).Select(x => x.Unit).Distinct().ToList();
            DemandUnits.Clear();
            foreach (Unit unit in usdUnits)
            {
                DemandUnits.Add(unit);
            }
        }

        /// <summary>
        /// Updates the default unit on both the time-of-use type and its default-unit record for
        /// the project unit system, and saves both. If a meter still displays the old unit, the
        /// user chooses whether to update meters; Yes runs ModifyMeterUnits behind a loading form.
        /// The cache is refreshed and the project marked dirty either way.
        /// </summary>
        private void SetUnit(TouType toutype, ref Unit unit, Unit value)
        {
            Unit oldUnit = unit;
            unit = value;
            var utilityTouType = Utility.UtilityTouTypes[toutype];
            var defaultUnit = utilityTouType.UtilityTouTypeDefaultUnits[CacheManager.ProjectSettings.UnitSystem];

            utilityTouType.DefaultUnit = value;
            defaultUnit.DefaultUnit = value;
            Shell.Application.DataEditor.SaveEntity(defaultUnit);
            Shell.Application.DataEditor.SaveEntity(utilityTouType);

            if (UnitsUpdatingIsNeeded(toutype, oldUnit))
            {
                // Smart text wrapping is switched off for this warning only and restored right
                // after.
                bool smartTextWrap = XtraMessageBox.SmartTextWrap;
                XtraMessageBox.SmartTextWrap = false;
                var result = XtraMessageBox.Show(Strings.ProjectView_DefaultUnitsUpdateMessage, Strings.Warning, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);
                XtraMessageBox.SmartTextWrap = smartTextWrap;
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    ViewUtils.DoInLoadingForm(() => { ModifyMeterUnits(toutype, oldUnit, value); });
                }
            }

            CacheManager.RefreshUtilitiesCache();
            Shell.Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// Returns true at the first meter of this utility that has a time-of-use type of the given
        /// kind displaying oldUnit; loads all meters and keeps them in _meters.
        /// </summary>
        private bool UnitsUpdatingIsNeeded(TouType toutype, Unit oldUnit)
        {
            bool res = false;
            _meters = Shell.Application.DataReader.GetAllMeters();
            foreach (var meter in _meters.Where(x => x.Utility.Id == Utility.Id))
            {
                var meterTouTypes = Shell.Application.DataReader.GetMeterTouTypesByMeterId(meter.Id);
                if (meterTouTypes.Any(x => x.TouType == toutype && x.DisplayUnit.Id == oldUnit.Id))
                {
                    res = true;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Switches matching meter time-of-use types from oldUnit to newUnit. Pre- and
        /// post-retrofit tunings of the same kind that are neither manual nor closed get their
        /// regression coefficients reset to 0. Every change becomes a save job, and all jobs are
        /// sent in one batch. A null meter list means all meters are reloaded.
        /// </summary>
        private void ModifyMeterUnits(TouType toutype, Unit oldUnit, Unit newUnit, IList<Meter> meters = null)
        {
            var jobs = new List<IJob>();
            if (meters == null) meters = Shell.Application.DataReader.GetAllMeters();
            foreach (var meter in meters.Where(x => x.Utility.Id == Utility.Id))
            {
                var meterTouTypes = Shell.Application.DataReader.GetMeterTouTypesByMeterId(meter.Id).Where(x => x.TouType == toutype && x.DisplayUnit.Id == oldUnit.Id).ToList();
                // Meters with no time-of-use type showing the old unit skip the tuning lookup.
                if (meterTouTypes.Count <= 0)
                    continue;

                var tunings = Shell.Application.DataReader.GetTunings(meter.Id, TuningType.PreRetrofit).ToList();
                tunings.AddRange(Shell.Application.DataReader.GetTunings(meter.Id, TuningType.PostRetrofit));

                foreach (MeterTouType mtoutype in meterTouTypes)
                {
                    mtoutype.DisplayUnit = newUnit;
                    jobs.Add(new SaveUpdateJob(mtoutype));

                    // For example, one matching time-of-use type with one open automatic tuning of
                    // three members yields four jobs: one for the type and three for the members.
                    foreach (var tuning in tunings.Where(x => !x.IsManual && !x.TuningClosed && x.TouType == mtoutype.TouType))
                    {
                        foreach (var member in tuning.TuningEquationMembers)
                        {
                            member.RegressionCoefficient = 0.0;
                            jobs.Add(new SaveUpdateJob(member));
                        }
                    }
                }
            }

            if (jobs.Count > 0)
            {
                Shell.Application.Context.ProjectInfo.IsDirty = true;
                Shell.Application.DataEditor.SendJobsToServer(jobs);
            }
        }
    }
}

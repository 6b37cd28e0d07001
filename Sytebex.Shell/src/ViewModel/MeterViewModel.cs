/*
 * Backs a meter editor screen: it owns the meter's record view model and four grid lists (meter
 * TOU types, bills, notes and events), each linked to that record as a child editor, and answers
 * their add, remove and restore events. New bills are prefilled from default start and end dates
 * that ResetDefaultDates infers from the spacing of existing bill end dates, so those defaults
 * must be current before a bill is built. Bill period months and start dates are recalculated
 * through BillRegisterHelpers, and every change is flagged dirty on the record and on the project.
 * The UI is told what changed through the Messages event bus. The state the handlers share is the
 * two default dates, a cached domain Meter and a guard flag that blocks re-entry into start-date
 * calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.BusinessLogic.Globals;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Coordinates one meter record with its child grids; the Process* and Calculate* methods are
    /// public entry points that other code calls after edits to units, totals or bill dates.
    /// </summary>
    public class MeterViewModel
    {
        /// <summary>
        /// Proposed end date for the next new bill; null when there are no bills to infer it from.
        /// </summary>
        private DateTime? _defaultEndDate;
        /// <summary>
        /// Proposed start date for the next new bill, normally the day after a previous end date;
        /// null together with _defaultEndDate.
        /// </summary>
        private DateTime? _defaultStartDate;
        /// <summary>
        /// Set only while CalculateStartDates(IBill) runs, so that a nested call returns at once
        /// instead of recursing.
        /// </summary>
        private bool isCalculatingStartDates;

        #region De/Construction

        public MeterViewModel()
        {
            // BillEditors is still null at this point, so this call only clears both default dates
            // to null.
            ResetDefaultDates();

            // The meter record view model must exist before any child editor link is attached to
            // it below.
            MeterRecordViewModel = new MeterRecordViewModel(new MeterRecord(), this);
           
            // Meter Tou Type
            MeterTOUTypeEditors = new GridBindingList<RecordViewModel>();
            // This refresher gets this view model as its context, which the notes and events
            // refreshers further down do not.
            var refresher = new MeterTouTypeRecordViewModel.Refresher
                                {
                                    ViewModel = this
                                };
            // Each link pairs a refresher with the grid list it fills, and registering it on the
            // meter record view model makes that list a child editor of the meter.
            var childEditorLink = new RecordViewModeLink(refresher, MeterTOUTypeEditors);
            MeterRecordViewModel.AddChildEditor(childEditorLink);

            // Bills
            BillEditors = new GridBindingList<RecordViewModel>();
            BillEditors.AddingNew += BillAddingNew; // we need this function to define new bill records based on the previous ones
            // Any change to the bill list, including the remove and restore handled below,
            // recomputes the default dates for the next new bill.
            BillEditors.ListChanged += ListChaged;

            // Removing and restoring only move a bill on or off the parent's deletion list, so a
            // delete can be undone before it is saved.
            BillEditors.RemovingItem += BillRemovingItem;
            BillEditors.RestoringItem += BillRestoringItem;

            var refresher1 = new BillRecordViewModel.Refresher
                                 {
                                     ViewModel = this
                                 };
            var childEditorLink1 = new RecordViewModeLink(refresher1, BillEditors);
            MeterRecordViewModel.AddChildEditor(childEditorLink1);

            // Meter Notes
            MeterNotes = new GridBindingList<RecordViewModel>();
            MeterNotes.AddingNew += NotesAddingNew; // we need this function to define what'll happen when a new note is added
            MeterNotes.RemovingItem += NotesRemovingItemHandler;
            MeterNotes.RestoringItem += NotesRestoringItemHandler;

            // Notes and events use refreshers with no view model set, and no ListChanged handler,
            // because their new items do not depend on the other bills.
            var refresher2 = new MeterNoteItemRecordViewModel.Refresher();
            var childEditorLink2 = new RecordViewModeLink(refresher2, MeterNotes);
            MeterRecordViewModel.AddChildEditor(childEditorLink2);

            // Meter Events
            MeterEvents = new GridBindingList<RecordViewModel>();
            MeterEvents.AddingNew += EventsAddingNew; // we need this function to define what'll happen when a new event is added
            MeterEvents.RemovingItem += EventsRemovingItemHandler;
            MeterEvents.RestoringItem += EventsRestoringItemHandler;

            var refresher3 = new MeterEventItemRecordViewModel.Refresher();
            var childEditorLink3 = new RecordViewModeLink(refresher3, MeterEvents);
            MeterRecordViewModel.AddChildEditor(childEditorLink3);

            // Meter Rates
            RateGroupsViewModel = new MeterRateGroupViewModel();


            // event handling registration
            Messages.Event.ProjectChanged.Register(this, ProjectChangedTask);
            
        }

        #endregion
        
      

        /// <summary>
        /// Rebuilds the TOU type editors whenever the project changes, with one hidden-state editor
        /// per TOU type except Cost; the message payload is ignored.
        /// </summary>
        private void ProjectChangedTask(string data)
        {
            MeterTOUTypeEditors.Clear();
            foreach (TouType touType in Enumerations.TouTypes.Where(x => x != TouType.Cost))
            {
                var meterTouTypeRecord = new MeterTouTypeRecord {TOUType = touType};
                // Each editor is parented to the meter record view model and titled with the
                // display text of its TOU type.
                var meterTouTypeRecordViewModel = new MeterTouTypeRecordViewModel(meterTouTypeRecord, this)
                                                      {
                                                          ParentRecordViewModel = MeterRecordViewModel,
                                                          Title = SmallUtils.FromTouTypeToString(touType)
                                                      };
                MeterTOUTypeEditors.Add(meterTouTypeRecordViewModel);
            }

            // Other listeners get the rebuilt list, since new bills keep a reference to this same
            // collection.
            Messages.Event.MeterTouTypesRefreshed.Send(MeterTOUTypeEditors);
        }

        #region Properties

        public MeterRecordViewModel MeterRecordViewModel { get; set; }

        public GridBindingList<RecordViewModel> BillEditors { get; set; }
        public GridBindingList<RecordViewModel> MeterTOUTypeEditors { get; set; }

        public GridBindingList<RecordViewModel> MeterNotes { get; set; }
        public GridBindingList<RecordViewModel> MeterEvents { get; set; }

        public MeterRateGroupViewModel RateGroupsViewModel { get; set; }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Cached domain copy of the current meter, shared by every new bill; it is rebuilt only
        /// when the meter record's Id no longer matches.
        /// </summary>
        Meter meter;

        /// <summary>
        /// Supplies the object a grid creates when the user adds a bill row: it prefills the dates
        /// from the inferred defaults, attaches the TOU editors and recalculates period months.
        /// </summary>
        private void BillAddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {

            // Defaults are recomputed here rather than trusted from the last ListChanged, so they
            // reflect the bills as they are right now.
            ResetDefaultDates();
            if (meter == null || meter.Id != MeterRecordViewModel.MeterRecord.Id)
            {
                meter = MeterRecordViewModel.MeterRecord.ProduceDomainFromMe() as Meter;
            }

            BillRecordViewModel model;
            // Both defaults are set or cleared together by ResetDefaultDates; the period month
            // starts at the proposed end date.
            if (_defaultStartDate != null && _defaultEndDate != null)
            {
                model = new BillRecordViewModel(
                    new BillRecord
                    {
                        Meter = meter,
                        PeriodMonthDateTime = _defaultEndDate.Value,
                        StartDate = _defaultStartDate.Value,
                        EndDate = _defaultEndDate.Value
                    })
                {
                    ParentRecordViewModel = MeterRecordViewModel
                };
            }
            else
            {
                // With no existing bills the new bill carries only its meter, and its dates are
                // left at their defaults.
                model = new BillRecordViewModel(
                  new BillRecord
                  {
                      Meter = meter
                  })
                {
                    ParentRecordViewModel = MeterRecordViewModel
                };
            }

            // Builds the new bill's item editors from the current TOU types before the list itself
            // is handed to the model.
            BillRecordViewModel.RefreshBillItemEditorsOnNew(model, MeterTOUTypeEditors);
            model.MeterTOUTypeEditors = MeterTOUTypeEditors;

            // Handing the model to the grid here is what adds it; the period months are computed
            // only after that.
            e.NewObject = model;

            var newBills = new List<IBill>{ model.BillRecord };
            // Only the new bill is passed as the trigger, while the helper still sees every bill
            // in BillEditors.
            CalculatePeriodMonths(newBills);

            // Both tuning bill counts follow the number of bills as long as they equal
            // BillEditors.Count as this handler sees it, and they stop at 12; for example, a count
            // of 5 with 5 bills becomes 6, and a count of 12 is left alone.
            if (MeterRecordViewModel.MeterRecord.TuningNumberOfBills == BillEditors.Count && MeterRecordViewModel.MeterRecord.TuningNumberOfBills < 12) 
            {
                MeterRecordViewModel.MeterRecord.TuningNumberOfBills = BillEditors.Count + 1;
                MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
            }
            if (MeterRecordViewModel.MeterRecord.Tuning2NumberOfBills == BillEditors.Count && MeterRecordViewModel.MeterRecord.Tuning2NumberOfBills < 12)
            {
                MeterRecordViewModel.MeterRecord.Tuning2NumberOfBills = BillEditors.Count + 1;
                MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
            }
        }

        /// <summary>
        /// The row is not removed here: it is looked up by index and queued on the parent editor's
        /// deletion list, so the delete takes effect on save.
        /// </summary>
        void BillRemovingItem(object sender, RemovingEventHandlerArgs e)
        {
            var bill = BillEditors[e.Index];
            bill.AddToParentEditorChildDeletionList();
        }

        /// <summary>
        /// Undoes a remove by taking the bill off the deletion list and putting it back at its old
        /// index; start dates are then recalculated, since the bill chain has changed again.
        /// </summary>
        void BillRestoringItem(object sender, RestoringEventHandlerArgs e)
        {
            var bill = e.Item as BillRecordViewModel;
            bill.RemoveFromParentEditorChildDeletionList();
            BillEditors.Insert(e.Index, bill);

            CalculateStartDates();
        }


        /// <summary>
        /// Keeps the default dates for the next new bill in line with the current bill list.
        /// </summary>
        private void ListChaged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            ResetDefaultDates();
        }

        /// <summary>
        /// New notes are stamped with today's date and the operating system user name.
        /// </summary>
        private void NotesAddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            var model = new MeterNoteItemRecordViewModel(
                new MeterNoteItemRecord
                {
                    Date = DateTime.Today,
                    UserName = Environment.UserName
                })
            {
                ParentRecordViewModel = MeterRecordViewModel
            };

            e.NewObject = model;
        }

        /// <summary>
        /// Same deferred deletion as for bills: the note is queued on the parent's deletion list.
        /// </summary>
        void NotesRemovingItemHandler(object sender, RemovingEventHandlerArgs e)
        {
            var note = MeterNotes[e.Index];
            note.AddToParentEditorChildDeletionList();
        }

        /// <summary>
        /// Reinserts the note at the index it was removed from.
        /// </summary>
        void NotesRestoringItemHandler(object sender, RestoringEventHandlerArgs e)
        {
            var note = e.Item as MeterNoteItemRecordViewModel;
            note.RemoveFromParentEditorChildDeletionList();
            MeterNotes.Insert(e.Index, note);
        }
        /// <summary>
        /// New events get the same date and user stamp as notes.
        /// </summary>
        private void EventsAddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            var model = new MeterEventItemRecordViewModel(
                new MeterEventItemRecord
                {
                    Date = DateTime.Today,
                    UserName = Environment.UserName
                })
            {
                ParentRecordViewModel = MeterRecordViewModel
            };

            e.NewObject = model;
        }

        /// <summary>
        /// The event is queued for deletion on the parent editor rather than deleted at once.
        /// </summary>
        void EventsRemovingItemHandler(object sender, RemovingEventHandlerArgs e)
        {
            var note = MeterEvents[e.Index];
            note.AddToParentEditorChildDeletionList();
        }

        /// <summary>
        /// Restores the event at its original index after taking it off the deletion list.
        /// </summary>
        void EventsRestoringItemHandler(object sender, RestoringEventHandlerArgs e)
        {
            var note = e.Item as MeterEventItemRecordViewModel;
            note.RemoveFromParentEditorChildDeletionList();
            MeterEvents.Insert(e.Index, note);
        }

        #endregion

        #region Processes

        /// <summary>
        /// Changing a TOU type's display unit converts every matching bill item in every bill.
        /// Nothing happens when the old and new units have the same id.
        /// </summary>
        public void ProcessDisplayUnitConversion(TouType targetTouType, Unit oldUnit, Unit newUnit)
        {
            if (SmallUtils.AreUnitIdsSame(oldUnit, newUnit))
            {
                return;
            }

            // bills
            foreach (BillRecordViewModel billViewModel in BillEditors)
            {
                // get bill item of that tou type
                var billItemViewModel = billViewModel.GetChildEditorCollectionAtLinkIndex(0);
                // The child collection at link index 0 is treated as the bill's item editors; only
                // items of the target TOU type are converted.
                foreach (BillItemRecordViewModel billItemRecordViewModel in billItemViewModel)
                {
                    BillItemRecord billItemRecord = billItemRecordViewModel.BillItemRecord;

                    if (billItemRecord.TOUType.Equals(targetTouType))
                    {
                        // update display unit
                        billItemRecord.DisplayUnit = newUnit;

                        // convert all units
                        billItemRecord.ConvertValuesToChangedUnit(oldUnit, newUnit);
                        // Aggregated fields depend on the meter TOU type settings, so they are
                        // recalculated after the values are converted.
                        var meterTouTypeViewModel = billViewModel.GetMeterTouTypeEditorByTouType(billItemRecord.TOUType);
                        billItemRecordViewModel.BillItemRecord.RecalculateAggregatedFields(meterTouTypeViewModel);
                    }
                }
                // Every bill is flagged for recalculation and rerated, including bills with no
                // item of the target type.
                billViewModel.BillRecord.RecalculationRequired = true;
                billViewModel.CalculateRates();
            }

            // The bills grid is refreshed, and the unit change is then broadcast with the TOU type
            // it applies to.
            Messages.Event.DataGridRefreshDataSource.Send(
                new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.BillsGrid });

            Messages.Event.UnitOfMeterTouTypeChanged.Send(
                new UnitOfMeterTouTypeChangedMessage {NewUnit = newUnit, TouType = targetTouType});
        }

        /// <summary>
        /// Recalculates the total cost of all bills only when the meter's total type is Calculated.
        /// Manual totals are left alone, and any other value throws.
        /// </summary>
        public void ProcessPossibleTotalCostRecalculationForAll()
        {
            BillTotalType totalType = MeterRecordViewModel.MeterRecord.TotalTypeValue.Value;
            switch (totalType)
            {
                case BillTotalType.Manual:   // nothing to do
                    break;
                case BillTotalType.Calculated:
                    RecalculateTotalCostOfAllBillls();
                    break;               
                default:
                    throw new DevelopmentException("Wrong state: BillTotalType");
            }
        }

        /// <summary>
        /// A Calculated total needs at least one visible meter TOU type with detailed cost, so
        /// without one the meter falls back to a Manual total and is marked dirty.
        /// </summary>
        public void ProcessPossibleTotalTypeChange()
        {
            if (MeterRecordViewModel.MeterRecord.TotalTypeValue.Value == 
                BillTotalType.Calculated)
            {
                // check if there are any visible Meter Tou Types with Detailed Cost
                bool mustBeSimple = true;
                foreach (MeterTouTypeRecordViewModel meterTouTypeRecordViewModel in MeterTOUTypeEditors)
                {
                    if (meterTouTypeRecordViewModel.IsVisible &&
                        meterTouTypeRecordViewModel.MeterTOUTypeRecord.HasDetailedCost)
                    {
                        mustBeSimple = false;
                        break;
                    }
                }

                if (mustBeSimple)
                {
                    // The lookup entry is created with an empty display string, and the change is
                    // then pushed to the view model and flagged dirty on both the meter and the
                    // project.
                    MeterRecordViewModel.MeterRecord.TotalTypeValue =
                        new LookUpEntry<BillTotalType>(BillTotalType.Manual, "");
                    MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnViewModel("TotalTypeValue");
                    MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
                    Application.Context.ProjectInfo.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// When a new Tou Type is used, this method should make corresponding 
        /// Meter Tou Type visible when going back to the Meter form
        /// </summary>
        /// <param name="touType"></param>
        public void InsureMeterTouTypeIsOn(TouType touType, List<TouPeriod> touPeriods = null)
        {
            // The editor is found by the TOU type of its record; a TOU type with no editor, such
            // as Cost, makes the method do nothing.
            var meterTouTypeRecordViewModel = MeterTOUTypeEditors.Where(x =>
                (x.Record as MeterTouTypeRecord).TOUType == touType).FirstOrDefault() as 
                MeterTouTypeRecordViewModel;

            if (meterTouTypeRecordViewModel == null) return;
            
            // The editor is made visible first, and the peak and detailed-cost flags are then set
            // so that data of this type can be shown.
            meterTouTypeRecordViewModel.IsVisible = true;
            var meterTouTypeRecord = meterTouTypeRecordViewModel.MeterTOUTypeRecord;

            // When periods are given, one period flag is switched on only if the record has none
            // of the five flags set; existing choices are kept.
            if (touPeriods != null && touPeriods.Count > 0)
            {
                if (meterTouTypeRecord.HasOnPeak != true && 
                    meterTouTypeRecord.HasOffPeak != true &&
                    meterTouTypeRecord.HasPartPeak != true &&
                    meterTouTypeRecord.HasSuperOffPeak != true &&
                    meterTouTypeRecord.HasSuperOnPeak != true)
                {
                    // Min takes the lowest enum value in the list, and any value not named in the
                    // cases, OnPeak included, switches on HasOnPeak.
                    TouPeriod touPeriod = touPeriods.Min();
                    string propertyName;
                    switch (touPeriod)
                    {
                        case TouPeriod.OffPeak:
                            meterTouTypeRecord.HasOffPeak = true;
                            propertyName = "HasOffPeak";
                            break;
                        case TouPeriod.PartPeak:
                            meterTouTypeRecord.HasPartPeak = true;
                            propertyName = "HasPartPeak";
                            break;
                        case TouPeriod.SuperOffPeak:
                            meterTouTypeRecord.HasSuperOffPeak = true;
                            propertyName = "HasSuperOffPeak";
                            break;
                        case TouPeriod.SuperOnPeak:
                            meterTouTypeRecord.HasSuperOnPeak = true;
                            propertyName = "HasSuperOnPeak";
                            break;
                        default:
                            meterTouTypeRecord.HasOnPeak = true;
                            propertyName = "HasOnPeak";
                            break;
                    }
                    // Each change is announced to the TOU type view model, then to the record's UI
                    // and its view model, and the record is then marked dirty, in the same order
                    // as in the branches below.
                    meterTouTypeRecordViewModel.CallRaisePropertyChanged(propertyName);
                    meterTouTypeRecord.RaisePropertyChangedOnUi(propertyName);
                    meterTouTypeRecord.RaisePropertyChangedOnViewModel(propertyName);
                    meterTouTypeRecord.OverrideDefaultIsDirty(true);
                }
            }
            else if (meterTouTypeRecord.HasOnPeak != true)
            {
            
                // With no periods given, on-peak is the flag that gets switched on.
                meterTouTypeRecord.HasOnPeak = true;
                var propertyName = "HasOnPeak";
                meterTouTypeRecordViewModel.CallRaisePropertyChanged(propertyName);
                meterTouTypeRecord.RaisePropertyChangedOnUi(propertyName);
                meterTouTypeRecord.RaisePropertyChangedOnViewModel(propertyName);
                meterTouTypeRecord.OverrideDefaultIsDirty(true);
            }

            // Detailed cost is always switched on for the chosen TOU type, which also keeps a
            // Calculated total type valid in ProcessPossibleTotalTypeChange.
            if (meterTouTypeRecord.HasDetailedCost != true)
            {
                meterTouTypeRecord.HasDetailedCost = true;
                var propertyName = "HasDetailedCost";
                meterTouTypeRecordViewModel.CallRaisePropertyChanged(propertyName);
                meterTouTypeRecord.RaisePropertyChangedOnUi(propertyName);
                meterTouTypeRecord.RaisePropertyChangedOnViewModel(propertyName);
                meterTouTypeRecord.OverrideDefaultIsDirty(true);
            }
        }

        /// <summary>
        /// Recalculates the aggregated fields of every bill item against the meter TOU type editor
        /// for its type, across all bills.
        /// </summary>
        public void ProcessCalculateAggregatedFields()
        {
            foreach (BillRecordViewModel billViewModel in BillEditors)
            {
                foreach (var billItemRecordViewModel in billViewModel.BillItemEditors)
                {
                    var billItemRecord = (billItemRecordViewModel as BillItemRecordViewModel).BillItemRecord;
                    var meterTouTypeViewModel = billViewModel.GetMeterTouTypeEditorByTouType(billItemRecord.TOUType);
                    billItemRecord.RecalculateAggregatedFields(meterTouTypeViewModel);
                }
            }
        }

        /// <summary>
        /// Each bill decides for itself whether its total cost needs to be recalculated.
        /// </summary>
        private void RecalculateTotalCostOfAllBillls()
        {
            foreach (BillRecordViewModel billViewModel in BillEditors)
            {
                billViewModel.RecalculateTotalCostIfNeeded();
            }
        }

        /// <summary>
        /// Update month face numbers in the same order as the dates.
        /// </summary>
        /// <param name="billsTriggeredEvent"></param>
        public void CalculatePeriodMonths(IEnumerable<IBill> billsTriggeredEvent = null)
        {
            // A deferred projection over the current bill rows; both this and the trigger list are
            // passed to the helper.
            var bills = BillEditors.Select(x => (x as BillRecordViewModel).BillRecord as IBill);
            // With no trigger list, every bill counts as having triggered the recalculation.
            if (billsTriggeredEvent == null)
            {
                billsTriggeredEvent = bills;
            }

            int billCutoffDay;
            // The helper returns the bills whose period month changed and outputs the cutoff day
            // it settled on.
            IList<IBill> changedBills = BillRegisterHelpers.CalculatePeriodMonth(
                bills,
                billsTriggeredEvent,
                MeterRecordViewModel.MeterRecord.BillCutoffManual,
                MeterRecordViewModel.MeterRecord.BillCutoffDayStart,
                MeterRecordViewModel.MeterRecord.BillCutoffDay,
                out billCutoffDay
                );

            // Unless the cutoff is manual, the meter is forced to count from the cutoff start and
            // takes the helper's cutoff day; each change is notified and flagged dirty.
            if (!MeterRecordViewModel.MeterRecord.BillCutoffManual)
            {
                if (!MeterRecordViewModel.MeterRecord.BillCutoffDayStart)
                {
                    MeterRecordViewModel.MeterRecord.BillCutoffDayStart = true;
                    MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnViewModel("BillCutoffDayStart");
                    MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
                    Application.Context.ProjectInfo.IsDirty = true;
                }


                if (MeterRecordViewModel.MeterRecord.BillCutoffDay != billCutoffDay)
                {
                    MeterRecordViewModel.MeterRecord.BillCutoffDay = billCutoffDay;
                    MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnViewModel("BillCutoffDay");
                    MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);
                    Application.Context.ProjectInfo.IsDirty = true;
                }
            }

            // assign period month
            foreach (var billViewModel in changedBills)
            {
                // The changed bills are BillRecord instances, and each period month DateTime is
                // set to the end date of the period month with the id the helper assigned.
                var brow = (billViewModel as BillRecord);
                brow.PeriodMonthDateTime = ModelHelpers.NewPeriodMonth(billViewModel.PeriodMonth.Id).EndDate;
                brow.RaisePropertyChangedOnViewModel("PeriodMonthDateTime");
                brow.OverrideDefaultIsDirty(true);
            }
            // The project is flagged dirty once if any bill changed.
            if (changedBills.Count > 0)
            {
                Application.Context.ProjectInfo.IsDirty = true;
            }
            // Last change, but here, to effect this change, the data rows needs to be refreshed in their parent's DataGrid.
            Messages.Event.DataGridRefreshDataSource.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.BillsGrid });
        }

        /// <summary>
        /// Recalculates start dates over every bill, with none excluded.
        /// </summary>
        public void CalculateStartDates()
        {
            CalculateStartDates(null);
        }
        /// <summary>
        /// True only when the first bill row belongs to the meter being edited; false for an empty
        /// list, null links or any exception during the check.
        /// </summary>
        private bool MeterIsMatched()
        {
            try
            {
                var billViewModel = BillEditors.FirstOrDefault() as BillRecordViewModel;
                if (billViewModel == null || billViewModel.BillRecord == null || billViewModel.BillRecord.Meter == null)
                {
                    return false;
                }
                return MeterRecordViewModel.Record.Id == billViewModel.BillRecord.Meter.Id;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fills in the start dates of each bill in order to be ready for display.
        /// </summary>
        public void CalculateStartDates(IBill iBillToExclude)
        {
            // Skipped while the bill list still holds another meter's bills, so dates are never
            // derived from the wrong meter.
            if (!MeterIsMatched())
            {
                return;
            }
            // Re-entry guard; the flag is cleared in the finally block even if the calculation
            // throws.
            if (isCalculatingStartDates)
            {return;}
            isCalculatingStartDates = true;

            try
            {
                // The optional excluded bill is removed with Except, which uses the bills' default
                // equality.
                var bills = BillEditors.Select(x => (x as BillRecordViewModel).BillRecord as IBill);
                if (iBillToExclude != null)
                {
                    var billToExclude = new List<IBill>();
                    billToExclude.Add(iBillToExclude);
                    bills = bills.Except(billToExclude);
                }
                // When the stored first bill date does not fit the bills, a new one is calculated
                // from the bills, saved with the meter entity and notified to the view model.
                if (!BillRegisterHelpers.ValidateFirstBillStartDate(MeterRecordViewModel.MeterRecord.FirstBillDate, bills))
                {
                    DateTime? firstBillStartDate =
                        BillRegisterHelpers.CalculateFirstBillStartDate(bills);
                    MeterRecordViewModel.MeterRecord.FirstBillDate = firstBillStartDate;
                    // A null result from SaveEntity marks the project dirty instead.
                    if (Application.DataEditor.SaveEntity(MeterRecordViewModel.MeterRecord.ProduceDomainFromMe()) == null)
                    {
                          Application.Context.ProjectInfo.IsDirty = true;
                    }
                    MeterRecordViewModel.MeterRecord.RaisePropertyChangedOnViewModel("FirstBillDate");
                }

                // The helper fills each bill's start date from the first bill date and returns
                // only the bills it changed.
                IList<IBill> changedBills = BillRegisterHelpers.ApplyFirstBillStartDate(MeterRecordViewModel.MeterRecord.FirstBillDate, bills);

                // Changed bills are announced on StartDate and marked dirty.
                foreach (var billViewModel in changedBills)
                {
                    var brow = (billViewModel as BillRecord); 
                    brow.RaisePropertyChangedOnViewModel("StartDate");
                    brow.OverrideDefaultIsDirty(true);
                }
                if (changedBills.Count > 0)
                {
                    Application.Context.ProjectInfo.IsDirty = true;
                }
            }
            finally
            {
                isCalculatingStartDates = false;
            }
        }

        /// <summary>
        /// Snaps a proposed date to the same distance before month end as the latest bill, but only
        /// when that distance is under half the month (integer division). In a 30-day month, 0 days
        /// before month end gives day 30, while 20 days keeps date.Day.
        /// </summary>
        private DateTime AdjustDefaultDate(int daysBeforeEndOfMonth, DateTime date)
        {
            int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
            // Is it closer to the end of the month to start at the 1?
            int adjustedDay = (daysBeforeEndOfMonth < daysInMonth/2)
                                  ? daysInMonth - daysBeforeEndOfMonth
                                  : date.Day;
            return new DateTime(date.Year, date.Month, adjustedDay);
        }
        /// <summary>
        /// Infers the next bill period from the existing end dates: the gap between the two latest
        /// end dates chooses a monthly, quarterly, yearly or matching-gap step from the last row's
        /// end date, and the default start is the day after the previous end.
        /// </summary>
        public void ResetDefaultDates()
        {
            if (BillEditors != null && BillEditors.Count > 0)
            {
                
                // The base is the last row in grid order, which need not be the latest end date; a
                // row without a BillRecord leaves the previous defaults unchanged.
                var billRecord = (BillEditors[BillEditors.Count - 1].Record as 
                    BillRecord);

                if (billRecord == null)
                {
                    return;
                }
                
                DateTime initialDate = billRecord.EndDate;

                // order descending, to make it easier later, do not move this, beware.
                var times = BillEditors.Select(x => (x.Record as BillRecord).EndDate
                    ).OrderByDescending(x => x.Date).ToList();

                // is the time period potentially monthly?
                if (times == null || times.Count == 0)
                {
                    return;
                }
                // Days from the latest end date to the end of its month, used by AdjustDefaultDate
                // to keep month-end billing on month end.
                int daysBeforeEndOfMonth = DateTime.DaysInMonth(times[0].Year, times[0].Month) - times[0].Day;
                if (times.Count > 1)
                {
                    // Gap in days between the two most recent end dates, which relies on times
                    // being sorted in descending order.
                    var timeDifferenceInDays = times[0].Subtract(times[1]).TotalDays;
                    // A gap of 28 to 31 days is taken as monthly; for example, bills ending on the
                    // last day of two 30-day-apart months give a gap of 30 and
                    // daysBeforeEndOfMonth 0, so the proposal is the last day of the following
                    // month.
                    if (timeDifferenceInDays >= 28 && timeDifferenceInDays <=31)
                    {
                        // it could be monthly, propose monthly increase
                        DateTime newDate = AdjustDefaultDate(daysBeforeEndOfMonth, billRecord.EndDate.AddMonths(1));
                        // If the proposal already exists, the step is taken from the latest end
                        // date instead, and the start date then follows that latest date.
                        if (times.Contains(newDate))
                        {
                            initialDate = times[0];
                            newDate = AdjustDefaultDate(daysBeforeEndOfMonth, times[0].AddMonths(1));
                        }
                        _defaultEndDate = newDate;
                    }
                    else if (timeDifferenceInDays > 89 && timeDifferenceInDays <= 91)
                    {
                        // it could be quaterly, propose quaterly increase
                        DateTime newDate = AdjustDefaultDate(daysBeforeEndOfMonth, billRecord.EndDate.AddMonths(3));
                        if (times.Contains(newDate))
                        {
                            initialDate = times[0];
                            newDate = AdjustDefaultDate(daysBeforeEndOfMonth, times[0].AddMonths(3));
                        }
                        // Quarterly covers gaps over 89 and up to 91 days, and steps three months
                        // with the same month-end snap.
                        _defaultEndDate = newDate;
                    }
                    else if (timeDifferenceInDays > 360 && timeDifferenceInDays <= 369)
                    {
                        // it could be yearly, propose yearly increase
                        DateTime newDate = billRecord.EndDate.AddYears(1);
                        if (times.Contains(newDate))
                        {
                            initialDate = times[0];
                            newDate = times[0].AddYears(1);
                        }
                        // Yearly covers gaps over 360 and up to 369 days, and steps a whole year
                        // with no month-end snap.
                        _defaultEndDate = newDate;
                    }
                    else
                    {
                        DateTime newDate = billRecord.EndDate.AddDays(timeDifferenceInDays);
                        if (times.Contains(newDate))
                        {
                            initialDate = times[0];
                            newDate = times[0].AddDays(timeDifferenceInDays);
                        }
                        // Any other gap is repeated as-is, again falling back to the latest end
                        // date when the proposal clashes with an existing one.
                        _defaultEndDate = newDate;
                    }
                }
                else
                {
                    // With a single bill, the next end date is one month later, snapped toward
                    // month end.
                    _defaultEndDate = AdjustDefaultDate(daysBeforeEndOfMonth, billRecord.EndDate.AddMonths(1));
                }

                // The start follows initialDate, which is the last row's end date unless a clash
                // above switched it to the latest end date.
                _defaultStartDate = initialDate.AddDays(1);
                return;
            }

            // An empty or not yet created bill list leaves no defaults, so new bills are created
            // without dates.
            _defaultStartDate = null;
            _defaultEndDate = null;
        }

        #endregion
    }
}

/*
 * Keeps the rate groups linked to one meter, works out from their rates which charge categories
 * and time-of-use periods the view needs, and sends link changes back as jobs. ReadData loads the
 * stored groups and UpdateData rebuilds the grid rows and flags from them. AddRateGroup and
 * DeleteRateGroup change the in-memory list, mark it dirty and rerun UpdateData. Save compares the
 * in-memory ids with the stored ones and sends jobs only after an edit. The navigation and
 * editor-change hooks call Save, so pending edits go out before the view is left.
 */
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel
{
    public class MeterRateGroupViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only by AddRateGroup and DeleteRateGroup and cleared only by Save, which does
        /// nothing while it is false.
        /// </summary>
        private bool _isDirty;
        public long MeterId { get; private set; }
        /// <summary>
        /// The in-memory list the editor changes. Save compares its ids with the stored ones to
        /// decide which links to create or delete.
        /// </summary>
        public List<RateGroup> RateGroups { get; set; }

        /// <summary>
        /// Holds one row per entry in RateGroups, in the same order, and is rebuilt in full by
        /// UpdateData.
        /// </summary>
        private readonly ExtendedBindingList<RateGroupGridItem> _meterRateGridItems = new ExtendedBindingList<RateGroupGridItem>();

        public ExtendedBindingList<RateGroupGridItem> MeterRateGridItems
        {
            get { return _meterRateGridItems; }
        }

        public bool HasConsumption { get; private set; }
        /// <summary>
        /// Holds the distinct periods found in the consumption items of complicated rates, in order
        /// of first appearance; UpdateData clears and refills this same list instance.
        /// </summary>
        public List<TouPeriod> ConsumptionTouPeriods { get; private set; }

        public bool HasDemand { get; private set; }
        public List<TouPeriod> DemandTouPeriods { get; private set; }

        public bool HasMaxDemand { get; private set; }
        public bool HasDemandCredit { get; private set; }
        public bool DemandContractUsed { get; private set; }

        public bool HasPowerFactor { get; private set; }

        public bool HasMisc { get; private set; }

        public bool HasTax { get; private set; }
        public bool IsComparedToMonthlyMinimum { get; private set; }

        public MeterRateGroupViewModel()
        {
            _isDirty = false;
            RateGroups = new List<RateGroup>();

            ConsumptionTouPeriods = new List<TouPeriod>();
            DemandTouPeriods = new List<TouPeriod>();
        }

        /// <summary>
        /// The message is not used: leaving the view only flushes pending link changes through
        /// Save.
        /// </summary>
        public void BeforeNavigationChangeTask(Model.Message.NavigationChangeMessage obj)
        {
            Save();
        }

        /// <summary>
        /// Works like the navigation hook: any editor switch saves first.
        /// </summary>
        public void BeforeEditorChangeTask(Model.Message.EditorChangeMessage obj)
        {
            Save();
        }

        /// <summary>
        /// Reads the group from the data store by id and appends it without checking whether it is
        /// already listed, then recalculates the grid and flags.
        /// </summary>
        public void AddRateGroup(long rateGroupId)
        {
            var newRateGroup = Application.DataReader.GetRateGroupById(rateGroupId);

            RateGroups.Add(newRateGroup);
            _isDirty = true;
            UpdateData();
        }

        public void DeleteRateGroup(long rateGroupId)
        {
            // Only the first group with a matching id is removed, and the others keep their order.
            var rateGroup = RateGroups.Where(x => x.Id == rateGroupId).FirstOrDefault();

            RateGroups.Remove(rateGroup);
            _isDirty = true;
            UpdateData();
        }

        /// <summary>
        /// Recomputes everything from RateGroups, so it can run after any change to that list. Each
        /// flag starts false and becomes true if any rate of any group qualifies; with no groups,
        /// every flag ends false and both period lists end empty.
        /// </summary>
        public void UpdateData()
        {
            var anyConsumption = false;
            var anyDemand = false;
            var anyMaxDemand = false;
            var anyDemandCredit = false;
            var anyDemandContractUsed = false;
            var anyMisc = false;
            var anyPowerFactor = false;
            var anyTax = false;
            var anyIsComparedToMonthlyMinimum = false;

            ConsumptionTouPeriods.Clear();
            DemandTouPeriods.Clear();

            _meterRateGridItems.Clear();

            var gridItems = new List<RateGroupGridItem>();

            foreach (var rateGroup in RateGroups)
            {
                gridItems.Add(new RateGroupGridItem(rateGroup.Id, rateGroup.Name));

                foreach (var rate in rateGroup.Rates)
                {
                    // Tax and comparison to the minimum are checked for every rate, whether
                    // complicated or simple.
                    if (rate.IsTaxed && rate.SalesTax > 0.0)
                    {
                        anyTax = true;
                    }
                    if (rate.IsComparedToMin)
                    {
                        anyIsComparedToMonthlyMinimum = true;
                    }

                    // Complicated rates are judged by their detailed item lists. Simple rates, in
                    // the else branch, are judged only by whether their three flat charges are
                    // positive.
                    if (rate.IsComplicated)
                    {
                        if (rate.RateConsumptionItems.Count > 0)
                        {
                            anyConsumption = true;
                            foreach (var rateConsumptionItem in rate.RateConsumptionItems)
                            {
                                foreach (var rateConsumptionTouPeriod in rateConsumptionItem.RateConsumptionTOUPeriods)
                                {
                                    // Stored consumption period numbers are shifted up by one
                                    // before the cast, so a stored 0 becomes enum value 1 and a
                                    // stored 2 becomes 3.
                                    var touPeriod = (TouPeriod)(rateConsumptionTouPeriod.TOUPeriod + 1);
                                    if (!ConsumptionTouPeriods.Contains(touPeriod))
                                    {
                                        ConsumptionTouPeriods.Add(touPeriod);
                                    }
                                }
                            }
                        }

                        if (rate.RateDemandItems.Count > 0)
                        {
                            anyDemand = true;
                            foreach (var rateDemandItem in rate.RateDemandItems)
                            {
                                if (rateDemandItem.ContractUsed)
                                {
                                    anyDemandContractUsed = true;
                                }
                                if (rateDemandItem.HasCredit)
                                {
                                    anyDemandCredit = true;
                                }
                                if (rateDemandItem.HasTOUandMaxDemand)
                                {
                                    anyMaxDemand = true;
                                }

                                foreach (var rateDemandTouPeriod in rateDemandItem.RateDemandTOUPeriods)
                                {
                                    // Demand periods are mapped differently from consumption ones:
                                    // a stored 0 becomes enum value 6 and any other number keeps
                                    // its value. A stored 0 and a stored 6 therefore give one
                                    // entry after the Contains check.
                                    var touPeriod = (TouPeriod)(rateDemandTouPeriod.TOUPeriod == 0 ? 6 : rateDemandTouPeriod.TOUPeriod);
                                    if (!DemandTouPeriods.Contains(touPeriod))
                                    {
                                        DemandTouPeriods.Add(touPeriod);
                                    }
                                }
                            }
                        }
                        if (rate.RatePowerFactorItem != null)
                        {
                            anyPowerFactor = true;
                        }
                        // Misc is set when any max/min monthly item has a positive daily or
                        // monthly charge; items with both charges at zero or below are ignored.
                        if (rate.RateMaxMinMonthlyItems.Count > 0)
                        {
                            foreach (var rateMaxMinMonthlyItem in rate.RateMaxMinMonthlyItems)
                            {
                                if (rateMaxMinMonthlyItem.DailyCharge > 0.0 || rateMaxMinMonthlyItem.MonthlyCharge > 0.0)
                                {
                                    anyMisc = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (rate.UsageRate > 0.0)
                        {
                            anyConsumption = true;
                        }
                        if (rate.DemandRate > 0.0)
                        {
                            anyDemand = true;
                        }
                        if (rate.MonthlyCharge > 0.0)
                        {
                            anyMisc = true;
                        }
                    }
                }
            }

            // Swaps all rows into the bound list at once after the loop, instead of adding them
            // one at a time.
            _meterRateGridItems.Reset(gridItems);
            // Each flag is assigned, but a change notice is raised only when its value flipped, so
            // only the bindings of changed flags refresh.
            var oldHasConsumption = HasConsumption;
            HasConsumption = anyConsumption;
            if (oldHasConsumption != HasConsumption) { RaisePropertyChanged("HasConsumption"); }

            var oldHasDemand = HasDemand;
            HasDemand = anyDemand;
            if (oldHasDemand != HasDemand) { RaisePropertyChanged("HasDemand"); }

            var oldHasMaxDemand = HasMaxDemand;
            HasMaxDemand = anyMaxDemand;
            if (oldHasMaxDemand != HasMaxDemand) { RaisePropertyChanged("HasMaxDemand"); }

            var oldHasPowerFactor = HasPowerFactor;
            HasPowerFactor = anyPowerFactor;
            if (oldHasPowerFactor != HasPowerFactor) { RaisePropertyChanged("HasPowerFactor"); }

            var oldHasMisc = HasMisc;
            HasMisc = anyMisc;
            if (oldHasMisc != HasMisc) { RaisePropertyChanged("HasMisc"); }

            var oldHasTax = HasTax;
            HasTax = anyTax;
            if (oldHasTax != HasTax) { RaisePropertyChanged("HasTax"); }

            var oldHasDemandCredit = HasDemandCredit;
            HasDemandCredit = anyDemandCredit;
            if (oldHasDemandCredit != HasDemandCredit) { RaisePropertyChanged("HasDemandCredit"); }

            var oldDemandContractUsed = DemandContractUsed;
            DemandContractUsed = anyDemandContractUsed;
            if (oldDemandContractUsed != DemandContractUsed) { RaisePropertyChanged("DemandContractUsed"); }

            var oldIsComparedToMonthlyMinimum = IsComparedToMonthlyMinimum;
            IsComparedToMonthlyMinimum = anyIsComparedToMonthlyMinimum;
            if (oldIsComparedToMonthlyMinimum != IsComparedToMonthlyMinimum) { RaisePropertyChanged("IsComparedToMonthlyMinimum"); }
        }

        /// <summary>
        /// Replaces RateGroups with a fresh list for the meter and rebuilds the derived state; the
        /// dirty flag is left as it was.
        /// </summary>
        public void ReadData(long meterId)
        {
            MeterId = meterId;
            RateGroups = Application.DataReader.GetRateGroupsByMeterId(MeterId).ToList();
            UpdateData();
        }

        /// <summary>
        /// Saves only differences in the links, not the groups themselves. For example, stored ids
        /// {1, 2} and editor ids {2, 3} give a delete job for the link to group 1 and a save job
        /// for a new link to group 3; group 2 gets no job. If an unstored id appears twice in
        /// RateGroups, two save jobs are queued for it.
        /// </summary>
        public void Save()
        {
            if (!_isDirty)
                return;

            var existedRateGroups = Application.DataReader.GetRateGroupsByMeterId(MeterId);
            var existedIds = existedRateGroups.Select(x => x.Id).ToList();
            var editorIds = RateGroups.Select(x => x.Id).ToList();

            var jobs = new List<IJob>();

            // deleted
            var deletedIds = existedIds.Where(x => !editorIds.Contains(x)).ToList();

            foreach (var rateGroupId in deletedIds)
            {
                // The delete job needs the stored link item for this meter and group, not the rate
                // group itself.
                var rateGroup = Application.DataReader.GetMeterRateGroupItem(MeterId, rateGroupId);
                jobs.Add(new DeleteJob(rateGroup, PriorityType.Normal));
            }

            // added
            var addedIds = editorIds.Where(x => !existedIds.Contains(x)).ToList();

            foreach (var rateGroupId in addedIds)
            {
                // Builds a new link with Id 0 that points at stub Meter and RateGroup objects
                // carrying only their ids.
                var rateGroup = new MeterRateGroupItem
                {
                    Id = 0,
                    Meter = new Meter { Id = MeterId },
                    RateGroup = new RateGroup { Id = rateGroupId }
                };

                jobs.Add(new SaveJob(rateGroup, PriorityType.Normal));
            }

            // Nothing is sent when the two id sets match, but the dirty flag is still cleared
            // below.
            if (jobs.Count > 0)
            {
                Application.DataEditor.SendJobsToServer(jobs);
            }

            _isDirty = false;
        }
    }

    /// <summary>
    /// Grid row for one rate group, holding only its id and name.
    /// </summary>
    public class RateGroupGridItem
    {
        public RateGroupGridItem(long id, string name)
        {
            Id = id;
            Name = name;
        }

        public long Id { get; set; }
        public string Name { get; set; }
    }
}

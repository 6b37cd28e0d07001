/*
 * Backs the rate group editor. ReadData either loads a group or creates and saves a new one, fills
 * the utility and provider lists, and rebuilds the rate and variable charge grid rows. Edits are
 * recorded through SetDataDirty. Save pushes the group only while that flag is set, then re-reads
 * through Refresh and asks each rate to refresh. CloneRate copies a rate and queues save jobs for
 * its whole item tree. It announces the new nodes to the project tree, then saves and reloads.
 * RemoveRate and RemoveVariableCharge send delete messages for grid rows and reload.
 */
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.UI.Infrastructure.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.ViewModel
{
    public class RateGroupViewModel : BaseViewModel
    {
        private ExtendedBindingList<RateGridItem> _rateGridItems = new ExtendedBindingList<RateGridItem>();
        private ExtendedBindingList<VarChargeGridItem> _varCharges = new ExtendedBindingList<VarChargeGridItem>();
        /// <summary>
        /// Set by SetDataDirty and cleared at the end of ReadData; Save does nothing while it is
        /// false.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Zero means no group is loaded yet. RefreshUtilityProviders and Refresh both return early
        /// on zero.
        /// </summary>
        private long _rateGroupId;
        private BindingList<Utility> _allUtilities;
        private BindingList<UtilityProvider> _utilityProviders;
        private string _name;
        private Utility _utility;
        private UtilityProvider _utilityProvider;
        private UtilityProvider _dummyUtilityProvider;
        /// <summary>
        /// Raised when the provider list is rebuilt after a utility change, so Save then refreshes
        /// the cached utilities.
        /// </summary>
        private bool _needToRefreshProjectUtilities;

        public RateGroupViewModel()
        {
            _allUtilities = new BindingList<Utility>();
            _utilityProviders = new BindingList<UtilityProvider>();
        }

        #region Bound Properties
        public ExtendedBindingList<RateGridItem> Rates
        {
            get { return _rateGridItems; }
        }

        public ExtendedBindingList<VarChargeGridItem> VariableCharges
        {
            get { return _varCharges; }
        }

        public BindingList<Utility> AllUtilities
        {
            get { return _allUtilities; }
        }

        public BindingList<UtilityProvider> UtilityProviders
        {
            get { return _utilityProviders; }
        }
        #endregion Bound Properties

        public long ProjectId { get; private set; }

        public RateGroup RateGroup { get; private set; }

        public string Name
        {
            get { return _name; }
            set
            {
                Set(() => Name, ref _name, value);
            }
        }

        public Utility Utility
        {
            get { return _utility; }
            set
            {
                if (_utility != value)
                {
                    // Stores the fully loaded copy of the chosen utility rather than the instance
                    // passed in; a null utility is stored as null. The provider list is then
                    // rebuilt to match.
                    Set(() => Utility, ref _utility, (value == null) ? value : Application.DataReader.GetFullyLoadedUtility(value.Id));
                    RefreshUtilityProviders();
                }
            }
        }

        public UtilityProvider UtilityProvider
        {
            get { return _utilityProvider; }
            set
            {
                Set(() => UtilityProvider, ref _utilityProvider, value);
            }
        }

        public UtilityProvider DummyUtilityProvider
        {
            get { return _dummyUtilityProvider; }
        }

        public void SetDataDirty()
        {
            _isDirty = true;
        }

        /// <summary>
        /// When rateGroupId is 0, a new group is created and saved, and its id replaces the zero.
        /// For an existing group, ProjectId is taken from the group itself, overriding the
        /// projectId argument.
        /// </summary>
        public void ReadData(long rateGroupId, long projectId)
        {
            ProjectId = projectId;
            _rateGroupId = rateGroupId;
            if (rateGroupId != 0)
            {
                RateGroup = Application.DataReader.GetRateGroupById(rateGroupId);
                ProjectId = RateGroup.Project.Id;
            }
            else
            {
                RateGroup = Application.DataEditor.CreateAndSaveRateGroupEntity(projectId, "New Rate Group");
                _rateGroupId = RateGroup.Id;
            }

            if (CacheManager.AllUtilities != null)
            {
                List<Utility> allUtilities = CacheManager.AllUtilities.ToList();
                SmallUtils.ResetBinddingListWithOtherList(_allUtilities, allUtilities);
            }

            // _rateGroupId is already set here, so this assignment really rebuilds the provider
            // list. RateGroup.Utility is then pointed at the fully loaded instance the setter
            // fetched.
            Utility = RateGroup.Utility;
            RateGroup.Utility = Utility;
            Name = RateGroup.Name;
            UtilityProvider = RateGroup.UtilityProvider;
            // Read on every load and exposed unchanged through DummyUtilityProvider.
            _dummyUtilityProvider = Application.DataReader.GetUtilityProviderById(-1);

            // Grid rows are built from the freshly read group, so they need Utility set above;
            // each row looks up its default units through this view model.
            List<RateGridItem> rateItems = new List<RateGridItem>();

            foreach (Rate rate in RateGroup.Rates)
            {
                rateItems.Add(new RateGridItem(rate, this));
            }
            _rateGridItems.Reset(rateItems);

            List<VarChargeGridItem> varCharges = new List<VarChargeGridItem>();

            foreach (VariableCharge varCharge in RateGroup.VariableCharges)
            {
                // Only the id is passed. Each row reads its own VariableCharge again through
                // DataReader.
                varCharges.Add(new VarChargeGridItem(varCharge.Id, this));
            }
            _varCharges.Reset(varCharges);

            // Cleared last on purpose: the Utility and Name assignments above raise the refresh
            // flag, and the dirty flag can be set by the edits. Loading alone therefore never
            // counts as a change.
            _needToRefreshProjectUtilities = false;
            _isDirty = false;
        }

        public void RefreshUtilityProviders()
        {
            if (_rateGroupId == 0)
            {
                return;
            }

            // Without a utility every provider is listed. Otherwise only the providers for that
            // utility id are listed.
            if (_utility == null)
            {
                IList<UtilityProvider> filtered = Application.DataReader.GetAllUtilityProviders();
                SmallUtils.ResetBinddingListWithOtherList(_utilityProviders, filtered);
            }
            else
            {
                IList<UtilityProvider> filtered = Application.DataReader.GetUtilityProvidersByUtilityId(_utility.Id);
                SmallUtils.ResetBinddingListWithOtherList(_utilityProviders, filtered);
            }

            _needToRefreshProjectUtilities = true;
        }

        /// <summary>
        /// Returns the id of the new rate, or -1 if the data editor could not clone it.
        /// </summary>
        public long CloneRate(long rateId)
        {
            //Clone the rate and save it to Database 
            Rate clonedRate = Application.DataEditor.CloneRateById(rateId);

            if (clonedRate == null)
            {
                return -1;
            }

            //Update dates
            clonedRate.EffectiveDate = clonedRate.EffectiveTo.AddDays(1);
            clonedRate.EffectiveTo = clonedRate.EffectiveTo.AddYears(1);
            clonedRate.Name += Sytebex.UI.Infrastructure.Resources.Strings.Clone_Copy;

            #region Sending to Job and/or tree service
            // Save jobs are queued parent first: the rate, then each consumption item with its TOU
            // periods, thresholds and charges. Demand items and their periods, max/min items and
            // the power factor item with its charges follow. All of them go out in one batch.
            List<IJob> jobs = new List<IJob>() { new SaveUpdateJob(clonedRate, PriorityType.Normal) };

            foreach (RateConsumptionItem rateConsumptionItem in clonedRate.RateConsumptionItems)
            {
                jobs.Add(new SaveUpdateJob(rateConsumptionItem, PriorityType.Normal));

                foreach (RateConsumptionTOUPeriod touPeriod in rateConsumptionItem.RateConsumptionTOUPeriods)
                {
                    jobs.Add(new SaveUpdateJob(touPeriod, PriorityType.Normal));

                    foreach (RateConsumptionThreshold threshold in touPeriod.RateConsumptionThresholds)
                    {
                        jobs.Add(new SaveUpdateJob(threshold, PriorityType.Normal));
                    }

                    foreach (RateConsumptionCharge consumptionCharge in touPeriod.RateConsumptionCharges)
                    {
                        jobs.Add(new SaveUpdateJob(consumptionCharge, PriorityType.Normal));
                    }
                }
            }

            foreach (RateDemandItem rateDemandItem in clonedRate.RateDemandItems)
            {
                jobs.Add(new SaveUpdateJob(rateDemandItem, PriorityType.Normal));

                foreach (RateDemandTOUPeriod touPeriod in rateDemandItem.RateDemandTOUPeriods)
                {
                    jobs.Add(new SaveUpdateJob(touPeriod, PriorityType.Normal));
                }
            }

            foreach (RateMaxMinMonthlyItem maxMin in clonedRate.RateMaxMinMonthlyItems)
            {
                jobs.Add(new SaveUpdateJob(maxMin, PriorityType.Normal));
            }

            RatePowerFactorItem pfItem = clonedRate.RatePowerFactorItem;
            if (pfItem != null)
            {
                jobs.Add(new SaveUpdateJob(pfItem, PriorityType.Normal));

                // A null charge list on the power factor item is skipped, so only the item itself
                // is saved.
                if (pfItem.RatePowerFactorCharges != null)
                {
                    foreach (RatePowerFactorCharge pfCharge in pfItem.RatePowerFactorCharges)
                    {
                        jobs.Add(new SaveUpdateJob(pfCharge, PriorityType.Normal));
                    }
                }
            }

            Application.Context.ProjectInfo.IsDirty = true;
            Application.DataEditor.SendJobsToServer(jobs);

            #region Sending messages to PTV to create new nodes without delary
            // Tree nodes are announced only when the clone has a positive id. None are set as the
            // selection, so the current tree selection is kept.
            if (clonedRate.Id > 0)
            {
                //Rate
                ProjectTreeChangeMessage msg = ProjectTreeChangeMessage.MakeCreateNodeMessage(clonedRate.Id,
                    typeof(Rate), Strings.Rate + ": " + clonedRate.Name, RateGroup.Id, typeof(RateGroup), this);
                msg.MakeSelected = false;
                Messages.Event.ProjectTreeChange.Send(msg);
                //Rate Consumption item
                foreach (RateConsumptionItem rateConsumptionItem in clonedRate.RateConsumptionItems)
                {
                    msg = ProjectTreeChangeMessage.MakeCreateNodeMessage(rateConsumptionItem.Id,
                        typeof(RateConsumptionItem), RateItemType.Consumption.GetDisplayAttribute<RateItemType>() + ": " + rateConsumptionItem.Name, clonedRate.Id,
                        typeof(Rate), this);
                    msg.MakeSelected = false;
                    Messages.Event.ProjectTreeChange.Send(msg);
                }
                //Rate Demand item
                foreach (RateDemandItem rateConsumptionItem in clonedRate.RateDemandItems)
                {
                    msg = ProjectTreeChangeMessage.MakeCreateNodeMessage(rateConsumptionItem.Id,
                        typeof(RateDemandItem), RateItemType.Demand.GetDisplayAttribute<RateItemType>() + ": " + rateConsumptionItem.Name, clonedRate.Id,
                        typeof(Rate), this);
                    msg.MakeSelected = false;
                    Messages.Event.ProjectTreeChange.Send(msg);
                }
                //Rate PowerFactor item
                if (pfItem != null)
                {
                    msg = ProjectTreeChangeMessage.MakeCreateNodeMessage(pfItem.Id,
                        typeof(RatePowerFactorItem), RateItemType.Power_factor.GetDisplayAttribute<RateItemType>(), clonedRate.Id,
                        typeof(Rate), this);
                    msg.MakeSelected = false;
                    Messages.Event.ProjectTreeChange.Send(msg);
                }
                //Rate Max Min Monthly item
                if (clonedRate.RateMaxMinMonthlyItems.Count > 0)
                {
                    // One node stands for all max/min monthly items and is sent only when at least
                    // one exists.
                    msg = ProjectTreeChangeMessage.MakeCreateNodeMessage(clonedRate.Id,
                        typeof(RateMaxMinMonthlyItem), RateItemType.Max_Min_Monthly.GetDisplayAttribute<RateItemType>(), clonedRate.Id,
                        typeof(Rate), this);
                    msg.MakeSelected = false;
                    Messages.Event.ProjectTreeChange.Send(msg);
                }
                // Saves pending group edits, then reloads the grid so the cloned rate shows up in Rates.
                Save();
                Refresh();
            }
            #endregion Sending messages to PTV to create new nodes without delary

            #endregion Sending to Job and/or tree service

            return clonedRate.Id;
        }

        /// <summary>
        /// Nothing happens without a loaded group or a pending edit. Otherwise the bound Name,
        /// Utility and UtilityProvider are copied into the entity, saved as one job, and the group
        /// is re-read, which clears the dirty flag.
        /// </summary>
        public void Save()
        {
            if (RateGroup == null || !_isDirty)
            {
                return;
            }

            RateGroup.Name = Name;
            RateGroup.Utility = Utility;
            RateGroup.UtilityProvider = UtilityProvider;

            SaveUpdateJob saveUpdateJob = new SaveUpdateJob(RateGroup, PriorityType.Normal);
            List<IJob> jobs = new List<IJob> { saveUpdateJob };
            Application.DataEditor.SendJobsToServer(jobs);

            if (_needToRefreshProjectUtilities)
            {
                CacheManager.RefreshUtilitiesCache();
            }

            Refresh();

            //Refresh rates
            foreach (Rate rate in RateGroup.Rates)
            {
                // Sent after the reload, one message per rate in the re-read group.
                Messages.Event.RefreshRate.Send(new RateRefreshMessage { RateId = rate.Id });
            }
        }

        /// <summary>
        /// Pending edits are saved before navigation or an editor switch replaces this view.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }

        public void Refresh()
        {
            // Needs both ids, which ReadData sets; before the first load this is a no-op.
            if (_rateGroupId == 0 || ProjectId == 0)
            {
                return;
            }

            ReadData(_rateGroupId, ProjectId);
        }

        /// <summary>
        /// position indexes the current Rates rows. This method does not delete through DataEditor;
        /// it sends a delete-node message with that row's id, marks the project dirty and reloads
        /// both grids.
        /// </summary>
        internal void RemoveRate(int position)
        {
            Messages.Event.ProjectTreeChange.Send(
                ProjectTreeChangeMessage.MakeDeleteNodeMessage(Rates[position].Id, typeof(Rate), this));
            Application.Context.ProjectInfo.IsDirty = true;
            Refresh();
        }

        /// <summary>
        /// Same steps as RemoveRate, using the VariableCharges row at position.
        /// </summary>
        internal void RemoveVariableCharge(int position)
        {
            Messages.Event.ProjectTreeChange.Send(
                ProjectTreeChangeMessage.MakeDeleteNodeMessage(VariableCharges[position].Id, typeof(VariableCharge), this));
            Application.Context.ProjectInfo.IsDirty = true;
            Refresh();
        }
    }
}

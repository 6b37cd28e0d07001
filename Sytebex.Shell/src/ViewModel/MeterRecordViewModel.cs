/*
 * Drives the meter editor: it holds the meter record and the lookup lists the view binds to, and
 * it reacts to edits of meter fields. Edits to the name, account number, meter number and
 * description save the meter at once and notify the project tree. Edits to the total type, bill
 * cutoff and first bill date are passed to the owning MeterViewModel for recalculation. After a
 * load it resolves the meter's fully loaded utility, rebuilds the TOU type and period lookups,
 * fills pricing modes, reads rate groups and clears the dirty flag. Before a save it flags bill
 * rows whose period end dates collide.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.ViewModel
{
    public class MeterRecordViewModel : RecordViewModel
    {
        private LookUpEntry<TouType> _selectedTouType;

        public MeterRecordViewModel(MeterRecord record, MeterViewModel viewModel) : base(record, true)
        {
            Name = "MeterEditor";

            // The lookup collections are created empty here. TouTypes, TouPeriods and
            // TouTypeTouPeriod are filled after load, and AllUtilities is filled when the project
            // changes.
            AllUtilities = new BindingList<Utility>();
            TouPeriods = new ExtendedBindingList<LookUpEntry<TouPeriod>>();
            TouTypes = new ExtendedBindingList<LookUpEntry<TouType>>();
            TouTypeTouPeriod = new Dictionary<TouType, IList<TouPeriod>>();

            MeterRecord = (MeterRecord) record;
            TotalTypes = new ExtendedBindingList<LookUpEntry<BillTotalType>>(LookUpLists.TotalTypes);
            PricingModes = new ExtendedBindingList<LookUpEntry<PricingModeKind>>();
            PricingMinimumKinds = new ExtendedBindingList<LookUpEntry<PricingMinimumKind>>();
            // The minimum and maximum kind lookups list every enum value, each labelled with its
            // display attribute text.
            foreach (PricingMinimumKind val in System.Enum.GetValues(typeof(PricingMinimumKind)))
            {
                PricingMinimumKinds.Add(new LookUpEntry<PricingMinimumKind>(val, val.GetDisplayAttribute()));
            }
            PricingMaximumKinds = new ExtendedBindingList<LookUpEntry<PricingMaximumKind>>();
            foreach (PricingMaximumKind val in System.Enum.GetValues(typeof(PricingMaximumKind)))
            {
                PricingMaximumKinds.Add(new LookUpEntry<PricingMaximumKind>(val, val.GetDisplayAttribute()));
            }

            ViewModel = viewModel;
        }

        protected override void ProjectChanged()
        {
            // Refills AllUtilities from the cache, then clears the dirty flag so the refill alone
            // does not leave the meter marked as edited.
            SmallUtils.ResetBinddingListWithOtherList(AllUtilities, CacheManager.AllUtilities);
            Record.OverrideDefaultIsDirty(false);
        }

        public BindingList<Utility> AllUtilities { get; private set; }

        /// <summary>
        /// Property names not listed in the branches below are ignored.
        /// </summary>
        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName.Equals("Name"))
            {
                // For a rename, the tree first gets a name-change message. The meter is then saved
                // and an update-node message follows, the same save-and-notify sequence used for
                // account number, meter number and description.
                Messages.Event.ProjectTreeChange.Send(
                    ProjectTreeChangeMessage.MakeNameChangeMessage(MeterRecord.Id, MeterRecord.GetMappedType(),
                        MeterRecord.Name, this));
                Application.DataEditor.SaveEntity(MeterRecord.ProduceDomainFromMe());
                MeterRecord.OverrideDefaultIsDirty(true);
                // sending message
                Messages.Event.ProjectTreeChange.Send(
                    ProjectTreeChangeMessage.MakeUpdateNodeDataMessage(MeterRecord.Id, MeterRecord.GetMappedType(),
                        MeterRecord.Name, this));
            }
            else if (propertyName.Equals("TotalTypeValue") || propertyName.Equals("HasMisc") || propertyName.Equals("HasCredit") ||
                     propertyName.Equals("HasTax"))
            {
                // A total type change is processed before the total cost recalculation. Changes to
                // the misc, credit and tax flags go straight to
                // ProcessPossibleTotalCostRecalculationForAll.
                if (propertyName == "TotalTypeValue")
                {
                    ViewModel.ProcessPossibleTotalTypeChange();
                }
                ViewModel.ProcessPossibleTotalCostRecalculationForAll();
            }
            else if (propertyName.Equals("FirstBillDate"))
            {
                ViewModel.CalculateStartDates();
            }
            else if (propertyName.Equals("BillCutoffManual") || propertyName.Equals("BillCutoffDayStart") ||
                     propertyName.Equals("BillCutoffDay"))
            {
                ViewModel.CalculatePeriodMonths(null);
            }
            else if (propertyName.Equals("AccountNumber") || propertyName.Equals("MeterNumber") ||
                     propertyName.Equals("Description"))
            {
                Application.DataEditor.SaveEntity(MeterRecord.ProduceDomainFromMe());
                MeterRecord.OverrideDefaultIsDirty(true);
                // sending message
                Messages.Event.ProjectTreeChange.Send(
                    ProjectTreeChangeMessage.MakeUpdateNodeDataMessage(MeterRecord.Id, MeterRecord.GetMappedType(),
                        MeterRecord.Name, this));
            }
        }

        /// <summary>
        /// Returns true when no utility was loaded before, or when the loaded utility's id differs
        /// from the meter's current utility; this is computed before the field is replaced.
        /// Example: a loaded utility with id 3 and a meter now pointing at id 4 gives true. The
        /// project utility cache is tried first, and the data reader loads the full utility only
        /// when the cache has no match.
        /// </summary>
        public bool Refresh_UtilityWithLoadedTouTypes()
        {
            // it might be already populated with this utility from previous saveChanges
            var previousWasDifferentUtilityOrNotPopulated = UtilityWithLoadedTouTypes == null ||
                                                            (UtilityWithLoadedTouTypes.Id != MeterRecord.Utility.Id);
            UtilityWithLoadedTouTypes = CacheManager.ProjectUtilities.Where(x => x.Id == MeterRecord.Utility.Id).FirstOrDefault();
            if (UtilityWithLoadedTouTypes == null)
            {
                UtilityWithLoadedTouTypes = Application.DataReader.GetFullyLoadedUtility(MeterRecord.Utility.Id);
            }
            return previousWasDifferentUtilityOrNotPopulated;
        }

        public void RefreshPricingModes(bool hasDemand)
        {
            // Clearing first lets the method be called again without duplicating entries.
            PricingModes.Clear();
            // With demand, every PricingModeKind value is offered; without it, only AverageTotal
            // and UtilityRate are offered.
            if (hasDemand)
            {
                foreach (var val in  System.Enum.GetValues(typeof (PricingModeKind)))
                {
                    PricingModes.Add(new LookUpEntry<PricingModeKind>((PricingModeKind)val, ((PricingModeKind)val).GetDisplayAttribute()));
                }
            }
            else
            {
                PricingModes.Add(new LookUpEntry<PricingModeKind>(PricingModeKind.AverageTotal, PricingModeKind.AverageTotal.GetDisplayAttribute()));
                PricingModes.Add(new LookUpEntry<PricingModeKind>(PricingModeKind.UtilityRate, PricingModeKind.UtilityRate.GetDisplayAttribute()));
            }
        }

        //these fields will bind to view
        public MeterRecord MeterRecord { get; private set; }
        public LookUpEntry<TouType> SelectedTouType
        {
            get { return _selectedTouType; }
            // Setting a TOU type rebuilds TouPeriods from TouTypeTouPeriod for that entry's Value.
            set
            {
                _selectedTouType = value;
                UpdateTouPeriodsByTouType(_selectedTouType.Value);
            }
        }
        public MeterViewModel ViewModel { get; set; }
        public BindingList<LookUpEntry<BillTotalType>> TotalTypes { get; private set; }
        public BindingList<LookUpEntry<PricingModeKind>> PricingModes { get; private set; }
        public BindingList<LookUpEntry<PricingMinimumKind>> PricingMinimumKinds { get; private set; }
        public BindingList<LookUpEntry<PricingMaximumKind>> PricingMaximumKinds { get; private set; }
        /// <summary>
        /// The utility whose TOU types are loaded, as set by Refresh_UtilityWithLoadedTouTypes.
        /// </summary>
        public Utility UtilityWithLoadedTouTypes;
        public bool IsUtilityChangeAllowed { get; private set; }
        public BindingList<LookUpEntry<TouPeriod>> TouPeriods { get; private set; }
        public BindingList<LookUpEntry<TouType>> TouTypes { get; private set; }
        public Dictionary<TouType, IList<TouPeriod>> TouTypeTouPeriod { get; private set; }
        /// <summary>
        /// The utility id captured in AfterLoadRecord before the utility lookup is refreshed.
        /// </summary>
        private long originalUtilityId { get; set; }

        /// <summary>
        /// Runs the post-load steps in order: capture the original utility id, resolve the loaded
        /// utility, allow utility changes and notify the view, build the TOU lookups, read the
        /// channel flags, fill pricing modes and read rate groups. Clearing the dirty flag last
        /// keeps values set during loading from counting as edits.
        /// </summary>
        protected override void AfterLoadRecord()
        {
            originalUtilityId = MeterRecord.Utility.Id;

            //we should never change utility, but just in case
            Refresh_UtilityWithLoadedTouTypes();
            IsUtilityChangeAllowed = true;
            RaisePropertyChanged("IsUtilityChangeAllowed");
   
            GetMeterTuningOptions();

            bool hasDemandChannelConfigured, hasConsumptionChannelConfigured;
            Application.DataReader.GetDemandConsumptionFlagsForMeter(MeterRecord.Id,
                out hasConsumptionChannelConfigured, out hasDemandChannelConfigured);

            RefreshPricingModes(true);

            ViewModel.RateGroupsViewModel.ReadData(MeterRecord.Id);
            MeterRecord.OverrideDefaultIsDirty(false);
        }

        /// <summary>
        /// Rebuilds TouTypes, TouPeriods and TouTypeTouPeriod from the meter's TOU type rows. All
        /// three are cleared first, so a reload does not add to old entries.
        /// </summary>
        private void GetMeterTuningOptions()
        {
            TouPeriods.Clear();
            TouTypes.Clear();
            TouTypeTouPeriod.Clear();

            System.Collections.Generic.IList<MeterTouType> meterTouTypes =
                Application.DataReader.GetMeterTouTypesByMeterId(MeterRecord.Id);
            // Keeps TOU types in the order they first appear, without duplicates, for the TouTypes
            // lookup.
            var touTypeList = new List<TouType>();
            foreach (MeterTouType meterTouType in meterTouTypes)
            {
                // Rows sharing a TOU type share one period list, so the Contains checks below
                // skip periods already added.
                IList<TouPeriod> touPeriodList;
                // Starts a new list only for a TOU type not seen yet; otherwise the earlier list
                // is extended. Example: two rows of one type, the first with on-peak and the
                // second with on-peak and part-peak, end with [OnPeak, PartPeak].
                if (!TouTypeTouPeriod.TryGetValue(meterTouType.TouType, out touPeriodList))
                {
                    touPeriodList = new List<TouPeriod>();
                }
                if (!touTypeList.Contains(meterTouType.TouType))
                {
                    touTypeList.Add(meterTouType.TouType);
                }
                // Periods enter the list in first-seen order, with the checks for each row run as
                // on, off, part, super off and super on peak.
                if (meterTouType.HasOnPeak && !touPeriodList.Contains(TouPeriod.OnPeak))
                {
                    touPeriodList.Add(TouPeriod.OnPeak);
                }
                if (meterTouType.HasOffPeak && !touPeriodList.Contains(TouPeriod.OffPeak))
                {
                    touPeriodList.Add(TouPeriod.OffPeak);
                }
                if (meterTouType.HasPartPeak && !touPeriodList.Contains(TouPeriod.PartPeak))
                {
                    touPeriodList.Add(TouPeriod.PartPeak);
                }
                if (meterTouType.HasSuperOffPeak && !touPeriodList.Contains(TouPeriod.SuperOffPeak))
                {
                    touPeriodList.Add(TouPeriod.SuperOffPeak);
                }
                if (meterTouType.HasSuperOnPeak && !touPeriodList.Contains(TouPeriod.SuperOnPeak))
                {
                    touPeriodList.Add(TouPeriod.SuperOnPeak);
                }
                // Stores the merged period list for this TOU type.
                TouTypeTouPeriod[meterTouType.TouType] = touPeriodList;
            }
            foreach (var touType in touTypeList)
            {
                TouTypes.Add(new LookUpEntry<TouType>(touType, touType.ToString()));
            }
            // Selecting the first type fills TouPeriods through the SelectedTouType setter. With
            // no TOU types, TouPeriods stays empty from the clear above.
            if (TouTypes.Count > 0)
            {
                SelectedTouType = TouTypes[0];
            }
        }

        /// <summary>
        /// Replaces TouPeriods with the periods stored for the type, and leaves it empty for a type
        /// with no entry.
        /// </summary>
        private void UpdateTouPeriodsByTouType(TouType touType)
        {
            TouPeriods.Clear();
            if (TouTypeTouPeriod.ContainsKey(touType))
            {
                foreach (var touPeriod in TouTypeTouPeriod[touType])
                {
                    TouPeriods.Add(new LookUpEntry<TouPeriod>(touPeriod, touPeriod.ToString()));
                }
            }
        }

        /// <summary>
        /// Empty override, so no checks run here for this editor.
        /// </summary>
        protected override void ValidateNotDirty(IValidationContext vctx)
        {
        }

        protected override void ValidateBeforeSave(IValidationContext vctx)
        {
            ValidateForEndDateUniqueness(vctx);
        }

        public void ValidateForEndDateUniqueness(IValidationContext vctx)
        {
            // Removes unique-violation errors on EndDate from every bill editor first, so errors
            // from an earlier run do not linger once the dates are fixed.
            foreach (var billEditor in ViewModel.BillEditors)
            {
                billEditor.RemoveValidationErrorForPropertyOfType("EndDate", EditorValidationType.UniqueViolated);
            }

            // Compares every bill against every other by calendar date, ignoring the time of day.
            // Each pair is visited twice, once from each side, and one row of the colliding pair
            // receives the error.
            foreach (BillRecordViewModel billEditorOuter in ViewModel.BillEditors)
            {
                var outerBillPeriodEnd = billEditorOuter.BillRecord.EndDate.Date;
                var outerBillNumItems = billEditorOuter.BillRecord.BillItems?.Count ?? 0;
                foreach (
                    BillRecordViewModel billEditorInner in
                        ViewModel.BillEditors.Where(x => !ReferenceEquals(x, billEditorOuter)))
                {
                    if (outerBillPeriodEnd == billEditorInner.BillRecord.EndDate.Date)
                    {
                        const string errorInColor = "'Period End' has to be unique.";
                        const string messageInDialog =
                            "This Bill Register contains duplicate 'Period End' dates. 'Period End' dates must all be unique. Please remove or correct all duplicate rows before proceeding.";
                        ValidationNotification vn = new ValidationNotification(errorInColor,
                            EditorValidationType.UniqueViolated);
                        vn.Severity = EditorValidationSeverity.Critical;
                        vn.DialogErrorMessage = messageInDialog;

                        // When selectOuter is true, the error goes on the inner row. By default
                        // the inner row is flagged when its Id is larger or is 0. Example: with
                        // equal item and filled counts, ids 5 and 7 flag the row with id 7 from
                        // both sides, because with 7 as the outer row the test gives false and the
                        // outer row is flagged.
                        bool selectOuter = (billEditorInner.Record.Id > billEditorOuter.Record.Id) ||
                                           (billEditorInner.Record.Id == 0);
                        var innerBillNumItems = billEditorInner.BillRecord.BillItems?.Count ?? 0;
                        // A difference in item count overrides the id rule, and the row with fewer
                        // items is flagged.
                        if (innerBillNumItems != outerBillNumItems)
                        {
                            selectOuter = innerBillNumItems < outerBillNumItems;
                        }
                        else
                        {
                            // count demand and consumption and select the bill row with less filled in items
                            int innerFilledIn = 0;
                            int outerFilledIn = 0;
                            // The item counts are equal here, so indexing both item lists by i
                            // stays in range. Ten usage and cost fields are counted per item.
                            for (var i = 0; i < innerBillNumItems; i++)
                            {
                                if (billEditorInner.BillRecord.BillItems[i].OnPeakUsage.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].OnPeakUsage.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].OffPeakUsage.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].OffPeakUsage.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].PartPeakUsage.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].PartPeakUsage.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].SuperOnPeakUsage.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].SuperOnPeakUsage.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].SuperOffPeakUsage.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].SuperOffPeakUsage.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].OnPeakCost.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].OnPeakCost.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].OffPeakCost.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].OffPeakCost.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].PartPeakCost.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].PartPeakCost.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].SuperOnPeakCost.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].SuperOnPeakCost.HasValue) outerFilledIn++;

                                if (billEditorInner.BillRecord.BillItems[i].SuperOffPeakCost.HasValue) innerFilledIn++;
                                if (billEditorOuter.BillRecord.BillItems[i].SuperOffPeakCost.HasValue) outerFilledIn++;
                            }
                            // The row with fewer filled fields is flagged, and equal totals keep
                            // the id rule. Example: inner 3 filled and outer 6 gives selectOuter
                            // true, which flags the inner row.
                            if (innerFilledIn != outerFilledIn)
                            {
                                selectOuter = innerFilledIn < outerFilledIn;
                            }
                        }

                        // The DoesExistErrorForPropertyOfType checks keep a row from receiving the
                        // same error twice when it collides with more than one bill or is reached
                        // from both sides of a pair.
                        if (selectOuter &&
                            !billEditorInner.DoesExistErrorForPropertyOfType("EndDate",
                                EditorValidationType.UniqueViolated))
                        {
                            billEditorInner.AddValidationError("EndDate", vn, vctx);
                        }
                        else if (!selectOuter &&
                                 !billEditorOuter.DoesExistErrorForPropertyOfType("EndDate",
                                     EditorValidationType.UniqueViolated))
                        {
                            billEditorOuter.AddValidationError("EndDate", vn, vctx);
                        }
                    }
                }
            }

            // Asks the bills grid to refresh so the new error marks show.
            Messages.Event.DataGridRefreshDataSource.Send(new DataGridRefreshMessage()
            {
                Target = DataGridRefreshMessageTarget.BillsGrid
            });
        }
    }
}

/*
 * Edits one time-of-use (TOU) type record of a meter and keeps it consistent with its parent
 * MeterViewModel. The nested Refresher reloads every child editor from the stored TOU types of the
 * parent meter and applies unit metadata from the utility. It then decides visibility, lets
 * SyncWithMeterRateGroups turn on a default period and detailed cost (saving if it did), and
 * clears periods on hidden items. Later edits to period or cost flags go through
 * RecordViewModelPropertyChanged, which asks the MeterViewModel to recalculate totals and
 * recomputes the sum/max display flags before the aggregated fields.
 */
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.BindingSupport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Sytebex.Shell.ViewModel
{
    public class MeterTouTypeRecordViewModel : RecordViewModel
    {
        public MeterTouTypeRecord MeterTOUTypeRecord { get; set; }
        /// <summary>
        /// Null means not yet computed, so the first ChangeNotifyIsShowSumMaxUsage call always
        /// reports a change.
        /// </summary>
        public bool? IsShowSumMaxUsage { get; private set; }
        public bool? IsShowSumMaxCost { get; private set; }
        public bool IsBrokenByTou { get; set; }
        public string Title { get; set; }
        public BindingList<Unit> Units { get; set; }
        public bool IsDirty { get; set; }
        /// <summary>
        /// Parent meter editor; receives display-unit conversions and total/aggregate recalculation
        /// requests from this editor.
        /// </summary>
        private MeterViewModel ViewModel { get; set; }
        private bool SuppressDisplayUnitChange { get; set; }

        public MeterTouTypeRecordViewModel(MeterTouTypeRecord record, MeterViewModel viewModel)
            : base(record, false)
        {
            Name = "MeterTOUTypeEditor";
            MeterTOUTypeRecord = record;
            ViewModel = viewModel;
            Units = new BindingList<Unit>();
        }

        /// <summary>
        /// Stores newValue and returns true when the property is still null or differs, so callers
        /// raise a notification only on a real change; e.g. null→false returns true, then
        /// false→false returns false.
        /// </summary>
        public bool ChangeNotifyIsShowSumMaxUsage(bool newValue)
        {
            bool ret = false;

            if (IsShowSumMaxUsage == null || newValue != IsShowSumMaxUsage)
            {
                ret = true;
                IsShowSumMaxUsage = newValue;
            }

            return ret;
        }

        /// <summary>
        /// Same rule as ChangeNotifyIsShowSumMaxUsage, applied to IsShowSumMaxCost.
        /// </summary>
        public bool ChangeNotifyIsShowSumMaxCost(bool newValue)
        {
            bool ret = false;

            if (IsShowSumMaxCost == null || newValue != IsShowSumMaxCost)
            {
                ret = true;
                IsShowSumMaxCost = newValue;
            }

            return ret;
        }

        /// <summary>
        /// Turns off each period and cost flag and notifies both the record and this editor, but
        /// only for flags that were set, so unchanged flags raise no events. Nothing is saved here.
        /// </summary>
        public void ClearTouPeriods()
        {
            if (MeterTOUTypeRecord.HasOnPeak)
            {
                MeterTOUTypeRecord.HasOnPeak = false;
                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel("HasOnPeak");
                RaisePropertyChanged("HasOnPeak");
            }

            if (MeterTOUTypeRecord.HasOffPeak)
            {
                MeterTOUTypeRecord.HasOffPeak = false;
                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel("HasOffPeak");
                RaisePropertyChanged("HasOffPeak");
            }

            if (MeterTOUTypeRecord.HasPartPeak)
            {
                MeterTOUTypeRecord.HasPartPeak = false;
                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel("HasPartPeak");
                RaisePropertyChanged("HasPartPeak");
            }

            if (MeterTOUTypeRecord.HasSuperOnPeak)
            {
                MeterTOUTypeRecord.HasSuperOnPeak = false;
                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel("HasSuperOnPeak");
                RaisePropertyChanged("HasSuperOnPeak");
            }

            if (MeterTOUTypeRecord.HasSuperOffPeak)
            {
                MeterTOUTypeRecord.HasSuperOffPeak = false;
                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel("HasSuperOffPeak");
                RaisePropertyChanged("HasSuperOffPeak");
            }

            if (MeterTOUTypeRecord.HasDetailedCost)
            {
                MeterTOUTypeRecord.HasDetailedCost = false;
                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel("HasDetailedCost");
                RaisePropertyChanged("HasDetailedCost");
            }

            if (MeterTOUTypeRecord.HasDetailedRates)
            {
                MeterTOUTypeRecord.HasDetailedRates = false;
                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel("HasDetailedRates");
                RaisePropertyChanged("HasDetailedRates");
            }
        }

        /// <summary>
        /// BeforeSaveRecord must run first so an insert carries its Meter. The record is turned
        /// into a domain entity and saved. This editor becomes clean while the project is marked
        /// dirty.
        /// </summary>
        public void Save()
        {
            BeforeSaveRecord();

            var domain = MeterTOUTypeRecord.ProduceDomainFromMe() as MeterTouType;
            Application.DataEditor.SaveEntity(domain);
            // Copies the saved entity back into the record only when it carries a positive Id.
            if (domain.Id > 0)
            {
                MeterTOUTypeRecord.ApplyDomainObjectToMe(domain);
            }

            IsDirty = false;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// Can only set IsVisible to true, and only when the parent rate groups include this TOU
        /// type's kind; otherwise the visibility set by the caller stays. PF becomes visible
        /// without any period sync, and other TOU types are not handled.
        /// </summary>
        public void SyncWithMeterRateGroups()
        {
            if (ViewModel?.RateGroupsViewModel == null)
            {
                return;
            }

            var touType = MeterTOUTypeRecord.TOUType;
            if (touType == TouType.Consumption && ViewModel.RateGroupsViewModel.HasConsumption)
            {
                IsVisible = true;
                SyncTouPeriods(ViewModel.RateGroupsViewModel.ConsumptionTouPeriods);
            }
            else if (touType == TouType.Demand && ViewModel.RateGroupsViewModel.HasDemand)
            {
                IsVisible = true;
                SyncTouPeriods(ViewModel.RateGroupsViewModel.DemandTouPeriods);
            }
            else if (touType == TouType.PF && ViewModel.RateGroupsViewModel.HasPowerFactor)
            {
                IsVisible = true;
            }
        }

        /// <summary>
        /// Gives a record that has no period flag one default period, the smallest value in
        /// touPeriods, and turns on HasDetailedCost. An empty or null list changes nothing.
        /// </summary>
        private void SyncTouPeriods(List<TouPeriod> touPeriods)
        {
            if (touPeriods == null || touPeriods.Count == 0)
            {
                return;
            }

            bool doSave = false;
            // HasDetailedCost and HasDetailedRates do not count here; only the five period flags
            // decide whether a default period is needed.
            if (!MeterTOUTypeRecord.HasOnPeak && !MeterTOUTypeRecord.HasOffPeak && !MeterTOUTypeRecord.HasPartPeak && !MeterTOUTypeRecord.HasSuperOffPeak && !MeterTOUTypeRecord.HasSuperOnPeak)
            {
                // Min compares the enum's underlying values; the default branch maps OnPeak and
                // any other value to HasOnPeak.
                TouPeriod minTouPeriod = touPeriods.Min();
                string touPeriodPropName;
                switch (minTouPeriod)
                {
                    case TouPeriod.OffPeak:
                        MeterTOUTypeRecord.HasOffPeak = true;
                        touPeriodPropName = "HasOffPeak";
                        break;
                    case TouPeriod.PartPeak:
                        MeterTOUTypeRecord.HasPartPeak = true;
                        touPeriodPropName = "HasPartPeak";
                        break;
                    case TouPeriod.SuperOffPeak:
                        MeterTOUTypeRecord.HasSuperOffPeak = true;
                        touPeriodPropName = "HasSuperOffPeak";
                        break;
                    case TouPeriod.SuperOnPeak:
                        MeterTOUTypeRecord.HasSuperOnPeak = true;
                        touPeriodPropName = "HasSuperOnPeak";
                        break;
                    default:
                        MeterTOUTypeRecord.HasOnPeak = true;
                        touPeriodPropName = "HasOnPeak";
                        break;
                }

                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel(touPeriodPropName);
                RaisePropertyChanged(touPeriodPropName);
                doSave = true;
            }

            if (!MeterTOUTypeRecord.HasDetailedCost)
            {
                MeterTOUTypeRecord.HasDetailedCost = true;

                string propName = "HasDetailedCost";

                MeterTOUTypeRecord.RaisePropertyChangedOnViewModel(propName);
                RaisePropertyChanged(propName);
                doSave = true;
            }

            // Saves at most once, even when both the period and the cost flag were changed.
            if (doSave)
            {
                Save();
            }
        }

        /// <summary>
        /// No server job is defined for inserting this record.
        /// </summary>
        protected override IJob DefineServerJobForInsert(object domain)
        {
            return null;
        }

        /// <summary>
        /// For a record that still needs inserting, fills a missing Meter from the parent record's
        /// domain object; an existing Meter is kept.
        /// </summary>
        protected override void BeforeSaveRecord()
        {
            if (MeterTOUTypeRecord.IsInsertNeeded())
            {
                if (MeterTOUTypeRecord.Meter == null)
                {
                    MeterTOUTypeRecord.Meter = ParentRecordViewModel.Record.ProduceDomainFromMe() as Meter;
                }
            }
        }

        /// <summary>
        /// A DisplayUnit change converts values from OldDisplayUnit to the new unit. A period or
        /// cost flag change triggers a total-type check (for HasDetailedCost only) and a total-cost
        /// recalculation. The show flags are recomputed before the aggregated fields so those
        /// fields see current flags.
        /// </summary>
        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName == "DisplayUnit")
            {
                ViewModel.ProcessDisplayUnitConversion(MeterTOUTypeRecord.TOUType, MeterTOUTypeRecord.OldDisplayUnit, MeterTOUTypeRecord.DisplayUnit);
            }
            else if (propertyName == "HasOnPeak" || propertyName == "HasOffPeak" || propertyName == "HasPartPeak" || propertyName == "HasSuperOffPeak"
                || propertyName == "HasSuperOnPeak" || propertyName == "HasDetailedCost" || propertyName == "HasDetailedRates")
            {
                if (propertyName == "HasDetailedCost")
                {
                    ViewModel.ProcessPossibleTotalTypeChange();
                }

                ViewModel.ProcessPossibleTotalCostRecalculationForAll();

                FillNotifyAggregationFlags();
                ViewModel.ProcessCalculateAggregatedFields();
            }
        }

        /// <summary>
        /// Broadcasts the loaded unit and TOU type, then clears IsDirty so loading does not count
        /// as an edit.
        /// </summary>
        protected override void AfterLoadRecord()
        {
            Messages.Event.UnitOfMeterTouTypeChanged.Send(new UnitOfMeterTouTypeChangedMessage() { NewUnit = MeterTOUTypeRecord.DisplayUnit, TouType = MeterTOUTypeRecord.TOUType });
            IsDirty = false;
        }

        /// <summary>
        /// Acts only on the first utility TOU type matching this record's type; with no match
        /// nothing changes. Units becomes the distinct units for the project's unit system. If the
        /// old unit is not in that list, DisplayUnit falls back to DefaultUnit even when
        /// DefaultUnit is itself absent from the list.
        /// </summary>
        public void AssignMetadataFromParent(Utility utility)
        {
            var utilTypes = utility.UtilityTouTypes.Values;
            foreach (var item in utilTypes)
            {
                if (MeterTOUTypeRecord.TOUType == item.TouType)
                {
                    IsBrokenByTou = true;

                    //This part is tricky, in short we CANNOT lose the unit of old domain object (not yet saved)... so before calculate Units list we have to save Units
                    //elsewhere (oldUnit) and when we finish composing new list of Units we check it to be present in this new list... or default
                    var oldUnit = MeterTOUTypeRecord.DisplayUnit;
                    var newUnitsList = item.UnitList.Where(x => x.UnitSystem == CacheManager.ProjectSettings.UnitSystem).Select(x => x.Unit).Distinct().ToList();

                    SmallUtils.ResetBinddingListWithOtherList(Units, newUnitsList);

                    if (newUnitsList.Contains(oldUnit) || (newUnitsList.Count == 0 && oldUnit == item.DefaultUnit))
                    {
                        MeterTOUTypeRecord.DisplayUnit = oldUnit;
                    }
                    else
                    {
                        MeterTOUTypeRecord.DisplayUnit = item.DefaultUnit;
                        // Marks the record dirty because its unit was replaced rather than loaded.
                        MeterTOUTypeRecord.OverrideDefaultIsDirty(true);

                        CallRaisePropertyChanged("DisplayUnit");
                        MeterTOUTypeRecord.RaisePropertyChangedOnUi("DisplayUnit");
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// A hidden editor gets both flags set to false without raising notifications. A visible
        /// Consumption, Demand, BilledDemand or PF editor with more than one period shows the usage
        /// sum, and shows the cost sum only with HasDetailedCost. Example: OnPeak and OffPeak
        /// without detailed cost gives usage true and cost false.
        /// </summary>
        private void FillNotifyAggregationFlags()
        {
            if (!IsVisible)
            {
                ChangeNotifyIsShowSumMaxUsage(false);
                ChangeNotifyIsShowSumMaxCost(false);
            }
            else
            {
                bool isChangedMaxUsage = false, isChangedMaxCost = false;

                if (MeterTOUTypeRecord.TOUType == TouType.Consumption || MeterTOUTypeRecord.TOUType == TouType.Demand || MeterTOUTypeRecord.TOUType == TouType.BilledDemand
                    || MeterTOUTypeRecord.TOUType == TouType.PF)
                {
                    // Counts how many of the five period flags are set; one or none means no
                    // sum/max to show.
                    int hasPeriodFlags = 0;

                    if (MeterTOUTypeRecord.HasOnPeak) { hasPeriodFlags++; }
                    if (MeterTOUTypeRecord.HasOffPeak) { hasPeriodFlags++; }
                    if (MeterTOUTypeRecord.HasPartPeak) { hasPeriodFlags++; }
                    if (MeterTOUTypeRecord.HasSuperOffPeak) { hasPeriodFlags++; }
                    if (MeterTOUTypeRecord.HasSuperOnPeak) { hasPeriodFlags++; }

                    if (hasPeriodFlags > 1)
                    {
                        isChangedMaxUsage = ChangeNotifyIsShowSumMaxUsage(true);
                        isChangedMaxCost = ChangeNotifyIsShowSumMaxCost(MeterTOUTypeRecord.HasDetailedCost);
                    }
                    else
                    {
                        isChangedMaxUsage = ChangeNotifyIsShowSumMaxUsage(false);
                        isChangedMaxCost = ChangeNotifyIsShowSumMaxCost(false);
                    }
                }
                else
                {
                    isChangedMaxUsage = ChangeNotifyIsShowSumMaxUsage(false);
                    isChangedMaxCost = ChangeNotifyIsShowSumMaxCost(false);
                }

                if (isChangedMaxUsage)
                {
                    CallRaisePropertyChanged("IsShowSumMaxUsage");
                }

                if (isChangedMaxCost)
                {
                    CallRaisePropertyChanged("IsShowSumMaxCost");
                }
            }
        }

        /// <summary>
        /// Rebuilds the TOU-type child editors of a meter editor from stored data.
        /// </summary>
        public class Refresher : IChildEditorCollectionRefresher
        {
            public MeterViewModel ViewModel { private get; set; }

            public void RefreshChildCollection(
                object parentEditor,
                GridBindingList<RecordViewModel> childEditorCollection,
                CancellationToken token)
            {
                var parent = parentEditor as MeterRecordViewModel;
                // Stored TOU types are looked up by the parent record's Id.
                var toutTypes = Application.DataReader.GetMeterTouTypesByMeterId(parent.Record.Id);

                foreach (MeterTouTypeRecordViewModel item in childEditorCollection)
                {
                    bool hasFoundEquivalent = false;
                    
                    // Every item gets the parent's Meter, whether or not a stored TOU type
                    // matches.
                    item.MeterTOUTypeRecord.Meter = parent.MeterRecord.ProduceDomainFromMe() as Meter;
                    foreach (var touType in toutTypes)
                    {
                        if (item.MeterTOUTypeRecord.TOUType == touType.TouType)
                        {
                            item.ApplyDomainObjectToRecord(touType);
                            item.AssignMetadataFromParent(parent.UtilityWithLoadedTouTypes);

                            // A BilledDemand match updates the record but leaves
                            // hasFoundEquivalent false; SyncWithMeterRateGroups never shows
                            // BilledDemand, so such items always end hidden with their periods
                            // cleared.
                            if (touType.TouType == TouType.BilledDemand)
                            {
                                break;
                            }
                            else
                            {
                                hasFoundEquivalent = true;
                                break;
                            }
                        }
                    }

                    // Visibility first follows the stored match; SyncWithMeterRateGroups may then
                    // switch it on, and may save.
                    item.IsVisible = hasFoundEquivalent;
                    item.SyncWithMeterRateGroups();
                    if (!item.IsVisible)
                    {
                        item.ClearTouPeriods();
                    }
                    // Notifications are raised for every property, then the show flags are
                    // recomputed. IsDirty is cleared last so refresh changes do not count as user
                    // edits.
                    item.CallRaisePropertyChangedForAllRecordProps();
                    item.CallRaisePropertyChanged("IsVisible");
                    item.FillNotifyAggregationFlags();
                    item.IsDirty = false;
                }
            }
        }
    }
}

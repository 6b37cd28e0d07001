/*
 * Manages one numbered period of a consumption rate item. It loads or creates the period entity,
 * keeps a list of threshold view models sized to a count and a fixed set of ten charge view
 * models, and writes everything back on save. ReadData must run before Save; it fills the flag
 * properties and then rebuilds thresholds and charges, which read this object's flags, units and
 * thresholds. Changes here or in a child set _isDirty and propagate up to the item view model.
 * Save persists the period, then thresholds and charges, then deletes thresholds removed by count
 * changes and stored charges left at zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel.Rates
{
    public class RateConsumptionTOUPeriodViewModel : BaseViewModel
    {
        private RateConsumptionItem _rateConsumptionItem;
        private RateConsumptionTOUPeriod _touPeriod;

        private RateConsumptionItemViewModel _parentViewModel;
        private ExtendedBindingList<RateConsumptionThresholdViewModel> _thresholds;
        /// <summary>
        /// Stored thresholds removed from the list since the last save; Save deletes them as a
        /// batch and then clears the list.
        /// </summary>
        private IList<RateConsumptionThreshold> _thresholdsToBeDeleted;
        private ExtendedBindingList<RateConsumptionChargeViewModel> _charges;
        /// <summary>
        /// Stored charges whose value and size were both zero at save time, deleted in the same
        /// batch.
        /// </summary>
        private IList<RateConsumptionCharge> _chargesToBeDeleted;
        private int _touPeriodNumber;
        /// <summary>
        /// HasTiers and HasThresholds hold the entity booleans inverted: 0 means true and 1 means
        /// false, converted in ReadData and CollectRateValues.
        /// </summary>
        private int _hasTiered;
        private int _hasThresholds;
        private int _tierSizesUnit;
        private int _denominator;
        /// <summary>
        /// Fixed number of charge rows; ReadCharges only adds up to this count and never removes
        /// any.
        /// </summary>
        private int _chargesCount = 10;
        private TouPeriod _demandTOUperiod;
        private int _thresholdsCount;
        /// <summary>
        /// Set by any property change here or in a child; Save does nothing while it is false.
        /// </summary>
        private bool _isDirty;

        public RateConsumptionTOUPeriodViewModel(int touPeriodNumber, RateConsumptionItemViewModel parentViewModel)
        {
            _touPeriodNumber = touPeriodNumber;
            _thresholds = new ExtendedBindingList<RateConsumptionThresholdViewModel>();
            _charges = new ExtendedBindingList<RateConsumptionChargeViewModel>();
            _thresholdsToBeDeleted = new List<RateConsumptionThreshold>();
            _chargesToBeDeleted = new List<RateConsumptionCharge>();
            _parentViewModel = parentViewModel;
            ConsumptionUnit = parentViewModel.ConsumptionUnit;
            DemandUnit = parentViewModel.DemandUnit;
            PropertyChanged += Record_PropertyChanged;
        }

        public ExtendedBindingList<RateConsumptionThresholdViewModel> Thresholds { get { return _thresholds; } }

        public ExtendedBindingList<RateConsumptionChargeViewModel> Charges { get { return _charges; } }

        public RateConsumptionTOUPeriod TOUPeriodItem
        {
            get { return _touPeriod; }
        }

        public int TOUPeriodNumber
        {
            get { return _touPeriodNumber; }
        }

        public int HasTiers
        {
            get { return _hasTiered; }
            set { Set(() => HasTiers, ref _hasTiered, value); }
        }

        public int HasThresholds
        {
            get { return _hasThresholds; }
            set { Set(() => HasThresholds, ref _hasThresholds, value); }
        }

        public int TierSizesUnit
        {
            get { return _tierSizesUnit; }
            set { Set(() => TierSizesUnit, ref _tierSizesUnit, value); }
        }

        public int Denominator
        {
            get { return _denominator; }
            set { Set(() => Denominator, ref _denominator, value); }
        }

        public TouPeriod DemandTOUperiod
        {
            get { return _demandTOUperiod; }
            set { Set(() => DemandTOUperiod, ref _demandTOUperiod, value); }
        }

        public int ThresholdsCount
        {
            get { return _thresholdsCount; }
            // Setting the count through this property immediately adds or removes threshold view
            // models to match, and saved thresholds that are removed get queued for deletion.
            set
            {
                Set(() => ThresholdsCount, ref _thresholdsCount, value);
                EqualizeThresholds();
            }
        }

        public Unit ConsumptionUnit { get; private set; }
        public Unit DemandUnit { get; private set; }

        public void SetDataDirty()
        {
            _isDirty = true;
            _parentViewModel.SetDataDirty();
        }

        public void ReadData(RateConsumptionItem rateConsumptionItem)
        {
            // Notifications are suspended while loading so that filling the properties does not
            // mark the data dirty.
            PropertyChanged -= Record_PropertyChanged;
            _rateConsumptionItem = rateConsumptionItem;
            ConsumptionUnit = _parentViewModel.ConsumptionUnit;
            DemandUnit = _parentViewModel.DemandUnit;
            GetTOUPeriod();
            // Example: an entity with HasTiers true loads as 0, and false loads as 1.
            HasTiers = _touPeriod.HasTiers ? 0 : 1;
            HasThresholds = _touPeriod.HasThresholds ? 0 : 1;
            TierSizesUnit = _touPeriod.TierSizesUnit;
            Denominator = _touPeriod.Denominator;
            DemandTOUperiod = _touPeriod.DemandTOUperiod;
            // Written to the field so that EqualizeThresholds does not run and queue deletions
            // during loading; ReadThresholds resizes the list instead.
            _thresholdsCount = _touPeriod.ThresholdsCount;
            // Thresholds are read before charges because charge view models look up Thresholds
            // when converting size values.
            ReadThresholds();
            ReadCharges();
            // Cleared last so that the period starts unmodified after loading its children.
            _isDirty = false;
            PropertyChanged += Record_PropertyChanged;
        }

        /// <summary>
        /// Finds the entity for this period number in the item's collection and reloads it by id
        /// through the data reader. If none is found, it creates an unsaved period with defaults
        /// whose DemandTOUperiod is the enum value one above the period number; for example, number
        /// 2 gives (TouPeriod)3. A null item leaves _touPeriod null.
        /// </summary>
        private void GetTOUPeriod()
        {
            _touPeriod = null;
            if (_rateConsumptionItem != null)
            {
                if (_rateConsumptionItem.RateConsumptionTOUPeriods != null)
                {
                    foreach (var touPeriod in _rateConsumptionItem.RateConsumptionTOUPeriods)
                    {
                        if (touPeriod.TOUPeriod == _touPeriodNumber)
                        {
                            _touPeriod = Application.DataReader.GetRateConsumptionTOUPeriodById(touPeriod.Id);
                            break;
                        }
                    }
                }
                if (_touPeriod == null)
                {
                    _touPeriod = new RateConsumptionTOUPeriod
                        {
                            RateConsumptionItem = _rateConsumptionItem,
                            TOUPeriod = _touPeriodNumber,
                            HasTiers = false, 
                            HasThresholds = false,
                            TierSizesUnit = 0, 
                            ThresholdsCount = 0, 
                            Denominator = 0, 
                            DemandTOUperiod = (TouPeriod)(_touPeriodNumber + 1)
                        };
                }
            }
        }

        /// <summary>
        /// Resizes the list to _thresholdsCount without recording deletions. Trailing entries are
        /// dropped, missing ones are added numbered from Count+1, and then every entry reloads from
        /// the current period. Example: with 4 entries and a count of 2, entries 3 and 4 are
        /// removed and entries 1 and 2 are reread.
        /// </summary>
        private void ReadThresholds()
        {
            while (_thresholds.Count > _thresholdsCount)
            {
                _thresholds.Remove(_thresholds[_thresholds.Count - 1]);
            }
            if (_thresholds.Count < _thresholdsCount)
            {
                for (var i = _thresholds.Count + 1; i <= _thresholdsCount; i++)
                {
                    var viewModel = new RateConsumptionThresholdViewModel(i, this);
                    _thresholds.Add(viewModel);
                }
            }
            foreach (var x in _thresholds)
            {
                x.ReadData(_touPeriod);
            }
        }

        /// <summary>
        /// Unlike ReadThresholds, new entries load at once, and surplus entries go through
        /// RemoveThreshold so that saved thresholds are queued for deletion.
        /// </summary>
        private void EqualizeThresholds()
        {
            while (_thresholds.Count < _thresholdsCount)
            {
                var viewModel = new RateConsumptionThresholdViewModel(_thresholds.Count + 1, this);
                viewModel.ReadData(_touPeriod);
                _thresholds.Add(viewModel);
            }
            while (_thresholds.Count > _thresholdsCount)
            {
                RemoveThreshold(_thresholds[_thresholds.Count - 1]);
            }
        }

        /// <summary>
        /// A threshold with Id &gt; 0 is queued for deletion once, since duplicates by Id are
        /// skipped. Its entity is detached from the period's collection whether or not it was
        /// saved, and then the view model leaves the list.
        /// </summary>
        private void RemoveThreshold(RateConsumptionThresholdViewModel thresholdViewModel)
        {
            if (thresholdViewModel.Threshold != null)
            {
                if (thresholdViewModel.Threshold.Id > 0 && !_thresholdsToBeDeleted.Any(x => x.Id == thresholdViewModel.Threshold.Id))
                {
                    _thresholdsToBeDeleted.Add(thresholdViewModel.Threshold);
                }
                _touPeriod.RateConsumptionThresholds.Remove(thresholdViewModel.Threshold);
            }
            _thresholds.Remove(thresholdViewModel);
        }

        /// <summary>
        /// Ensures ten charge view models exist and reloads each one. threshold_default carries the
        /// previous charge's threshold forward, so a newly created charge inherits it: if charges
        /// 1–3 have thresholds 1, 2 and 2, a new charge 4 gets threshold 2. Existing charges keep
        /// their stored threshold.
        /// </summary>
        private void ReadCharges()
        {
            if (_charges.Count < _chargesCount)
            {
                for (var i = _charges.Count + 1; i <= _chargesCount; i++)
                {
                    var viewModel = new RateConsumptionChargeViewModel(i, this);
                    _charges.Add(viewModel);
                }
            }
            var threshold_default = 1;
            foreach (var x in _charges)
            {
                x.ReadData(_touPeriod, threshold_default);
                threshold_default = x.Threshold;
            }
        }

        /// <summary>
        /// Copies the edited values into the entity, turning HasTiers and HasThresholds back into
        /// booleans.
        /// </summary>
        private void CollectRateValues()
        {
            if (_touPeriod != null)
            {
                _touPeriod.TOUPeriod = TOUPeriodNumber;
                _touPeriod.HasTiers = (HasTiers == 0);
                _touPeriod.HasThresholds = (HasThresholds == 0);
                _touPeriod.TierSizesUnit = TierSizesUnit;
                _touPeriod.Denominator = Denominator;
                _touPeriod.DemandTOUperiod = DemandTOUperiod;
                _touPeriod.ThresholdsCount = ThresholdsCount;
            }
        }

        public void Save()
        {
            // Unmodified periods send no jobs at all.
            if (_touPeriod == null || !_isDirty)
            {
                return;
            }
            CollectRateValues();
            // When HasThresholds is 1, the list collapses to one threshold, with any others queued
            // for deletion, and every charge is set to threshold 1. Those charge changes raise
            // change events, which mark the data dirty again.
            if (HasThresholds == 1)
            {
                _thresholdsCount = 1;
                EqualizeThresholds();
                _touPeriod.ThresholdsCount = _thresholdsCount;
                foreach (var x in _charges)
                {
                    x.Threshold = 1;
                }
            }
            // The period goes in its own job, sent before any threshold or charge is saved.
            var saveUpdateJob = new SaveUpdateJob(_touPeriod, PriorityType.Normal);
            var jobs = new List<IJob> { saveUpdateJob };
            Application.DataEditor.SendJobsToServer(jobs);
            if (_thresholds != null)
            {
                foreach (var x in _thresholds)
                {
                    x.Save();
                }
            }
            if (_charges != null)
            {
                foreach (var charge in _charges)
                {
                    // Only charges with a positive value or size are saved. An all-zero charge
                    // that already exists in storage (Id > 0) is queued once for deletion instead,
                    // and a new all-zero charge is not sent.
                    if (charge.ChargeValue > 0 || charge.SizeValue > 0)
                    {
                        charge.Save();
                    }
                    else if (charge.Charge.Id > 0 && !_chargesToBeDeleted.Any(x => x.Id == charge.Charge.Id))
                    {
                        _chargesToBeDeleted.Add(charge.Charge);
                    }
                }
            }
            // All deletions are sent in one batch after the save jobs. The queues are then cleared
            // so that the same entities are not deleted again on the next save.
            jobs = new List<IJob>();
            foreach (var x in _thresholdsToBeDeleted)
            {
                jobs.Add(new DeleteJob(x, PriorityType.Normal));
            }
            foreach (var x in _chargesToBeDeleted)
            {
                jobs.Add(new DeleteJob(x, PriorityType.Normal));
            }
            Application.DataEditor.SendJobsToServer(jobs);
            _thresholdsToBeDeleted.Clear();
            _chargesToBeDeleted.Clear();
        }

        /// <summary>
        /// Any property change on this object sets the dirty flag here and on the parent.
        /// </summary>
        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }
    }
}

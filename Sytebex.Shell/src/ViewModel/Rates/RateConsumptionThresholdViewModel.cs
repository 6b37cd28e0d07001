/*
 * Holds one numbered threshold row of a time-of-use period for editing. ReadData finds the stored
 * threshold with the matching number in the period, or builds a blank one, and copies its fields
 * into bindable properties, converting the value for display. Save copies the properties back and
 * sends one save job to the server. The property-changed handler forwards each edit to the parent
 * period's SetDataDirty, and it is detached during ReadData so that loading does not count as an
 * edit.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.EditorBase;

namespace Sytebex.Shell.ViewModel.Rates
{
    /// <summary>
    /// View model for one usage threshold of a time-of-use period; edits are reported to the parent
    /// period so it marks itself dirty.
    /// </summary>
    public class RateConsumptionThresholdViewModel : BaseViewModel
    {
        private RateConsumptionTOUPeriod _touPeriod;

        private RateConsumptionTOUPeriodViewModel _parentViewModel;
        /// <summary>
        /// Null until ReadData has run; the parent's RemoveThreshold checks for null before using
        /// it.
        /// </summary>
        private RateConsumptionThreshold _threshold;
        /// <summary>
        /// Key that GetThreshold searches for; it starts as the 1-based position the parent gives,
        /// so the third row looks for ThresholdNumber 3.
        /// </summary>
        private int _thresholdNumber;
        private int _thresholdUnit;
        private int _applyForAll;
        private double _thresholdValue;

        /// <summary>
        /// Only fields and unit properties are set before the handler is attached, so building the
        /// row does not mark the parent dirty.
        /// </summary>
        public RateConsumptionThresholdViewModel(int thresholdNumber, RateConsumptionTOUPeriodViewModel parentViewModel)
        {
            _thresholdNumber = thresholdNumber;
            _parentViewModel = parentViewModel;
            ConsumptionUnit = parentViewModel.ConsumptionUnit;
            DemandUnit = parentViewModel.DemandUnit;
            PropertyChanged += Record_PropertyChanged;
        }

        public RateConsumptionThreshold Threshold
        {
            get { return _threshold; }
        }

        public int ThresholdNumber
        {
            get { return _thresholdNumber; }
            set { Set(() => ThresholdNumber, ref _thresholdNumber, value); }
        }

        public int ThresholdUnit
        {
            get { return _thresholdUnit; }
            set { Set(() => ThresholdUnit, ref _thresholdUnit, value); }
        }

        public int ApplyForAll
        {
            get { return _applyForAll; }
            set { Set(() => ApplyForAll, ref _applyForAll, value); }
        }

        public double ThresholdValue
        {
            get { return _thresholdValue; }
            set { Set(() => ThresholdValue, ref _thresholdValue, value); }
        }

        public Unit ConsumptionUnit { get; private set; }
        public Unit DemandUnit { get; private set; }

        public void SetDataDirty()
        {
            _parentViewModel.SetDataDirty();
        }

        public void ReadData(RateConsumptionTOUPeriod touPeriod)
        {
            // Detached so that the property sets below do not reach the parent's SetDataDirty; it
            // is attached again as the last step.
            PropertyChanged -= Record_PropertyChanged;
            _touPeriod = touPeriod;
            // Units are read again from the parent here, so each read uses the parent's current
            // units rather than those taken in the constructor.
            ConsumptionUnit = _parentViewModel.ConsumptionUnit;
            DemandUnit = _parentViewModel.DemandUnit;
            GetThreshold();
            ThresholdNumber = _threshold.ThresholdNumber;
            ThresholdUnit = _threshold.ThresholdUnit;
            // ApplyForAll is inverted for the view: 0 means true.
            ApplyForAll = _threshold.ApplyForAll ? 0 : 1;
            // With ThresholdUnit 0 the stored value is also divided by the demand unit;
            // CollectRateValues reverses the same conversion, so both must change together.
            ThresholdValue = ThresholdUnit == 0 ?
                _threshold.ThresholdValue.ConvertTo(ConsumptionUnit).ConvertFrom(DemandUnit) : _threshold.ThresholdValue.ConvertTo(ConsumptionUnit);
            PropertyChanged += Record_PropertyChanged;
        }

        private void GetThreshold()
        {
            _threshold = null;
            if (_touPeriod != null)
            {
                if (_touPeriod.RateConsumptionThresholds != null)
                {
                    // The first threshold with a matching number is used, and any later duplicates
                    // are ignored.
                    foreach (var threshold in _touPeriod.RateConsumptionThresholds)
                    {
                        if (threshold.ThresholdNumber == _thresholdNumber)
                        {
                            _threshold = threshold;
                            break;
                        }
                    }
                }
                // When no stored threshold has this number, a blank one is created that applies to
                // all and has value 0; it is not added to the period's collection here.
                if (_threshold == null)
                {
                    _threshold = new RateConsumptionThreshold
                        {
                            RateConsumptionTOUPeriod = _touPeriod, 
                            ThresholdNumber = _thresholdNumber,
                            ThresholdUnit = 0,
                            ApplyForAll = true,
                            ThresholdValue = 0d
                        };
                }
            }
        }

        private void CollectRateValues()
        {
            if (_threshold != null)
            {
                _threshold.ThresholdNumber = ThresholdNumber;
                _threshold.ThresholdUnit = ThresholdUnit;
                _threshold.ApplyForAll = (ApplyForAll == 0);
                // The value is taken from the property at save time. For example, with
                // ThresholdUnit 1 only the consumption conversion is undone, and with 0 the demand
                // step is undone as well.
                _threshold.ThresholdValue = ThresholdUnit == 0 ?
                    ThresholdValue.ConvertFrom(ConsumptionUnit).ConvertTo(DemandUnit) : ThresholdValue.ConvertFrom(ConsumptionUnit);
            }
        }

        /// <summary>
        /// Sends without checking for changes, even for a blank threshold. The parent's Save calls
        /// this for every row, after it has sent the period.
        /// </summary>
        public void Save()
        {
            CollectRateValues();
            var saveUpdateJob = new SaveUpdateJob(_threshold, PriorityType.Normal);
            var jobs = new List<IJob> { saveUpdateJob };
            Application.DataEditor.SendJobsToServer(jobs);
        }

        /// <summary>
        /// Any property change, including ThresholdNumber, marks the parent period dirty.
        /// </summary>
        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }
    }
}

/*
 * Edits one numbered charge of a period by copying a RateConsumptionCharge entity into bindable
 * properties and back. The parent period view model creates it and calls ReadData, which finds or
 * creates the entity and loads unit-converted values. The parent later calls Save, which writes
 * the properties back and sends one save job. Units come from the parent, and after loading, any
 * property change is forwarded to the parent as a dirty mark.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.EditorBase;

namespace Sytebex.Shell.ViewModel.Rates
{
    public class RateConsumptionChargeViewModel : BaseViewModel
    {
        /// <summary>
        /// Period passed to the last ReadData; GetCharge searches its charge collection, and new
        /// charges are attached to it.
        /// </summary>
        private RateConsumptionTOUPeriod _touPeriod;

        private RateConsumptionTOUPeriodViewModel _parentViewModel;
        private RateConsumptionCharge _charge;
        private int _chargeNumber;
        private int _threshold;
        private double _chargeValue;
        private double _sizeValue;
        private int _sizeUnit;
        /// <summary>
        /// Units are copied from the parent here and again in ReadData, so a unit change on the
        /// parent reaches this object only when data is reread.
        /// </summary>
        public RateConsumptionChargeViewModel(int chargeNumber, RateConsumptionTOUPeriodViewModel parentViewModel)
        {
            ChargeNumber = chargeNumber;
            _parentViewModel = parentViewModel;
            ConsumptionUnit = parentViewModel.ConsumptionUnit;
            DemandUnit = parentViewModel.DemandUnit;
            PropertyChanged += Record_PropertyChanged;
        }

        public RateConsumptionCharge Charge
        {
            get { return _charge; }
        }

        public int ChargeNumber
        {
            get { return _chargeNumber; }
            set { Set(() => ChargeNumber, ref _chargeNumber, value); }
        }

        public int Threshold
        {
            get { return _threshold; }
            set { Set(() => Threshold, ref _threshold, value); }
        }

        public double ChargeValue
        {
            get { return _chargeValue; }
            set { Set(() => ChargeValue, ref _chargeValue, value); }
        }

        public double SizeValue
        {
            get { return _sizeValue; }
            set { Set(() => SizeValue, ref _sizeValue, value); }
        }

        public int SizeUnit
        {
            get { return _sizeUnit; }
            set { Set(() => SizeUnit, ref _sizeUnit, value); }
        }

        public Unit ConsumptionUnit { get; private set; }
        public Unit DemandUnit { get; private set; } 

        public void SetDataDirty()
        {
            _parentViewModel.SetDataDirty();
        }

        public void ReadData(RateConsumptionTOUPeriod touPeriod, int threshold_default)
        {
            // Unsubscribed while loading so that assigning the loaded values does not report the
            // charge as dirty; it is re-attached at the end.
            PropertyChanged -= Record_PropertyChanged;
            _touPeriod = touPeriod;
            ConsumptionUnit = _parentViewModel.ConsumptionUnit;
            DemandUnit = _parentViewModel.DemandUnit;
            // GetCharge must run first because every following assignment reads _charge.
            GetCharge(threshold_default);
            ChargeNumber = _charge.ChargeNumber;
            Threshold = _charge.Threshold;
            ChargeValue = _charge.ChargeValue.ConvertFrom(ConsumptionUnit);
            SizeUnit = _charge.SizeUnit;
            // Size is converted last because GetSizeDisplayValue's choice of conversion reads
            // Threshold and SizeUnit, which are set just before.
            SizeValue = GetSizeDisplayValue(_charge.SizeValue); 
            PropertyChanged += Record_PropertyChanged;
        }

        /// <summary>
        /// Decides whether size values also pass through the DemandUnit conversion. With the
        /// parent's HasThresholds at 0, the answer depends on the unit of the threshold whose
        /// number equals this charge's Threshold, and is false if none matches. Otherwise it needs
        /// the parent's HasTiers at 0 and either TierSizesUnit 1, or TierSizesUnit 2 with this
        /// charge's SizeUnit 0.
        /// </summary>
        private bool ApplyHoursUseUnit()
        {
            var fleg = false;
            if (_parentViewModel.HasThresholds == 0)
            {
                var th = _parentViewModel.Thresholds.Where(x => x.ThresholdNumber == Threshold).FirstOrDefault();
                if (th != null)
                {
                    fleg = (th.ThresholdUnit ==1  );
                }
            }
            else
            {
                fleg = (_parentViewModel.HasTiers == 0) && ((_parentViewModel.TierSizesUnit ==1) || (_parentViewModel.TierSizesUnit == 2 && SizeUnit==0));
            }
            return fleg;
        }

        /// <summary>
        /// The stored value is converted to ConsumptionUnit and then, when ApplyHoursUseUnit holds,
        /// from DemandUnit; GetSizeDatabaseValue applies the same steps in reverse order and
        /// direction, so an unedited value round-trips.
        /// </summary>
        private double GetSizeDisplayValue(double value)
        {
            if (ApplyHoursUseUnit())
            {
                return value.ConvertTo(ConsumptionUnit).ConvertFrom(DemandUnit);
            }
            return value.ConvertTo(ConsumptionUnit);
        }

        private double GetSizeDatabaseValue(double value)
        {
            if (ApplyHoursUseUnit())
            { 
                return value.ConvertFrom(ConsumptionUnit).ConvertTo(DemandUnit);
            }
            return value.ConvertFrom(ConsumptionUnit);
        }

        /// <summary>
        /// Takes the charge whose number matches this view model's number. If none exists, it
        /// builds an unsaved charge attached to the period, with zero values, SizeUnit 0 and the
        /// given default threshold. With a null period, _charge stays null.
        /// </summary>
        private void GetCharge(int threshold_default)
        {
            _charge = null;
            if (_touPeriod != null)
            {
                if (_touPeriod.RateConsumptionCharges != null)
                {
                    foreach (var charge in _touPeriod.RateConsumptionCharges)
                    {
                        if (charge.ChargeNumber == _chargeNumber)
                        {
                            _charge = charge;
                            break;
                        }
                    }
                }
                if (_charge == null)
                {
                    _charge = new RateConsumptionCharge
                        {
                            RateConsumptionTOUPeriod = _touPeriod, 
                            ChargeNumber = _chargeNumber,
                            Threshold = threshold_default,
                            ChargeValue = 0.0,
                            SizeValue = 0.0,
                            SizeUnit = 0
                        };
                }
            }
        }

        /// <summary>
        /// Converts ChargeValue and SizeValue in the opposite direction from ReadData before
        /// storing them in the entity.
        /// </summary>
        private void CollectRateValues()
        {
            if (_charge != null)
            {
                _charge.ChargeNumber = ChargeNumber;
                _charge.Threshold = Threshold;
                _charge.ChargeValue = ChargeValue.ConvertTo(ConsumptionUnit);
                _charge.SizeValue = GetSizeDatabaseValue(SizeValue);
                _charge.SizeUnit = SizeUnit;
            }
        }

        /// <summary>
        /// Relies on ReadData having set _charge; the parent period calls this only for charges
        /// whose value or size is positive.
        /// </summary>
        public void Save()
        {
            CollectRateValues();
            var saveUpdateJob = new SaveUpdateJob(_charge, PriorityType.Normal);
            var jobs = new List<IJob> { saveUpdateJob };
            Application.DataEditor.SendJobsToServer(jobs);
        }

        /// <summary>
        /// Any bound property change marks this charge modified and, through the parent chain, the
        /// period and item as well.
        /// </summary>
        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }
    }
}

/*
 * Edits one numbered row of a power-factor charge table that belongs to a
 * RatePowerFactorItemViewModel. ReadData finds the item's charge with the same row number, or
 * builds a zeroed one linked to the item, and copies its values into bindable properties. After
 * loading, any property change marks this row and its parent dirty. Save copies the properties
 * back onto the charge and sends a high-priority SaveUpdateJob, but only when the row changed
 * after the last read.
 */
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.EditorBase;
using System.Collections.Generic;
using System.ComponentModel;

namespace Sytebex.Shell.ViewModel.Rates
{   
    public class RatePFTableChargeViewModel : BaseViewModel
    {
        private RatePowerFactorItem _ratePowerFactorItem;
        private RatePowerFactorItemViewModel _parentViewModel;
        private RatePowerFactorCharge _powerFactorCharge;

        private int _tableRow;
        private double _value1;
        private double _value2;
        private double _value3;

        private bool _isDirty;

        /// <summary>
        /// The row number decides which of the item's charges this row edits. The handler hooked
        /// here turns every later property change into an edit.
        /// </summary>
        public RatePFTableChargeViewModel(int tableRow, RatePowerFactorItemViewModel parentViewModel)
        {
            _tableRow = tableRow;
            _parentViewModel = parentViewModel;

            PropertyChanged += Record_PropertyChanged;
        }

        public RatePowerFactorCharge PowerFactorCharge
        {
            get { return _powerFactorCharge; }
        }

        public int TableRow
        {
            get { return _tableRow; }
            set { Set("TableRow", ref _tableRow, value); }
        }

        public double Value1
        {
            get { return _value1; }
            set { Set("Value1", ref _value1, value); }
        }

        public double Value2
        {
            get { return _value2; }
            set { Set("Value2", ref _value2, value); }
        }

        public double Value3
        {
            get { return _value3; }
            set { Set("Value3", ref _value3, value); }
        }

        /// <summary>
        /// Marking the parent dirty is what lets the parent's Save get past its dirty check and
        /// reach the loop that calls Save on each row.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            _parentViewModel.SetDataDirty();
        }

        public void ReadData(RatePowerFactorItem ratePowerFactorItem)
        {
            // The handler is detached while the loaded values are assigned, so loading does not
            // count as an edit. It is reattached only after the dirty flag is reset.
            PropertyChanged -= Record_PropertyChanged;

            _ratePowerFactorItem = ratePowerFactorItem;

            GetPowerFactorCharge();
            TableRow = _powerFactorCharge.TableRow;
            Value1 = _powerFactorCharge.Value1;
            Value2 = _powerFactorCharge.Value2;
            Value3 = _powerFactorCharge.Value3;

            _isDirty = false;
            PropertyChanged += Record_PropertyChanged;
        }

        /// <summary>
        /// Linear search by TableRow, in which the first match wins. With no match, a new unsaved
        /// charge for this row is created with all three values 0, so rows without stored data can
        /// still be edited. With no item set, the charge stays null.
        /// </summary>
        private void GetPowerFactorCharge()
        {
            _powerFactorCharge = null;
            if (_ratePowerFactorItem != null)
            {
                if (_ratePowerFactorItem.RatePowerFactorCharges != null)
                {
                    foreach (RatePowerFactorCharge item in _ratePowerFactorItem.RatePowerFactorCharges)
                    {
                        if (item.TableRow == _tableRow)
                        {
                            _powerFactorCharge = item;
                            break;
                        }
                    }
                }

                if (_powerFactorCharge == null)
                {
                    _powerFactorCharge = new RatePowerFactorCharge()
                    {
                        RatePowerFactorItem = _ratePowerFactorItem,
                        TableRow = _tableRow,
                        Value1 = 0,
                        Value2 = 0,
                        Value3 = 0
                    };
                }
            }
        }

        private void CollectRateValues()
        {
            if (_powerFactorCharge != null)
            {
                _powerFactorCharge.TableRow = TableRow;
                _powerFactorCharge.Value1 = Value1;
                _powerFactorCharge.Value2 = Value2;
                _powerFactorCharge.Value3 = Value3;
            }
        }

        public void Save()
        {
            // Skips when no charge was read or nothing changed after ReadData.
            if(_powerFactorCharge == null || !_isDirty)
            {
                return;
            }

            // Values must be copied onto the charge before the job is built, because the job is
            // given the charge object itself.
            CollectRateValues();
            SaveUpdateJob saveUpdateJob = new SaveUpdateJob(_powerFactorCharge, PriorityType.High);
            List<IJob> jobs = new List<IJob>() { saveUpdateJob };
            Application.DataEditor.SendJobsToServer(jobs);
        }

        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }
    }
}

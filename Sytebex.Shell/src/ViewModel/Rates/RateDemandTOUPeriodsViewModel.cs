/*
 * Edits the demand settings of a single time-of-use period in a rate demand item, acting as the
 * bindable layer between the editor and a RateDemandTOUPeriod entity. The constructor fixes the
 * period number and takes the units from the parent view model. ReadData finds the entity with
 * that number in the item's period collection, or builds one with default values. It then copies
 * every field into properties, converting demand quantities into the display unit, with the change
 * handler detached so loading does not count as an edit. After that, any property change marks
 * this view model and its parent dirty. Save runs only when the data is dirty: it writes the
 * properties back with the inverse conversions and sends one save/update job to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

using Sytebex.Data.Model;

using Sytebex.Shell.ViewModel.EditorBase;


using Sytebex.BusinessLogic.Extensions;

namespace Sytebex.Shell.ViewModel.Rates
{
    public class RateDemandTOUPeriodsViewModel : BaseViewModel
    {
        #region Members
            /// <summary>
            /// The element of the rate that is being edited and has been loaded from the database. THIS OBJECT
            /// MUST BE READ ONLY AT ALL TIMES TO PREVENT UNSAVED CHANGES TO THE RATE OBJECT.
            /// EVERY CHANGE TO THE RATE OBJECT MUST GO TO THE SERVER
            /// </summary>
            private RateDemandItem _rateDemandItem;

            /// <summary>
            /// Parent editor for the whole demand item; it supplies the units and receives the
            /// dirty flag from SetDataDirty.
            /// </summary>
            private RateDemandItemViewModel _parentViewModel;
            /// <summary>
            /// The entity for this period, either found or created by GetTOUPeriod. It stays null
            /// until ReadData runs, and CollectRateValues is the only method here that writes to
            /// it.
            /// </summary>
            private RateDemandTOUPeriod _touPeriod;

            /// <summary>
            /// Key used to pick this period out of RateDemandTOUPeriods. It is set once in the
            /// constructor and written back to the entity on save.
            /// </summary>
            private int _touPeriodNumber;
            private bool _checkIfDemandIsBilled;
            private double _billedIfGreaterThen;
            private bool _billedDemandIsCalculated;
            private bool _considerThresholdDemand;
            private double _thresholdDemandAmount;
            private bool _considerMinDemand;
            private double _minDemandAmount;
            private bool _considerMinOfContract;
            private double _minOfContractAmount;
            private bool _considerCurrMonthRatchet;
            private double _currMonthRatchetAmount;
            private bool _ratchet1Active;
            private double _ratchet1Amount;
            private int _ratchet1PeriodType;
            private int _ratchet1NumOfMonths;
            private DateTime _ratchet1From;
            private DateTime _ratchet1To;
            private bool _ratchet2Active;
            private double _ratchet2Amount;
            private int _ratchet2PeriodType;
            private int _ratchet2NumOfMonths;
            private DateTime _ratchet2From;
            private DateTime _ratchet2To;
            private double _charge1;
            private double _size1;
            private double _charge2;
            private double _size2;
            private double _charge3;
            private double _size3;
            private double _charge4;
            private double _size4;
            private double _charge5;
            private double _size5;

            private bool _applyDemandCredit;

            /// <summary>
            /// True once any bound property has changed since the last ReadData. Save sends nothing
            /// while it is false.
            /// </summary>
            private bool _isDirty;
        #endregion

        #region Constructor
            /// <summary>
            /// Takes the units from the parent right away, so bindings have units before ReadData
            /// is called. The change handler is attached here, which means edits made before
            /// ReadData already set the dirty flag.
            /// </summary>
            public RateDemandTOUPeriodsViewModel(int touPeriodNumber, RateDemandItemViewModel parentViewModel)
            {
                _touPeriodNumber = touPeriodNumber;

                _parentViewModel = parentViewModel;

                ConsumptionUnit = parentViewModel.ConsumptionUnit;
                DemandUnit = parentViewModel.DemandUnit;

                // ReadData detaches and reattaches this same handler, so there is only ever one
                // subscription no matter how often data is reloaded.
                this.PropertyChanged += Record_PropertyChanged;
            }
        #endregion

        #region Properties

            /// <summary>
            /// Exposes the entity being edited. It is null until ReadData has run.
            /// </summary>
            public RateDemandTOUPeriod TOUPeriodItem
            {
                get { return _touPeriod; }
            }

            public int TOUPeriodNumber
            {
                get
                {
                    return _touPeriodNumber;
                }
            }

            /// <summary>
            /// Each bound property below raises PropertyChanged through Set. Record_PropertyChanged
            /// turns that into a dirty mark, so adding a property here is enough to have its edits
            /// saved, as long as ReadData and CollectRateValues copy it too.
            /// </summary>
            public bool CheckIfDemandIsBilled
            {
                get { return _checkIfDemandIsBilled; }
                set { this.Set("CheckIfDemandIsBilled", ref _checkIfDemandIsBilled, value); }
            }

            /// <summary>
            /// Shown in DemandUnit. The entity stores the unconverted value, and the conversion
            /// happens in ReadData and CollectRateValues.
            /// </summary>
            public double BilledIfGreaterThen
            {
                get { return _billedIfGreaterThen; }
                set { this.Set("BilledIfGreaterThen", ref _billedIfGreaterThen, value); }
            }

            public bool BilledDemandIsCalculated
            {
                get { return _billedDemandIsCalculated; }
                set { this.Set("BilledDemandIsCalculated", ref _billedDemandIsCalculated, value); }
            }

            public bool ConsiderThresholdDemand
            {
                get { return _considerThresholdDemand; }
                set { this.Set("ConsiderThresholdDemand", ref _considerThresholdDemand, value); }
            }

            public double ThresholdDemandAmount
            {
                get { return _thresholdDemandAmount; }
                set { this.Set("ThresholdDemandAmount", ref _thresholdDemandAmount, value); }
            }

            public bool ConsiderMinDemand
            {
                get { return _considerMinDemand; }
                set { this.Set("ConsiderMinDemand", ref _considerMinDemand, value); }
            }

            public double MinDemandAmount
            {
                get { return _minDemandAmount; }
                set { this.Set("MinDemandAmount", ref _minDemandAmount, value); }
            }

            public bool ConsiderMinOfContract
            {
                get { return _considerMinOfContract; }
                set { this.Set("ConsiderMinOfContract", ref _considerMinOfContract, value); }
            }

            /// <summary>
            /// Copied to and from the entity with no unit conversion, unlike the demand amounts
            /// above.
            /// </summary>
            public double MinOfContractAmount
            {
                get { return _minOfContractAmount; }
                set { this.Set("MinOfContractAmount", ref _minOfContractAmount, value); }
            }

            public bool ConsiderCurrMonthRatchet
            {
                get { return _considerCurrMonthRatchet; }
                set { this.Set("ConsiderCurrMonthRatchet", ref _considerCurrMonthRatchet, value); }
            }

            public double CurrMonthRatchetAmount
            {
                get { return _currMonthRatchetAmount; }
                set { this.Set("CurrMonthRatchetAmount", ref _currMonthRatchetAmount, value); }
            }

            public bool Ratchet1Active
            {
                get { return _ratchet1Active; }
                set { this.Set("Ratchet1Active", ref _ratchet1Active, value); }
            }

            /// <summary>
            /// The ratchet amounts and the current-month ratchet amount skip unit conversion in
            /// both directions.
            /// </summary>
            public double Ratchet1Amount
            {
                get { return _ratchet1Amount; }
                set { this.Set("Ratchet1Amount", ref _ratchet1Amount, value); }
            }

            /// <summary>
            /// An integer form of RatchetPeriodType. New periods get ContractYear cast to int.
            /// </summary>
            public int Ratchet1PeriodType
            {
                get { return _ratchet1PeriodType; }
                set { this.Set("Ratchet1PeriodType", ref _ratchet1PeriodType, value); }
            }

            public int Ratchet1NumOfMonths
            {
                get { return _ratchet1NumOfMonths; }
                set { this.Set("Ratchet1NumOfMonths", ref _ratchet1NumOfMonths, value); }
            }

            public DateTime Ratchet1From
            {
                get { return _ratchet1From; }
                set { this.Set("Ratchet1From", ref _ratchet1From, value); }
            }

            public DateTime Ratchet1To
            {
                get { return _ratchet1To; }
                set { this.Set("Ratchet1To", ref _ratchet1To, value); }
            }

            public bool Ratchet2Active
            {
                get { return _ratchet2Active; }
                set { this.Set("Ratchet2Active", ref _ratchet2Active, value); }
            }

            public double Ratchet2Amount
            {
                get { return _ratchet2Amount; }
                set { this.Set("Ratchet2Amount", ref _ratchet2Amount, value); }
            }

            public int Ratchet2PeriodType
            {
                get { return _ratchet2PeriodType; }
                set { this.Set("Ratchet2PeriodType", ref _ratchet2PeriodType, value); }
            }

            public int Ratchet2NumOfMonths
            {
                get { return _ratchet2NumOfMonths; }
                set { this.Set("Ratchet2NumOfMonths", ref _ratchet2NumOfMonths, value); }
            }

            public DateTime Ratchet2From
            {
                get { return _ratchet2From; }
                set { this.Set("Ratchet2From", ref _ratchet2From, value); }
            }

            public DateTime Ratchet2To
            {
                get { return _ratchet2To; }
                set { this.Set("Ratchet2To", ref _ratchet2To, value); }
            }

            /// <summary>
            /// Charges are converted the opposite way to sizes: ConvertFrom on load and ConvertTo
            /// on save. Sizes use ConvertTo on load and ConvertFrom on save. Keep that mirrored
            /// pairing if either side changes.
            /// </summary>
            public double Charge1
            {
                get { return _charge1; }
                set { this.Set("Charge1", ref _charge1, value); }
            }

            public double Size1
            {
                get { return _size1; }
                set { this.Set("Size1", ref _size1, value); }
            }

            public double Charge2
            {
                get { return _charge2; }
                set { this.Set("Charge2", ref _charge2, value); }
            }

            public double Size2
            {
                get { return _size2; }
                set { this.Set("Size2", ref _size2, value); }
            }

            public double Charge3
            {
                get { return _charge3; }
                set { this.Set("Charge3", ref _charge3, value); }
            }

            public double Size3
            {
                get { return _size3; }
                set { this.Set("Size3", ref _size3, value); }
            }

            public double Charge4
            {
                get { return _charge4; }
                set { this.Set("Charge4", ref _charge4, value); }
            }

            public double Size4
            {
                get { return _size4; }
                set { this.Set("Size4", ref _size4, value); }
            }

            public double Charge5
            {
                get { return _charge5; }
                set { this.Set("Charge5", ref _charge5, value); }
            }

            public double Size5
            {
                get { return _size5; }
                set { this.Set("Size5", ref _size5, value); }
            }

            public bool ApplyDemandCredit
            {
                get { return _applyDemandCredit; }
                set { this.Set("ApplyDemandCredit", ref _applyDemandCredit, value); }
            }

            /// <summary>
            /// Refreshed from the parent in ReadData. In this class only DemandUnit is used for
            /// conversion.
            /// </summary>
            public Unit ConsumptionUnit { get; private set; }
            public Unit DemandUnit { get; private set; }

            /// <summary>
            /// Marks this period dirty and passes the mark up to the parent, so the parent learns
            /// of unsaved changes in any of its periods.
            /// </summary>
            public void SetDataDirty()
            {
                _isDirty = true;
                _parentViewModel.SetDataDirty();
            }

        #endregion

        #region Methods
            /// <summary>
            /// Reads the details of a given entity and loads those values into the ViewModel
            /// </summary>
            /// <param name="RateDemandItem">The demand item whose TOU period details are to be edited or updated</param>
            public void ReadData(RateDemandItem RateDemandItem)
            {
                // Detached so the property assignments below do not mark the data dirty. It is
                // reattached at the end of the method.
                this.PropertyChanged -= Record_PropertyChanged;

                // The item must not be null: if it is, GetTOUPeriod leaves _touPeriod null, and
                // every read from _touPeriod below relies on it being set.
                _rateDemandItem = RateDemandItem;

                // The units are read again from the parent, since they may have changed since
                // construction. This must happen before the conversions below, which use
                // DemandUnit.
                ConsumptionUnit = _parentViewModel.ConsumptionUnit;
                DemandUnit = _parentViewModel.DemandUnit;

                // After this call _touPeriod is either the existing entity for this period number
                // or a new default one, as long as the item is not null.
                GetTOUPeriod();

                CheckIfDemandIsBilled = _touPeriod.CheckIfDemandIsBilled;
                // Demand quantities are converted into the display unit for editing.
                // CollectRateValues undoes this with ConvertFrom when saving.
                BilledIfGreaterThen = _touPeriod.BilledIfGreaterThen.ConvertTo(DemandUnit);
                BilledDemandIsCalculated = _touPeriod.BilledDemandIsCalculated;

                ConsiderThresholdDemand = _touPeriod.ConsiderThresholdDemand;
                ThresholdDemandAmount = _touPeriod.ThresholdDemandAmount.ConvertTo(DemandUnit);

                ConsiderMinDemand = _touPeriod.ConsiderMinDemand;
                MinDemandAmount = _touPeriod.MinDemandAmount.ConvertTo(DemandUnit);

                ConsiderMinOfContract = _touPeriod.ConsiderMinOfContract;
                // Passed through unchanged. A new period starts at 100 here and for
                // CurrMonthRatchetAmount, while the other amounts start at 0.
                MinOfContractAmount = _touPeriod.MinOfContractAmount;

                ConsiderCurrMonthRatchet = _touPeriod.ConsiderCurrMonthRatchet;
                CurrMonthRatchetAmount = _touPeriod.CurrMonthRatchetAmount;

                Ratchet1Active = _touPeriod.Ratchet1Active;
                Ratchet1Amount = _touPeriod.Ratchet1Amount;

                Ratchet1PeriodType = _touPeriod.Ratchet1PeriodType;
                Ratchet1NumOfMonths = _touPeriod.Ratchet1NumOfMonths;
                Ratchet1From = _touPeriod.Ratchet1From;
                Ratchet1To = _touPeriod.Ratchet1To;

                Ratchet2Active = _touPeriod.Ratchet2Active;
                Ratchet2Amount = _touPeriod.Ratchet2Amount;

                Ratchet2PeriodType = _touPeriod.Ratchet2PeriodType;
                Ratchet2NumOfMonths = _touPeriod.Ratchet2NumOfMonths;
                Ratchet2From = _touPeriod.Ratchet2From;
                Ratchet2To = _touPeriod.Ratchet2To;

                ApplyDemandCredit = _touPeriod.ApplyDemandCredit;

                // Charge gets ConvertFrom and Size gets ConvertTo. The reverse pair appears in
                // CollectRateValues.
                Charge1 = _touPeriod.Charge1.ConvertFrom(DemandUnit);
                Size1 = _touPeriod.Size1.ConvertTo(DemandUnit);
                Charge2 = _touPeriod.Charge2.ConvertFrom(DemandUnit);
                Size2 = _touPeriod.Size2.ConvertTo(DemandUnit);
                Charge3 = _touPeriod.Charge3.ConvertFrom(DemandUnit);
                Size3 = _touPeriod.Size3.ConvertTo(DemandUnit);
                Charge4 = _touPeriod.Charge4.ConvertFrom(DemandUnit);
                Size4 = _touPeriod.Size4.ConvertTo(DemandUnit);
                Charge5 = _touPeriod.Charge5.ConvertFrom(DemandUnit);
                Size5 = _touPeriod.Size5.ConvertTo(DemandUnit);

                // Cleared after loading, so a freshly loaded record counts as unmodified and Save
                // will skip it until the user edits something.
                _isDirty = false;
                this.PropertyChanged += Record_PropertyChanged;
            }

            
            /// <summary>
            /// Finds the period entity whose TOUPeriod equals _touPeriodNumber, and creates a
            /// default entity when none exists. For example, if the item has periods 1 and 3 and
            /// this view model is for period 2, the loop finds nothing and a new period 2 is built.
            /// </summary>
            private void GetTOUPeriod()
            {
                // Cleared first so a reload never reuses the entity from an earlier item.
                _touPeriod = null;

                // With no item, _touPeriod stays null and no default is built.
                if (_rateDemandItem != null)
                {
                    // A null collection is handled the same way as an empty one: the code falls
                    // through to creating a default period.
                    if (_rateDemandItem.RateDemandTOUPeriods != null)
                    {
                        foreach (RateDemandTOUPeriod TOUPeriod in _rateDemandItem.RateDemandTOUPeriods)
                        {
                            // The first match wins. If the collection holds more than one entry
                            // with the same number, only the first is ever edited.
                            if (TOUPeriod.TOUPeriod == _touPeriodNumber)
                            {
                                _touPeriod = TOUPeriod;
                                break;
                            }
                        }
                    }
                    
                    if (_touPeriod == null)
                    {
                        // The new entity is linked to the item through RateDemandItem and given
                        // this period number. It reaches the server only if Save later finds the
                        // data dirty.
                        _touPeriod = new RateDemandTOUPeriod()
                        {
                            RateDemandItem = _rateDemandItem,

                            TOUPeriod = _touPeriodNumber,

                            CheckIfDemandIsBilled = false,
                            BilledIfGreaterThen = 0,
                            BilledDemandIsCalculated = false,

                            ConsiderThresholdDemand = false,
                            ThresholdDemandAmount = 0,

                            ConsiderMinDemand = false,
                            MinDemandAmount = 0,

                            ConsiderMinOfContract = false,
                            MinOfContractAmount = 100,

                            ConsiderCurrMonthRatchet = false,
                            CurrMonthRatchetAmount = 100,

                            Ratchet1Active = false,
                            Ratchet1Amount = 0,

                            Ratchet1PeriodType = (int)RatchetPeriodType.ContractYear,
                            Ratchet1NumOfMonths = 12,
                            Ratchet1From = DateTime.Parse("1/1/2000"),
                            Ratchet1To = DateTime.Parse("1/1/2000"),

                            Ratchet2Active = false,
                            Ratchet2Amount = 0,

                            Ratchet2PeriodType = (int)RatchetPeriodType.ContractYear,
                            Ratchet2NumOfMonths = 12,
                            Ratchet2From = DateTime.Parse("1/1/2000"),
                            Ratchet2To = DateTime.Parse("1/1/2000"),

                            ApplyDemandCredit = false,

                            Charge1 = 0,
                            Size1 = 0,
                            Charge2 = 0,
                            Size2 = 0,
                            Charge3 = 0,
                            Size3 = 0,
                            Charge4 = 0,
                            Size4 = 0,
                            Charge5 = 0,
                            Size5 = 0
                        };
                    }
                }
            }

            /// <summary>
            /// Collects the values from the ViewModel and loads them into the TOU period
            /// </summary>
            private void CollectRateValues()
            {
                // Does nothing when no entity was loaded. Save already checks this, so the guard
                // only matters for other callers.
                if (_touPeriod != null)
                {
                    // Writes the period number again, so the entity always carries the number this
                    // view model was built for.
                    _touPeriod.TOUPeriod = TOUPeriodNumber;

                    _touPeriod.CheckIfDemandIsBilled = CheckIfDemandIsBilled;
                    // The inverse of the ConvertTo in ReadData, so the entity goes back to holding
                    // unconverted amounts.
                    _touPeriod.BilledIfGreaterThen = BilledIfGreaterThen.ConvertFrom(DemandUnit);
                    _touPeriod.BilledDemandIsCalculated = BilledDemandIsCalculated;

                    _touPeriod.ConsiderThresholdDemand = ConsiderThresholdDemand;
                    _touPeriod.ThresholdDemandAmount = ThresholdDemandAmount.ConvertFrom(DemandUnit);

                    _touPeriod.ConsiderMinDemand = ConsiderMinDemand;
                    _touPeriod.MinDemandAmount = MinDemandAmount.ConvertFrom(DemandUnit);

                    _touPeriod.ConsiderMinOfContract = ConsiderMinOfContract;
                    // Passed through unconverted, matching how ReadData loads it.
                    _touPeriod.MinOfContractAmount = MinOfContractAmount;

                    _touPeriod.ConsiderCurrMonthRatchet = ConsiderCurrMonthRatchet;
                    _touPeriod.CurrMonthRatchetAmount = CurrMonthRatchetAmount;   

                    _touPeriod.Ratchet1Active = Ratchet1Active;
                    _touPeriod.Ratchet1Amount = Ratchet1Amount;

                    _touPeriod.Ratchet1PeriodType = Ratchet1PeriodType;
                    _touPeriod.Ratchet1NumOfMonths = Ratchet1NumOfMonths;
                    _touPeriod.Ratchet1From = Ratchet1From;
                    _touPeriod.Ratchet1To = Ratchet1To;

                    _touPeriod.Ratchet2Active = Ratchet2Active;
                    _touPeriod.Ratchet2Amount = Ratchet2Amount;

                    _touPeriod.Ratchet2PeriodType = Ratchet2PeriodType;
                    _touPeriod.Ratchet2NumOfMonths = Ratchet2NumOfMonths;
                    _touPeriod.Ratchet2From = Ratchet2From;
                    _touPeriod.Ratchet2To = Ratchet2To;

                    _touPeriod.ApplyDemandCredit = ApplyDemandCredit;

                    // The inverse of ReadData: charges use ConvertTo and sizes use ConvertFrom. If
                    // these were swapped, each save and reload would shift the stored values by
                    // the conversion factor.
                    _touPeriod.Charge1 = Charge1.ConvertTo(DemandUnit);
                    _touPeriod.Size1 = Size1.ConvertFrom(DemandUnit);
                    _touPeriod.Charge2 = Charge2.ConvertTo(DemandUnit);
                    _touPeriod.Size2 = Size2.ConvertFrom(DemandUnit);
                    _touPeriod.Charge3 = Charge3.ConvertTo(DemandUnit);
                    _touPeriod.Size3 = Size3.ConvertFrom(DemandUnit);
                    _touPeriod.Charge4 = Charge4.ConvertTo(DemandUnit);
                    _touPeriod.Size4 = Size4.ConvertFrom(DemandUnit);
                    _touPeriod.Charge5 = Charge5.ConvertTo(DemandUnit);
                    _touPeriod.Size5 = Size5.ConvertFrom(DemandUnit);
                }
            }

            /// <summary>
            /// Sends this period to the server, but only after ReadData has set _touPeriod and a
            /// property has changed since. Otherwise it does nothing.
            /// </summary>
            public void Save()
            {
                if (_touPeriod != null && _isDirty)
                {
                    // The entity is updated only here, just before sending, which keeps edits out
                    // of the loaded object until a save actually happens.
                    CollectRateValues();
                    
                    // Wraps the entity in a normal-priority save/update job. Whether it is
                    // inserted or updated is decided by the job and the server.
                    var saveUpdateJob = new Sytebex.Data.Jobs.SaveUpdateJob(_touPeriod, PriorityType.Normal);

                    var jobs = new List<Data.Jobs.IJob>() { saveUpdateJob };
                    // The job list always holds exactly one job, for this period.
                    Application.DataEditor.SendJobsToServer(jobs);
                }
            }

            /// <summary>
            /// Runs for every PropertyChanged raised on this instance, whatever the property name.
            /// The only exception is while ReadData has the handler detached.
            /// </summary>
            private void Record_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                SetDataDirty();
            }
        #endregion
    }
}

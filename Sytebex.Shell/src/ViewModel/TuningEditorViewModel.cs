/*
 * Drives the tuning editor for one meter. Assigning MeterId loads the meter, its tunings and the
 * TOU types it has data for, and choosing a TOU type and period selects the matching tuning and
 * hands it to TuningViewModel. The shared isUpdating flag stops SetTuningByTou, and stops the
 * manual and closed setters from writing back, while data is loading or a tuning is being applied.
 * Pending edits are saved through TuningViewModel before each TOU switch, each reload and each
 * editor or navigation change. The tune-by-sum and closed flags are written to the meter only when
 * they differ from its stored values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Service;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting;

namespace Sytebex.Shell.ViewModel
{
    using Sytebex.Data.Infrastructure;
    using Sytebex.Data.Reporting;
    using Sytebex.UI.Infrastructure.Utils;

    public class TuningEditorViewModel : BaseViewModel
    {
        #region Fields

        private bool hasConsumption;
        private bool hasDemand;
        /// <summary>
        /// Set during ReadData and SetTuningByTou. While it is true, SetTuningByTou returns at
        /// once, and the IsManualTune and IsTuningClosed setters only store their value.
        /// </summary>
        private bool isUpdating;
        private TuningType tuningType;
        /// <summary>
        /// Once set true, forces hasDemand on after every meter load, whatever the data reader
        /// reports.
        /// </summary>
        private bool HasDemandOverride;
        private Meter m_meter;
        #endregion


        /// <summary>
        /// Builds the lookup lists, the tuning view model and two chart view models (the second
        /// fixed to outdoor temperature), and subscribes to modification messages. Data is read
        /// only later, when MeterId is assigned.
        /// </summary>
        public TuningEditorViewModel(TuningView _parent, TuningType _tuningType = TuningType.PreRetrofit)
        {
            Parent = _parent;
            tuningType = _tuningType;

            TouTypes = new System.ComponentModel.BindingList<LookUpEntry<TouType>>();
            TouPeriods = new System.ComponentModel.BindingList<LookUpEntry<TouPeriod>>();
            TuningCharts = new System.ComponentModel.BindingList<LookUpEntry<TuningChartItem>>();
            ConfidenceLevels = new BindingList<LookUpEntry<int>>();

            // Confidence levels are 68%, followed by 70% to 100% in steps of 5, giving eight
            // entries.
            this.ConfidenceLevels.Add(new LookUpEntry<int>(68, string.Format("{0}%", 68)));
            for (int i = 70; i <= 100; i += 5)
            {
                this.ConfidenceLevels.Add(new LookUpEntry<int>(i, string.Format("{0}%", i)));
            }

            this.TuningViewModel = new TuningViewModel(this);
            TuningChartViewModel = new TuningChartViewModel(this);
            TuningChart2ViewModel = new TuningChartViewModel(this, TuningChartKind.OutdoorTemp);

            RegisterProperty("IsTuningClosed");

            Messages.Event.ModificationUpdated.Register(this, ModificationUpdatedMessageHandler);

            // Goes through the property so that the override and the cached flag both start false.
            HasDemand = false;
        }

        /// <summary>
        /// Set by a modification message for this meter. It makes the next MeterId assignment
        /// reload even when the id is unchanged, and ReadData clears it.
        /// </summary>
        public bool RereadDataBeforeNextDisplay { get; set; }


        public TuningView Parent { get; private set; }

        public TuningType TuningType => this.tuningType;

        public Utility MeterUtility { get; private set; }

        /// <summary>
        /// The getter returns only the override. The setter also overwrites the cached flag that
        /// ReadData uses to filter demand tunings.
        /// </summary>
        public bool HasDemand
        {
            get { return this.HasDemandOverride; }
            set
            {
                this.HasDemandOverride = value;
                this.hasDemand = value;
            }
        }

        public string MeterName => this.Meter?.Name ?? "";

        /// <summary>
        /// Cached, and reloaded whenever the cache is empty or holds an id other than MeterId. Each
        /// reload refreshes hasConsumption and hasDemand through out parameters, and then the
        /// override is applied.
        /// </summary>
        internal Meter Meter
        {
            get
            {
                if (this.m_meter == null || this.m_meter.Id != this.MeterId)
                {
                    this.m_meter = Application.DataReader.GetMeterByIdForTuning(this.MeterId, out this.hasConsumption, out this.hasDemand);
                    if (this.HasDemandOverride)
                    {
                        this.hasDemand = true;
                    }
                }

                return this.m_meter;
            }
        }

        public TuningViewModel TuningViewModel { get; }

        public TuningChartViewModel TuningChartViewModel { get; }

        public TuningChartViewModel TuningChart2ViewModel { get; }

        public System.ComponentModel.BindingList<LookUpEntry<TouType>> TouTypes { get; }

        public System.ComponentModel.BindingList<LookUpEntry<TouPeriod>> TouPeriods { get; }

        public System.ComponentModel.BindingList<LookUpEntry<TuningChartItem>> TuningCharts { get; }

        public BindingList<LookUpEntry<int>> ConfidenceLevels { get; }

        public IList<Tuning> Tunings => this._tunings;

        /// <summary>
        /// All valid tunings 
        /// </summary>
        private IList<Tuning> _tunings;

        private bool _isMovingSa;

        /// <summary>
        /// Show standard error check box selected value
        /// </summary>
        private bool _showSEE;

        /// <summary>
        /// Selected chart in a grid
        /// </summary>
        private TuningChartItem _tuningChart;

        /// <summary>
        /// Selected tou type
        /// </summary>
        private TouType _touType;

        /// <summary>
        /// Selected tou period
        /// </summary>
        private TouPeriod _touPeriod;

        /// <summary>
        /// Selected "tune by sum of tou" value
        /// </summary>
        private bool _isTuneBySumTou;

        /// <summary>
        /// Selected "manual tune" value
        /// </summary>
        private bool _isManualTune;

        /// <summary>
        /// Selected "closed tuning" value
        /// </summary>
        private bool _isTuningClosed;

        /// <summary>
        /// Selected "usage per day" value
        /// </summary>
        private bool _isUsageDay;

        /// <summary>
        /// Tuning meter identifier
        /// </summary>
        private long _meterId;

        private int _ConfidenceLevel = 68;

        public bool IsMovingSa
        {
            get
            {
                return _isMovingSa;
            }
            set
            {
                if (Set(() => IsMovingSa, ref _isMovingSa, value))
                {
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Reads false whenever SEE is not available for the current chart, even if the stored
        /// choice is true.
        /// </summary>
        public bool ShowSEE
        {
            get
            {
                return _showSEE && ShowSeeVisible;
            }
            set
            {
                if (Set(() => ShowSEE, ref _showSEE, value))
                {
                    UpdateView();
                }
            }
        }

        public bool ShowSeeVisible
        {
            get
            {
                // Available only for cooling or heating degree-day charts, and only while moving
                // SA is off. _tuningChart must be set before this is read.
                return (this._tuningChart.ChartKind == TuningChartKind.CoolingDD || this._tuningChart.ChartKind == TuningChartKind.HeatingDD) && !this._isMovingSa;
            }
        }

        public int ConfidenceLevel
        {
            get
            {
                return this._ConfidenceLevel;
            }
            set
            {
                if (Set(() => ConfidenceLevel, ref _ConfidenceLevel, value))
                {
                    this.UpdateView();
                }
            }
        }

        /// <summary>
        /// ShowSEE already includes ShowSeeVisible, so this always equals ShowSEE.
        /// </summary>
        public bool ConfidenceLevelVisible
        {
            get
            {
                return this.ShowSeeVisible && this.ShowSEE;
            }
        }

        public TuningChartItem TuningChart
        {
            get
            {
                return _tuningChart;
            }
            set
            {
                if (Set(() => TuningChart, ref _tuningChart, value))
                {
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Saves pending edits before switching, and rebuilds the periods only when the value
        /// really changes. The degree-day charts are renamed on every assignment, including an
        /// unchanged one.
        /// </summary>
        public TouType TouType
        {
            get
            {
                return _touType;
            }
            set
            {
                if (value != _touType)
                {
                    Save();
                }

                if (Set(() => TouType, ref _touType, value))
                {
                    ResetTouPeriods();
                }

                ResetChartKindNames();
            }
        }

        /// <summary>
        /// Saves before a different period is taken, then loads the tuning for the new type and
        /// period.
        /// </summary>
        public TouPeriod TouPeriod
        {
            get
            {
                return _touPeriod;
            }
            set
            {
                if (value != _touPeriod)
                {
                    Save();
                }

                if (Set(() => TouPeriod, ref _touPeriod, value))
                {
                    SetTuningByTou();
                }
            }
        }

        public bool IsTuneBySumTou
        {
            get
            {
                return _isTuneBySumTou;
            }
            set
            {
                if (Set(() => IsTuneBySumTou, ref _isTuneBySumTou, value))
                {
                    UpdateTuneBySumTou();
                }
            }
        }

        /// <summary>
        /// While isUpdating is set, as when SetTuningByTou copies the flag from a tuning, only the
        /// value is stored.
        /// </summary>
        public bool IsManualTune
        {
            get
            {
                return _isManualTune;
            }
            set
            {
                if (Set(() => IsManualTune, ref _isManualTune, value) && !isUpdating)
                {
                    if (this.TuningViewModel?.Tuning != null)
                    {
                        // When the new value differs from the tuning's own flag, dirtiness is
                        // checked both before and after the tuning is updated from the editor.
                        if (_isManualTune != this.TuningViewModel.Tuning.IsManual)
                        {
                            this.TuningViewModel.VerifyDataDirty();
                        }
                        this.TuningViewModel.UpdateTuning();
                        this.TuningViewModel.UpdateProperties();
                        this.TuningViewModel.VerifyDataDirty();
                        this.Update();
                    }
                }
            }
        }

        public bool IsTuningClosed
        {
            get
            {
                return _isTuningClosed;
            }
            set
            {
                // Set only when a loaded tuning is being reopened, so that the user can be asked
                // to confirm after the change is stored.
                var lastValue = false;

                if (value != this._isTuningClosed)
                {
                    if (this.TuningViewModel?.Tuning != null)
                    {
                        if (value)
                        {
                            // Closing first force-saves pending edits or a changed equation,
                            // before the closed flag is written to the meter.
                            if (this.TuningViewModel.IsDirty || this.TuningViewModel.EquationIsChanged)
                            {
                                this.TuningViewModel.Save(force: true);
                            }
                        }
                        else
                        {
                            lastValue = true;
                        }
                    }
                }


                // The meter flag is persisted only outside loading; during ReadData the value is
                // just mirrored from the meter.
                if (Set(() => IsTuningClosed, ref _isTuningClosed, value) && !isUpdating)
                {
                    if (this.TuningViewModel?.Tuning != null)
                    {
                        this.UpdateTuningClosed();
                    }
                }

                // Reopening a tuning whose equation has changed asks for confirmation. Answering
                // No sets the flag back to closed and persists that again.
                if (lastValue && this.TuningViewModel.EquationIsChanged)
                {
                    if (XtraMessageBox.Show(
                        Application.WinFormsContainer.MainForm,
                        string.Format(Strings.TuningEquationRecalculated,
                        Environment.NewLine),
                        Strings.Warning,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        Set(() => IsTuningClosed, ref _isTuningClosed, true); // Restore last value

                        if (!isUpdating)
                        {
                            if (this.TuningViewModel?.Tuning != null)
                            {
                                this.UpdateTuningClosed();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the flag directly, with no change notification, no saving and no confirmation.
        /// </summary>
        public void SetTuningClosedFlag(bool value)
        {
            _isTuningClosed = value;
        }

        public bool IsUsageDay
        {
            get
            {
                return _isUsageDay;
            }
            set
            {
                if (Set(() => IsUsageDay, ref _isUsageDay, value))
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// Assigning a new id, or the same id after RereadDataBeforeNextDisplay was set, stores the
        /// id and reloads everything through ReadData.
        /// </summary>
        public long MeterId
        {
            get
            {
                return _meterId;
            }
            set
            {
                if (_meterId != value || this.RereadDataBeforeNextDisplay)
                {
                    _meterId = value;
                    ReadData();
                }
            }
        }

        #region Methods

        /// <summary>
        /// Saves only when the main form's navigation is in the meter state. The main form must be
        /// an OCMainForm.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            if ((Application.WinFormsContainer.MainForm as OCMainForm).ViewModel.Navigation.NavigationState == EditorNavigationState.Meter)
            {
                Save();
            }
        }

        public void BeforeEditorChangeTask(EditorChangeMessage editorChangeMessage)
        {
            Save();
        }

        /// <summary>
        /// Reloads the meter, its tunings and the TOU lists, then applies the matching tuning once
        /// loading is finished.
        /// </summary>
        public void ReadData()
        {
            // Cleared first, so the pending reread is not repeated on the next MeterId assignment.
            this.RereadDataBeforeNextDisplay = false;

            var isUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
            var defaultCursor = System.Windows.Forms.Cursor.Current;
            Parent.SetCover();

            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // DoEvents lets the cover and the wait cursor appear before the long load starts.
            System.Windows.Forms.Application.DoEvents();

            this.TuningViewModel.IsReadingData = true;
            // Suppresses SetTuningByTou, and the write-back in the manual and closed setters,
            // while the properties below are filled.
            isUpdating = true;

            try
            {
                // Pending edits in TuningViewModel are saved before any state is replaced.
                Save();

                // Clearing the cache forces the Meter getter to reload from the data reader.
                this.m_meter = null;
                
                if (this.Meter != null)
                {

                    MeterUtility = Meter.Utility;
                    // Reloaded a second time here, so the hasDemand override is applied again to
                    // this result.
                    this.m_meter = Application.DataReader.GetMeterByIdForTuning(this.MeterId, out this.hasConsumption, out this.hasDemand);
                    this.hasDemand = this.hasDemand || this.HasDemandOverride;
                    this.TuningViewModel.AssignMeter();
                }
                
                _tunings = Application.DataReader.GetTunings(MeterId, tuningType);

                // These values come from the meter itself, so UpdateTuneBySumTou finds no
                // difference and neither saves nor reloads.
                IsTuneBySumTou = Meter.IsTuneBySumTou;
                IsTuningClosed = Meter.IsTuningClosed;

                // List events stay off while the list is refilled, so bound controls do not react
                // to each removal and addition.
                TouTypes.RaiseListChangedEvents = false;
                TouTypes.Clear();

                // Only the Consumption and Demand types are offered, each only when the meter has
                // data for it. For example, a meter with consumption data only and tunings of both
                // types offers just Consumption.
                var touTypes = _tunings.Select(x => x.TouType).Where(x => (hasConsumption && x == TouType.Consumption) || (hasDemand && x == TouType.Demand)).Distinct().ToList();
                foreach (var value in touTypes)
                {
                    TouTypes.Add(new LookUpEntry<TouType>(value, value.GetDisplayAttribute()));
                }

                if (TouTypes.Count > 0)
                {
                    // The TouType setter saves if the value changes, rebuilds the periods and
                    // renames the charts.
                    TouType = TouTypes[0].Value;
                }

                TouTypes.RaiseListChangedEvents = true;
                // Runs again after events are back on. Its own SetTuningByTou call still returns
                // early, because isUpdating is still set.
                ResetTouPeriods();
            }
            finally
            {
                // isUpdating is cleared before SetTuningByTou runs; otherwise it would return at
                // once without applying the loaded tuning.
                isUpdating = false;
                SetTuningByTou();
                this.TuningViewModel.IsReadingData = false;
                Parent.RemoveCover();

                System.Windows.Forms.Application.UseWaitCursor = isUseWaitCursor;
                System.Windows.Forms.Cursor.Current = defaultCursor;
            }
        }

        /// <summary>
        /// Only marks the data as stale; the reload happens at the next MeterId assignment.
        /// </summary>
        private void ModificationUpdatedMessageHandler(ModificationUpdatedMessage msg)
        {
            if (msg.MeterId == this._meterId)
            {
                RereadDataBeforeNextDisplay = true;
            }
        }

        /// <summary>
        /// Demand uses the DT labels for the cooling and heating charts, and every other TOU type
        /// uses the DD labels. The axis control is refreshed once for each chart entry.
        /// </summary>
        private void ResetChartKindNames()
        {
            foreach (var value in TuningCharts)
            {
                if (value.Value.ChartKind == TuningChartKind.CoolingDD)
                {
                    value.Name = _touType == TouType.Demand ? Strings.CoolingDT : Strings.CoolingDD;
                }
                else if (value.Value.ChartKind == TuningChartKind.HeatingDD)
                {
                    value.Name = _touType == TouType.Demand ? Strings.HeatingDT : Strings.HeatingDD;
                }

                Parent._axisType.Refresh();
            }
        }

        /// <summary>
        /// Redraws the main chart and then calls Update under a wait cursor. The previous cursor
        /// state is restored even if either call throws.
        /// </summary>
        private void UpdateView()
        {
            var isUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
            var defaultCursor = System.Windows.Forms.Cursor.Current;

            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                TuningChartViewModel.UpdateChart();
                Update();
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = isUseWaitCursor;
                System.Windows.Forms.Cursor.Current = defaultCursor;
            }
        }

        /// <summary>
        /// Acts only when the selection differs from the meter's stored flag. It then saves the
        /// meter, clears the tuning view model and reloads everything through ReadData.
        /// </summary>
        private void UpdateTuneBySumTou()
        {
            if (Meter == null)
            {
                return;
            }

            if (Meter.IsTuneBySumTou != _isTuneBySumTou)
            {
                var isUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
                var defaultCursor = System.Windows.Forms.Cursor.Current;

                System.Windows.Forms.Application.UseWaitCursor = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    Meter.IsTuneBySumTou = _isTuneBySumTou;
                    Application.DataEditor.SaveEntity(Meter);
                    TuningViewModel.Clear(false);
                    ReadData();
                }
                finally
                {
                    System.Windows.Forms.Application.UseWaitCursor = isUseWaitCursor;
                    System.Windows.Forms.Cursor.Current = defaultCursor;
                }
            }
        }

        /// <summary>
        /// Writes the closed flag to the meter when it differs from the stored value, then
        /// refreshes the tuning view model and the view.
        /// </summary>
        private void UpdateTuningClosed()
        {
            if (Meter == null)
            {
                return;
            }

            if (Meter.IsTuningClosed != _isTuningClosed)
            {
                var isUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
                var defaultCursor = System.Windows.Forms.Cursor.Current;

                System.Windows.Forms.Application.UseWaitCursor = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    Meter.IsTuningClosed = _isTuningClosed;
                    Application.DataEditor.SaveEntity(Meter);

                    if (this.TuningViewModel?.Tuning != null)
                    {
                        // When the flag differs from the tuning's own closed flag, dirtiness is
                        // checked before the properties and the tuning are updated.
                        if (_isTuningClosed != this.TuningViewModel.Tuning.TuningClosed)
                        {
                            this.TuningViewModel.VerifyDataDirty();
                        }
                    }
                    this.TuningViewModel.UpdateProperties();
                    this.TuningViewModel.UpdateTuning();
                    this.TuningViewModel.VerifyDataDirty();

                    Update();

                    // After closing, the equation members are refreshed only when the tuning is
                    // marked closed and has no unsaved edits.
                    if (_isTuningClosed)
                    {
                        if (this.TuningViewModel?.Tuning != null)
                        {
                            if (this.TuningViewModel.Tuning.TuningClosed && !this.TuningViewModel.IsDirty)
                            {
                                this.TuningViewModel.RefreshTuningEquationMembers(true);
                            }
                        }
                    }
                }
                finally
                {
                    System.Windows.Forms.Application.UseWaitCursor = isUseWaitCursor;
                    System.Windows.Forms.Cursor.Current = defaultCursor;
                }
            }
        }

        /// <summary>
        /// Rebuilds the period list for the selected TOU type and selects the tuning for its first
        /// period.
        /// </summary>
        private void ResetTouPeriods()
        {
            // Cost has no periods, so the existing list is kept.
            if (Meter == null || _touType == TouType.Cost)
            {
                return;
            }

            var isUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
            var defaultCursor = System.Windows.Forms.Cursor.Current;

            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                TouPeriods.RaiseListChangedEvents = false;
                TouPeriods.Clear();
                // Tune-by-sum offers only the single SumMax period. Otherwise the periods come
                // from the meter's entry for this TOU type.
                var touPeriods = IsTuneBySumTou ? new List<TouPeriod> { TouPeriod.SumMax } : Meter.MeterTouTypes[_touType].GetTouPeriods(true);
                foreach (var value in touPeriods)
                {
                    // Under tune-by-sum, Demand shows the MaxTou label instead of the period's own
                    // display name.
                    var displayName = (IsTuneBySumTou && _touType == TouType.Demand) ? Strings.TouPeriod_MaxTou : value.GetDisplayAttribute();
                    TouPeriods.Add(new LookUpEntry<TouPeriod>(value, displayName));
                }
                TouPeriods.RaiseListChangedEvents = true;

                // Takes the first tuning of this type whose period equals the first list entry. No
                // tuning is found when the list is empty.
                var tuning = _tunings.Where(x => x.TouType == _touType).FirstOrDefault(x => TouPeriods.Count > 0 && x.TouPeriod == TouPeriods[0].Value);
                if (tuning != null)
                {
                    TouTypes.ResetBindings();
                    TouPeriods.ResetBindings();
                    // Reassigning the same type neither saves nor rebuilds again. The period
                    // assignment saves when the period differs, and loads that tuning.
                    TouType = tuning.TouType;
                    TouPeriod = tuning.TouPeriod;
                }

                // Applies the tuning for the current selection. It returns at once while
                // isUpdating is set, as during ReadData.
                SetTuningByTou();
            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = isUseWaitCursor;
                System.Windows.Forms.Cursor.Current = defaultCursor;
            }
        }

        /// <summary>
        /// Finds the single tuning that matches the selected type, period and meter. It links that
        /// tuning to the cached meter, copies its flags into the editor and passes it to
        /// TuningViewModel.
        /// </summary>
        private void SetTuningByTou()
        {
            if (isUpdating)
            {
                return;
            }

            var isUseWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
            var defaultCursor = System.Windows.Forms.Cursor.Current;

            System.Windows.Forms.Application.UseWaitCursor = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            // Set so that the IsManualTune assignment below only stores the value, and so that
            // nested calls return early.
            isUpdating = true;

            try
            {
                // SingleOrDefault throws if more than one tuning matches. When none matches, the
                // current tuning stays in place.
                var tuning = _tunings.SingleOrDefault(x => x.TouType == TouType && x.TouPeriod == TouPeriod && x.Meter.Id == Meter.Id);
                if (tuning != null)
                {
                    // Points the tuning at the cached Meter instance, so the editor and
                    // TuningViewModel work on the same meter object.
                    tuning.Meter = Meter;
                    IsManualTune = tuning.IsManual;
                    IsTuneBySumTou = Meter.IsTuneBySumTou;

                    this.TuningViewModel.SetTuning(tuning);
                }
            }
            finally
            {
                isUpdating = false;

                System.Windows.Forms.Application.UseWaitCursor = isUseWaitCursor;
                System.Windows.Forms.Cursor.Current = defaultCursor;
            }
        }

        /// <summary>
        /// Delegates to TuningViewModel without force; only closing a tuning in IsTuningClosed
        /// saves with force.
        /// </summary>
        public void Save()
        {
            this.TuningViewModel.Save();
        }
        
        #endregion

    }
}

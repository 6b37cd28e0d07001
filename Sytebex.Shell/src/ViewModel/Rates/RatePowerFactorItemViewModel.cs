/*
 * Edits a rate's power-factor settings together with a fixed table of 15 charge rows, and writes
 * them back through server jobs. ReadData loads an existing item by id, or for id 0 builds an
 * unsaved item with defaults under the given rate, then copies its fields into bindable properties
 * and lets each row load its own charge. Edits here or in any row set this view model's dirty flag
 * and the project's. Save copies the properties back, sends the item, saves rows holding values,
 * deletes stored rows that were emptied, and can add a project tree node for a new item.
 */
using Sytebex.Data;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Sytebex.Shell.ViewModel.Rates
{
    public class RatePowerFactorItemViewModel : BaseViewModel
    {
        /// <summary>
        /// A value of 0 means the item has no stored record yet. ReadData, Refresh and
        /// CreateAndSaveNewRateItem all branch on it.
        /// </summary>
        private long _rateItemId;
        private long _rateId;
        private Rate _rate;

        /// <summary>
        /// Charges whose rows were emptied and already had a database id; Save queues a DeleteJob
        /// for each, and the list is cleared once those jobs are sent.
        /// </summary>
        private IList<RatePowerFactorCharge> _tableChargesToBeDeleted;
        /// <summary>
        /// Always holds exactly 15 rows. They are created once in the constructor, and each
        /// ReadData reloads them.
        /// </summary>
        private ExtendedBindingList<RatePFTableChargeViewModel> _tableCharges;

        private RatePowerFactorItem _ratePowerFactorItem;
        private Boolean _pFOption1;
        private Double _opt1Value1;
        private Double _opt1Value2;
        private Boolean _opt2Cond1Active;
        private Double _opt2Cond1Value;
        private Boolean _opt2Cond2Active;
        private Double _opt2Cond2Value;
        private Boolean _opt2Cond3Active;
        private Boolean _opt2Calc1Active;
        private Boolean _opt2Calc1Value1Active;
        private Double _opt2Calc1Value1d1;
        private Double _opt2Calc1Value1d2;
        private Boolean _opt2Calc1Value2Active;
        private Double _opt2Calc1Value2d1;
        private Double _opt2Calc1Value2d2;
        private Boolean _opt2Calc1Value3Active;
        private Double _opt2Calc1Value3;
        private Boolean _opt2Calc1Value4Active;
        private Double _opt2Calc1Value4d1;
        private Double _opt2Calc1Value4d2;
        private Boolean _opt2Calc2Active;
        private Double _opt2Calc2Value1;
        private Int32 _penaltyOption;
        private Boolean _opt2Calc3Active;
        private Int32 _independedVariable;

        /// <summary>
        /// Gates Save. It is set by any property change here or in a row, and at load time only for
        /// a new item.
        /// </summary>
        private Boolean _isDirty;

        public RatePowerFactorItemViewModel()
        {
            _tableCharges = new ExtendedBindingList<RatePFTableChargeViewModel>();
            // Rows are numbered from 1, so they match stored charges whose TableRow is 1 to 15. A
            // stored charge with any other row number is never shown or saved by this editor.
            for (int i = 1; i <= 15; i++)
            {
                RatePFTableChargeViewModel newItem = new RatePFTableChargeViewModel(i, this);
                _tableCharges.Add(newItem);
            }

            _tableChargesToBeDeleted = new List<RatePowerFactorCharge>();

            PropertyChanged += Record_PropertyChanged;
        }

        public RatePowerFactorItem RatePowerFactorItem
        {
            get { return _ratePowerFactorItem; }
        }

        public ExtendedBindingList<RatePFTableChargeViewModel> TableCharges
        {
            get { return _tableCharges; }
        }

        public Boolean PFOption1
        {
            get { return _pFOption1; }
            set { Set("PFOption1", ref _pFOption1, value); }
        }

        /// <summary>
        /// There is no separate field: PFOption2 reads and writes the inverse of _pFOption1, so the
        /// two form one either-or choice. Setting PFOption2 to true stores false in _pFOption1.
        /// </summary>
        public Boolean PFOption2
        {
            get { return !_pFOption1; }
            set { Set("PFOption2", ref _pFOption1, !value); }
        }

        public Double Opt1Value1
        {
            get { return _opt1Value1; }
            set { Set("Opt1Value1", ref _opt1Value1, value); }
        }

        public Double Opt1Value2
        {
            get { return _opt1Value2; }
            set { Set("Opt1Value2", ref _opt1Value2, value); }
        }

        public Boolean Opt2Cond1Active
        {
            get { return _opt2Cond1Active; }
            set { Set("Opt2Cond1Active", ref _opt2Cond1Active, value); }
        }

        public Double Opt2Cond1Value
        {
            get { return _opt2Cond1Value; }
            set { Set("Opt2Cond1Value", ref _opt2Cond1Value, value); }
        }

        public Boolean Opt2Cond2Active
        {
            get { return _opt2Cond2Active; }
            set { Set("Opt2Cond2Active", ref _opt2Cond2Active, value); }
        }

        public Double Opt2Cond2Value
        {
            get { return _opt2Cond2Value; }
            set { Set("Opt2Cond2Value", ref _opt2Cond2Value, value); }
        }

        public Boolean Opt2Cond3Active
        {
            get { return _opt2Cond3Active; }
            set { Set("Opt2Cond3Active", ref _opt2Cond3Active, value); }
        }

        public Boolean Opt2Calc1Active
        {
            get { return _opt2Calc1Active; }
            set { Set("Opt2Calc1Active", ref _opt2Calc1Active, value); }
        }

        public Boolean Opt2Calc1Value1Active
        {
            get { return _opt2Calc1Value1Active; }
            set { Set("Opt2Calc1Value1Active", ref _opt2Calc1Value1Active, value); }
        }

        public Double Opt2Calc1Value1d1
        {
            get { return _opt2Calc1Value1d1; }
            set { Set("Opt2Calc1Value1d1", ref _opt2Calc1Value1d1, value); }
        }

        public Double Opt2Calc1Value1d2
        {
            get { return _opt2Calc1Value1d2; }
            set { Set("Opt2Calc1Value1d2", ref _opt2Calc1Value1d2, value); }
        }

        public Boolean Opt2Calc1Value2Active
        {
            get { return _opt2Calc1Value2Active; }
            set { Set("Opt2Calc1Value2Active", ref _opt2Calc1Value2Active, value); }
        }

        public Double Opt2Calc1Value2d1
        {
            get { return _opt2Calc1Value2d1; }
            set { Set("Opt2Calc1Value2d1", ref _opt2Calc1Value2d1, value); }
        }

        public Double Opt2Calc1Value2d2
        {
            get { return _opt2Calc1Value2d2; }
            set { Set("Opt2Calc1Value2d2", ref _opt2Calc1Value2d2, value); }
        }

        public Boolean Opt2Calc1Value3Active
        {
            get { return _opt2Calc1Value3Active; }
            set { Set("Opt2Calc1Value3Active", ref _opt2Calc1Value3Active, value); }
        }

        public Double Opt2Calc1Value3
        {
            get { return _opt2Calc1Value3; }
            set { Set("Opt2Calc1Value3", ref _opt2Calc1Value3, value); }
        }

        public Boolean Opt2Calc1Value4Active
        {
            get { return _opt2Calc1Value4Active; }
            set { Set("Opt2Calc1Value4Active", ref _opt2Calc1Value4Active, value); }
        }

        public Double Opt2Calc1Value4d1
        {
            get { return _opt2Calc1Value4d1; }
            set { Set("Opt2Calc1Value4d1", ref _opt2Calc1Value4d1, value); }
        }

        public Double Opt2Calc1Value4d2
        {
            get { return _opt2Calc1Value4d2; }
            set { Set("Opt2Calc1Value4d2", ref _opt2Calc1Value4d2, value); }
        }

        public Boolean Opt2Calc2Active
        {
            get { return _opt2Calc2Active; }
            set { Set("Opt2Calc2Active", ref _opt2Calc2Active, value); }
        }

        public Double Opt2Calc2Value1
        {
            get { return _opt2Calc2Value1; }
            set { Set("Opt2Calc2Value1", ref _opt2Calc2Value1, value); }
        }

        public Int32 PenaltyOption
        {
            get { return _penaltyOption; }
            set { Set("PenaltyOption", ref _penaltyOption, value); }
        }

        public Boolean Opt2Calc3Active
        {
            get { return _opt2Calc3Active; }
            set { Set("Opt2Calc3Active", ref _opt2Calc3Active, value); }
        }

        public Int32 IndependedVariable
        {
            get { return _independedVariable; }
            set { Set("IndependedVariable", ref _independedVariable, value); }
        }

        /// <summary>
        /// Also sets the project-wide dirty flag, so the project records unsaved edits even before
        /// this editor saves.
        /// </summary>
        public void SetDataDirty()
        {
            _isDirty = true;
            Application.Context.ProjectInfo.IsDirty = true;
        }

        public void ReadData(Int64 rateItemId, Int64 rateId)
        {
            // Detached so that assigning the loaded values below does not mark the item dirty.
            PropertyChanged -= Record_PropertyChanged;

            _rateItemId = rateItemId;
            _rateId = rateId;

            // For an existing item, the rate and rate id are taken from the loaded item and
            // replace the rateId argument.
            GetRatePowerFactorItem();
            // A stored PFOption of 0 selects option 1, and any other stored value selects option
            // 2. CollectRateValues writes back 0 or 1.
            PFOption1 = _ratePowerFactorItem.PFOption == 0;
            Opt1Value1 = _ratePowerFactorItem.Opt1Value1;
            Opt1Value2 = _ratePowerFactorItem.Opt1Value2;
            Opt2Cond1Active = _ratePowerFactorItem.Opt2Cond1Active;
            Opt2Cond1Value = _ratePowerFactorItem.Opt2Cond1Value;
            Opt2Cond2Active = _ratePowerFactorItem.Opt2Cond2Active;
            Opt2Cond2Value = _ratePowerFactorItem.Opt2Cond2Value;
            Opt2Cond3Active = _ratePowerFactorItem.Opt2Cond3Active;
            Opt2Calc1Active = _ratePowerFactorItem.Opt2Calc1Active;
            Opt2Calc1Value1Active = _ratePowerFactorItem.Opt2Calc1Value1Active;
            Opt2Calc1Value1d1 = _ratePowerFactorItem.Opt2Calc1Value1d1;
            Opt2Calc1Value1d2 = _ratePowerFactorItem.Opt2Calc1Value1d2;
            Opt2Calc1Value2Active = _ratePowerFactorItem.Opt2Calc1Value2Active;
            Opt2Calc1Value2d1 = _ratePowerFactorItem.Opt2Calc1Value2d1;
            Opt2Calc1Value2d2 = _ratePowerFactorItem.Opt2Calc1Value2d2;
            Opt2Calc1Value3Active = _ratePowerFactorItem.Opt2Calc1Value3Active;
            Opt2Calc1Value3 = _ratePowerFactorItem.Opt2Calc1Value3;
            Opt2Calc1Value4Active = _ratePowerFactorItem.Opt2Calc1Value4Active;
            Opt2Calc1Value4d1 = _ratePowerFactorItem.Opt2Calc1Value4d1;
            Opt2Calc1Value4d2 = _ratePowerFactorItem.Opt2Calc1Value4d2;
            Opt2Calc2Active = _ratePowerFactorItem.Opt2Calc2Active;
            Opt2Calc2Value1 = _ratePowerFactorItem.Opt2Calc2Value1;
            PenaltyOption = _ratePowerFactorItem.PenaltyOption;
            Opt2Calc3Active = _ratePowerFactorItem.Opt2Calc3Active;
            IndependedVariable = _ratePowerFactorItem.IndependedVariable;

            // Each row searches the current item's charges for its own row number, so rows must be
            // read after _ratePowerFactorItem is set.
            foreach(RatePFTableChargeViewModel item in _tableCharges)
            {
                item.ReadData(_ratePowerFactorItem);
            }

            // A freshly built item (id 0) starts dirty, so the first Save stores it even if
            // nothing is edited. A loaded item starts clean.
            _isDirty = (_rateItemId == 0);
            PropertyChanged += Record_PropertyChanged;
        }

        /// <summary>
        /// A nonzero item id loads the stored item. Otherwise a new one is built from _rateId.
        /// </summary>
        private void GetRatePowerFactorItem()
        {
            if (_rateItemId != 0)
            {
                _ratePowerFactorItem = Application.DataReader.GetRatePowerFactorItemById(_rateItemId);
                _rate = _ratePowerFactorItem.Rate;
                _rateId = _rate.Id;
            }
            else
            {
                CreateNewRateItem();
            }
        }

        /// <summary>
        /// Builds an unsaved item under the rate with every flag off, every number 0 and
        /// PenaltyOption -1. With rate id 0 there is no rate to attach, so the item becomes null.
        /// </summary>
        private void CreateNewRateItem()
        {
            if (_rateId != 0)
            {
                _rate = Application.DataReader.GetRateById(_rateId);

                _ratePowerFactorItem = new RatePowerFactorItem()
                {
                    Rate = _rate,
                    PFOption = 0,
                    Opt1Value1 = 0,
                    Opt1Value2 = 0,
                    Opt2Cond1Active = false,
                    Opt2Cond1Value = 0,
                    Opt2Cond2Active = false,
                    Opt2Cond2Value = 0,
                    Opt2Cond3Active = false,
                    Opt2Calc1Active = false,
                    Opt2Calc1Value1Active = false,
                    Opt2Calc1Value1d1 = 0,
                    Opt2Calc1Value1d2 = 0,
                    Opt2Calc1Value2Active = false,
                    Opt2Calc1Value2d1 = 0,
                    Opt2Calc1Value2d2 = 0,
                    Opt2Calc1Value3Active = false,
                    Opt2Calc1Value3 = 0,
                    Opt2Calc1Value4Active = false,
                    Opt2Calc1Value4d1 = 0,
                    Opt2Calc1Value4d2 = 0,
                    Opt2Calc2Active = false,
                    Opt2Calc2Value1 = 0,
                    PenaltyOption = -1,
                    Opt2Calc3Active = false,
                    IndependedVariable = 0
                };
            }
            else
            {
                _ratePowerFactorItem = null;
            }
        }

        /// <summary>
        /// Builds a default item for the given rate and sends it to the server at once, without
        /// going through ReadData or the table rows. Returns false, sending nothing, when rateId is
        /// 0, and true otherwise.
        /// </summary>
        public Boolean CreateAndSaveNewRateItem(Int64 rateId)
        {
            _rateItemId = 0;
            _rateId = rateId;

            CreateNewRateItem();
            if(_ratePowerFactorItem == null)
            {
                return false;
            }

            SaveUpdateJob saveUpdateJob = new SaveUpdateJob(_ratePowerFactorItem, PriorityType.High);
            List<IJob> jobs = new List<IJob>() { saveUpdateJob };
            Application.DataEditor.SendJobsToServer(jobs);
            // _rateItemId takes the item's Id as it stands after the job is sent. If that is still
            // 0, a later Refresh does nothing.
            _rateItemId = _ratePowerFactorItem.Id;
            Application.Context.ProjectInfo.IsDirty = true;

            return true;
        }

        public void Refresh()
        {
            // Reloads only when both ids are known. For a new unsaved item, or with no rate, this
            // is a no-op and edited values stay in place.
            if(_rateItemId == 0 || _rateId == 0)
            {
                return;
            }

            // Passing the stored ids re-runs the full load, which discards unsaved edits and
            // resets the dirty flags of the item and all 15 rows.
            ReadData(_rateItemId, _rateId);
        }

        public void Save(Boolean canCreateNode = false)
        {
            // Nothing is sent when there is no item or nothing changed. A row edit counts, because
            // it marks this view model dirty too.
            if(_ratePowerFactorItem == null || !_isDirty)
            {
                return;
            }

            // Captured before any job is sent, while an unstored item still has Id 0. This decides
            // whether a tree node is added at the end.
            Boolean mustCreateNode = (_ratePowerFactorItem.Id == 0);

            // Properties must be copied onto the item before the job is built, because the job is
            // given the item object itself.
            CollectRateValues();

            List<IJob> jobs = new List<IJob>();
            // Any charges still queued for deletion go out in the same batch as the item save.
            foreach (RatePowerFactorCharge item in _tableChargesToBeDeleted)
            {
                jobs.Add(new DeleteJob(item, PriorityType.High));
            }

            jobs.Add(new SaveUpdateJob(_ratePowerFactorItem, PriorityType.High));
            Application.DataEditor.SendJobsToServer(jobs);

            if (_tableCharges != null)
            {
                foreach (RatePFTableChargeViewModel item in _tableCharges)
                {
                    // A row counts as filled only when Value1 or Value2 is above 0, and Value3 is
                    // not checked. For example, Value1 0.5 is saved. Values 0, 0 and 7 with charge
                    // Id 12 are deleted. The same values with Id 0 are neither saved nor deleted.
                    if (item.Value1 > 0 || item.Value2 > 0)
                    {
                        // The row's own Save still skips unless that row was edited after its last
                        // read.
                        item.Save();
                    }
                    else
                    {
                        // Only charges with a database id need a DeleteJob. A zeroed charge that
                        // was never stored is simply not saved.
                        if (item.PowerFactorCharge.Id > 0)
                        {
                            _tableChargesToBeDeleted.Add(item.PowerFactorCharge);
                        }
                    }
                }
            }

            // A second batch carries the deletions found in the loop above. It is sent after the
            // row saves, and the queue is cleared so the next Save does not resend them.
            jobs = new List<IJob>();
            foreach (RatePowerFactorCharge item in _tableChargesToBeDeleted)
            {
                jobs.Add(new DeleteJob(item, PriorityType.High));
            }

            Application.DataEditor.SendJobsToServer(jobs);
            _tableChargesToBeDeleted.Clear();

            _isDirty = false;

            // A node is added only when the item was new and the caller allows it. The node goes
            // under the rate, labelled with the display name of the power-factor item type, and is
            // not selected.
            if (mustCreateNode && canCreateNode)
            {
                ProjectTreeChangeMessage message = ProjectTreeChangeMessage.MakeCreateNodeMessage(_ratePowerFactorItem.Id, typeof(RatePowerFactorItem), SmallUtils.GetDisplayAttribute(RateItemType.Power_factor), _rateId, typeof(Rate), this);
                message.MakeSelected = false;
                Messages.Event.ProjectTreeChange.Send(message);
            }
        }

        /// <summary>
        /// Only the dirty flag is cleared. Edited property values stay as they are, and the rows
        /// and the project-wide flag keep their state, so a later Save returns at once until
        /// another edit.
        /// </summary>
        public void CancelChanges()
        {
            _isDirty = false;
        }

        /// <summary>
        /// Reverse of the copy in ReadData. PFOption is written as 0 when option 1 is chosen and 1
        /// otherwise.
        /// </summary>
        private void CollectRateValues()
        {
            if (_ratePowerFactorItem != null)
            {
                _ratePowerFactorItem.PFOption = PFOption1 ? 0 : 1;
                _ratePowerFactorItem.Opt1Value1 = Opt1Value1;
                _ratePowerFactorItem.Opt1Value2 = Opt1Value2;
                _ratePowerFactorItem.Opt2Cond1Active = Opt2Cond1Active;
                _ratePowerFactorItem.Opt2Cond1Value = Opt2Cond1Value;
                _ratePowerFactorItem.Opt2Cond2Active = Opt2Cond2Active;
                _ratePowerFactorItem.Opt2Cond2Value = Opt2Cond2Value;
                _ratePowerFactorItem.Opt2Cond3Active = Opt2Cond3Active;
                _ratePowerFactorItem.Opt2Calc1Active = Opt2Calc1Active;
                _ratePowerFactorItem.Opt2Calc1Value1Active = Opt2Calc1Value1Active;
                _ratePowerFactorItem.Opt2Calc1Value1d1 = Opt2Calc1Value1d1;
                _ratePowerFactorItem.Opt2Calc1Value1d2 = Opt2Calc1Value1d2;
                _ratePowerFactorItem.Opt2Calc1Value2Active = Opt2Calc1Value2Active;
                _ratePowerFactorItem.Opt2Calc1Value2d1 = Opt2Calc1Value2d1;
                _ratePowerFactorItem.Opt2Calc1Value2d2 = Opt2Calc1Value2d2;
                _ratePowerFactorItem.Opt2Calc1Value3Active = Opt2Calc1Value3Active;
                _ratePowerFactorItem.Opt2Calc1Value3 = Opt2Calc1Value3;
                _ratePowerFactorItem.Opt2Calc1Value4Active = Opt2Calc1Value4Active;
                _ratePowerFactorItem.Opt2Calc1Value4d1 = Opt2Calc1Value4d1;
                _ratePowerFactorItem.Opt2Calc1Value4d2 = Opt2Calc1Value4d2;
                _ratePowerFactorItem.Opt2Calc2Active = Opt2Calc2Active;
                _ratePowerFactorItem.Opt2Calc2Value1 = Opt2Calc2Value1;
                _ratePowerFactorItem.PenaltyOption = PenaltyOption;
                _ratePowerFactorItem.Opt2Calc3Active = Opt2Calc3Active;
                _ratePowerFactorItem.IndependedVariable = IndependedVariable;
            }
        }

        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetDataDirty();
        }


        /// <summary>
        /// Both hooks call Save with canCreateNode false, so edits are stored before leaving, but
        /// no tree node is added from these paths.
        /// </summary>
        public void BeforeNavigationChangeTask(NavigationChangeMessage obj)
        {
            Save();
        }

        public void BeforeEditorChangeTask(EditorChangeMessage obj)
        {
            Save();
        }
    }
}

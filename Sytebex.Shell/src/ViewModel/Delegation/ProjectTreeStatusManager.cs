/*
 * Caches each meter's status and each calculation, keyed by object type and id, from
 * Application.DataReader. GetStatus answers from these caches and adds the Outdated flag while a
 * calculation is pending. CheckStatus reloads both caches and sends a TreeNodeStateChange event
 * when anything differs. A CloseProject request disposes the manager, after which reloads stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Shell.Model.Message;

namespace Sytebex.Shell.ViewModel.Delegation
{
    public class ProjectTreeStatusManager : IDisposable
    {
        public ProjectTreeStatusManager()
        {
            // The CallbackMessage content is not used; any CloseProject request disposes this
            // manager.
            Messages.Request.CloseProject.Register(this, CloseProjectTsk);
        }

        private void CloseProjectTsk(CallbackMessage callbackMessage)
        {
            Dispose();
        }

        #region Private Variables

        private Dictionary<DataObjectKey, Status> _statusAndId;
        private Dictionary<DataObjectKey, Calculation> _calculations;

        private volatile bool _isDisposed;
        /// <summary>
        /// _running makes an overlapping CheckStatus call return early instead of loading a second
        /// time.
        /// </summary>
        private volatile bool _running;

        #endregion

        #region Private Members

        private void CheckStatus(bool silent = false)
        {
            if (_isDisposed)
                return;

            if(_running)
                return;
            
            _running = true;

            bool hasChanged;
            try
            {
                // Disposal is checked again between the reads so that a project closed mid-load
                // stops further work.
                if (_isDisposed || Application.DataReader == null) return;

                // A duplicate key makes ToDictionary throw; the finally block still clears
                // _running.
                var currentmeters =
                    Application.DataReader.GetJustAllMeters()
                        .ToDictionary(x => new DataObjectKey(x.Id, typeof(Meter)), x => x.Status);

                if (_isDisposed)
                    return;

                var currenctCalculated =
                    Application.DataReader.GetAllCacualtions()
                        .ToDictionary(
                            x => new DataObjectKey(x.GetCalculatableObjectId(), x.DataObjectType.GetObjectType()));

                // Null caches, as on the first load, always count as changed. Otherwise both
                // snapshots are sorted with DataObjectKey.CompareTo and keys and values are
                // compared in order; for calculations only State is compared. For example, one
                // meter whose status changes while keys stay the same gives hasChanged true.
                if (_statusAndId == null || _calculations == null)
                    hasChanged = true;
                else if (_statusAndId.OrderBy(x => x.Key).Select(x => x.Key).SequenceEqual(currentmeters.OrderBy(x => x.Key).Select(x => x.Key)) &&
                    _statusAndId.OrderBy(x => x.Key).Select(x => x.Value).SequenceEqual(currentmeters.OrderBy(x => x.Key).Select(x => x.Value)) &&
                    (_calculations.OrderBy(x => x.Key).Select(x => x.Key).SequenceEqual(currenctCalculated.OrderBy(x => x.Key).Select(x => x.Key)) &&
                    _calculations.OrderBy(x => x.Key).Select(x => x.Value.State).SequenceEqual(currenctCalculated.OrderBy(x => x.Key).Select(x => x.Value.State))))
                    hasChanged = false;
                else
                    hasChanged = true;

                _statusAndId = currentmeters;
                _calculations = currenctCalculated;
            }
            finally
            {
                _running = false;
            }
            if(_isDisposed)
                return;

            // GetStatus passes Refresh as silent. A load triggered by empty caches therefore
            // notifies, but an explicit refresh does not.
            if (hasChanged && silent == false)
            {
                Messages.Event.TreeNodeStateChange.Send(new TreeNodeStateChangeMessage { Mode = ChangeMode.StateChanged});
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Non-null _meterStatus and _calculated override the cached values; they are cast to
        /// Status and CalculationState. Update writes these overrides back, but only for keys
        /// already cached.
        /// </summary>
        public Status GetStatus(long itemId, Type itemType, object _meterStatus = null, object _calculated = null,
            bool Refresh = false, bool Update = false)
        {
            if (_statusAndId == null || _calculations == null || Refresh)
                CheckStatus(Refresh);
            var key = new DataObjectKey(itemId, itemType);
            // Without a cached entry, for example if DataReader was null, the result is
            // Status.Unknown.
            Status status = _meterStatus != null ? (Status) _meterStatus : (_statusAndId?.GetValueOrDefault(key) ?? Status.Unknown);

            if (Update && _statusAndId != null)
                if (_statusAndId.ContainsKey(key))
                    _statusAndId[key] = status;

            var calcInfo = _calculated != null ? null : (_calculations?.GetValueOrDefault(key));
            if (calcInfo?.State == CalculationState.Pending || _calculated != null && (CalculationState) _calculated == CalculationState.Pending)
            {
                // The flag is ORed in, so the meter's other status bits are kept.
                status |= Status.Outdated;
            }

            if (Update && _calculated != null && _calculations != null)
                if (_calculations.ContainsKey(key))
                    _calculations[key].State = (CalculationState) _calculated;

            return status;
        }

        #endregion

        #region Dispose Members

        /// <summary>
        /// Only the flag is set; the caches stay, so GetStatus keeps answering from the last load.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;

            _isDisposed = true;
        }
        #endregion
    }

    /// <summary>
    /// Equality uses id and Type. Ordering uses the type's full name, then the id, which gives
    /// CheckStatus a stable sort order.
    /// </summary>
    class DataObjectKey : IComparable, IComparable<DataObjectKey>
    {
        public DataObjectKey(long id, Type type)
        {
            ItemId = id;
            ItemType = type;
        }

        public long ItemId { get; }
        public Type ItemType { get; }

        public int CompareTo(object obj)
        {
            return CompareTo((DataObjectKey) obj);
        }

        public int CompareTo(DataObjectKey other)
        {
            var typeCompare = Comparer<string>.Default.Compare(ItemType.FullName, other.ItemType.FullName);
            if (typeCompare != 0) return typeCompare;
            return Comparer<long>.Default.Compare(ItemId, other.ItemId);
        }

        public override bool Equals(object obj)
        {
            var other = obj as DataObjectKey;
            if (other == null)
                return false;
            return other.ItemId == ItemId && other.ItemType == ItemType;
        }

        public override int GetHashCode()
        {
            // Equal keys share type and id, so they hash alike; the cast truncates long ids, which
            // can only add collisions.
            return ItemType.GetHashCode() + (int) ItemId;
        }

    }
}

/*
 * Holds one bill as a tuning grid row: its usage for one TOU type and period in the display unit,
 * the days used to scale that usage, and a value for each equation member. IsIncluded raises
 * change notifications, while IsForTune does not.
 */
using GalaSoft.MvvmLight;
using Sytebex.BusinessLogic.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Model;

namespace Sytebex.Shell.ViewModel
{
    public class TuningGridItem : ObservableObject
    {
        private readonly Bill _bill;

        private readonly Unit _displayUnit;

        private readonly TouPeriod _touPeriod;

        private readonly TouType _touType;

        private bool _isIncluded;

        public TuningGridItem(Bill bill, TouType touType, TouPeriod touPeriod, Unit displayUnit, IDictionary<TuningEquationGridItem, double?> equationMemberValues)
        {
            _bill = bill;
            _touType = touType;
            _touPeriod = touPeriod;
            _displayUnit = displayUnit;
            EquationMemberValues = equationMemberValues;

            // Null when the bill has no usage for this type and period, which also makes UsageDay
            // null.
            Usage = _bill.GetUsage(_touType, _touPeriod)?.ConvertTo(_displayUnit);
            EndDate = _bill.EndDate;
            Id = _bill.Id;
            // Demand bills count as one day, so UsageDay equals Usage. Other bills use their day
            // count, raised to at least 1 so the division never divides by zero. Example: a usage
            // of 600 over 30 days gives a UsageDay of 20.
            BillDays = Math.Max(touType == Sytebex.Data.Model.TouType.Demand ? 1 : _bill.GetDays(), 1);
            UsageDay = Usage / BillDays;
        }

        public long Id { get; }

        public DateTime EndDate { get; }

        public double? Usage { get; }

        public double? UsageDay { get; }

        public bool IsIncluded
        {
            get
            {
                return _isIncluded;
            }
            set
            {
                Set<bool>("IsIncluded", ref _isIncluded, value);
            }
        }

        public bool IsForTune { get; set; }

        public bool IsIncludedAndForTune
        {
            get
            {
                return IsIncluded && IsForTune;
            }
        }

        public int BillDays { get; }

        /// <summary>
        /// Bill
        /// </summary>
        public Bill Bill
        {
            get
            {
                return _bill;
            }
        }

        public IDictionary<TuningEquationGridItem, double?> EquationMemberValues { get; set; }
    }
}

// Written from its users (PeriodMonthMap, ModelHelpers.NewPeriodMonth, the processors and reports): one calendar month.
using System;

namespace Sytebex.Data.Model
{
    /// <summary>
    /// A calendar month; Id is yyyymm (March 2024 is 202403), so ordering by Id is calendar order.
    /// Two months are equal, and compare, by Id.
    /// </summary>
    [Serializable]
    public class PeriodMonth : EqualableRecord<PeriodMonth>, IComparable<PeriodMonth>
    {
        public virtual int Year { get; set; }
        public virtual int Month { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }

        /// <summary>
        /// Number of days in the month.
        /// </summary>
        public virtual int Length { get; set; }

        public virtual int CompareTo(PeriodMonth other)
        {
            return ReferenceEquals(other, null) ? 1 : Id.CompareTo(other.Id);
        }

        public static bool operator ==(PeriodMonth left, PeriodMonth right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.Id == right.Id;
        }

        public static bool operator !=(PeriodMonth left, PeriodMonth right)
        {
            return !(left == right);
        }

        public static bool operator <(PeriodMonth left, PeriodMonth right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator >(PeriodMonth left, PeriodMonth right)
        {
            return Compare(left, right) > 0;
        }

        public static bool operator <=(PeriodMonth left, PeriodMonth right)
        {
            return Compare(left, right) <= 0;
        }

        public static bool operator >=(PeriodMonth left, PeriodMonth right)
        {
            return Compare(left, right) >= 0;
        }

        private static int Compare(PeriodMonth left, PeriodMonth right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null) ? 0 : -1;
            return left.CompareTo(right);
        }
    }
}

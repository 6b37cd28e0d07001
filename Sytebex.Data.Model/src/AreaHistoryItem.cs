/*
 * Holds one dated snapshot of an area's measurements, such as square area, conditioned and heated
 * percentages, weekly operating hours, main-shift workers and PC count, tied to a PeriodMonth. The
 * copy constructor duplicates these values but leaves Area unset, so the copy belongs to no area
 * until a caller assigns one.
 */
using System;

namespace Sytebex.Data.Model
{
    public class AreaHistoryItem : EqualableRecord<AreaHistoryItem>, IDataObject // entity
    {
        public AreaHistoryItem()
        {
        }

        /// <summary>
        /// Copies only the value fields and Comment. Area stays null until it is set, so the copy
        /// does not belong to any area on its own.
        /// </summary>
        public AreaHistoryItem(AreaHistoryItem orig) // copy
        {
            // primitive fields
            this.EffectiveDate = orig.EffectiveDate;
            this.PeriodMonth = orig.PeriodMonth;
            this.SquareArea = orig.SquareArea;
            this.PercentConditioned = orig.PercentConditioned;
            this.PercentHeated = orig.PercentHeated;
            this.WeeklyOperatingHours = orig.WeeklyOperatingHours;
            this.WorkersOnMainShift = orig.WorkersOnMainShift;
            this.NumberOfPc = orig.NumberOfPc;
            this.Comment = orig.Comment;
        }


        public virtual Area Area { get; set; }
        public virtual DateTime EffectiveDate { get; set; }
        public virtual PeriodMonth PeriodMonth { get; set; }
        public virtual double SquareArea { get; set; }
        public virtual double PercentConditioned { get; set; }
        public virtual double PercentHeated { get; set; }
        public virtual double WeeklyOperatingHours { get; set; }
        public virtual double WorkersOnMainShift { get; set; }
        public virtual double NumberOfPc { get; set; }
        public virtual string Comment { get; set; }

        public virtual DataObjectType DataObjectType { get { return DataObjectType.AreaHistoryItem; } }
    }
}

/*
 * Holds one meter's pricing minimum usage and demand for a period ending on EndDate.
 */
using System;

namespace Sytebex.Data.Model
{
    public class MeterMonthlyMinimum : EqualableRecord<MeterMonthlyMinimum>, IDataObject
    {
        #region Constructors
        public MeterMonthlyMinimum()
        {
        }

        /// <summary>
        /// Copies the end date and both minima; Meter and Id are not copied, so the owner must set
        /// Meter on the copy.
        /// </summary>
        public MeterMonthlyMinimum(MeterMonthlyMinimum orig) : this()
        {
            this.EndDate = orig.EndDate;
            this.PricingMinimumUsage = orig.PricingMinimumUsage;
            this.PricingMinimumDemand = orig.PricingMinimumDemand;
        }
        #endregion

        public virtual Meter Meter { get; set; } 
        public virtual DateTime EndDate { get; set; } 
        public virtual decimal PricingMinimumUsage { get; set; } 
        public virtual decimal PricingMinimumDemand { get; set; } 
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.MeterMonthlyMinimum;  }
        }
    }
}

/*
 * Holds one meter's pricing maximum usage and demand for a period ending on EndDate.
 */
using System;

namespace Sytebex.Data.Model
{
    public class MeterMonthlyMaximum : EqualableRecord<MeterMonthlyMaximum>, IDataObject
    {
        #region Constructors
        public MeterMonthlyMaximum()
        {
        }


        /// <summary>
        /// Copies the end date and both maxima; Meter and Id are not copied, so the owner must set
        /// Meter on the copy.
        /// </summary>
        public MeterMonthlyMaximum(MeterMonthlyMaximum orig) : this()
        {
            this.EndDate = orig.EndDate;
            this.PricingMaximumUsage = orig.PricingMaximumUsage;
            this.PricingMaximumDemand = orig.PricingMaximumDemand;
        }
        #endregion

        public virtual Meter Meter { get; set; } 
        public virtual DateTime EndDate { get; set; } 
        public virtual decimal PricingMaximumUsage { get; set; } 
        public virtual decimal PricingMaximumDemand { get; set; } 
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.MeterMonthlyMaximum;  }
        }
    }
}

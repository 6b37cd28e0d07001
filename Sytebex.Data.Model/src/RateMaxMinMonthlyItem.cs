/*
 * Holds monthly limits of a rate for a season and date range: fixed monthly and daily charges, and
 * minimum and maximum consumption, demand and total bill. The copy constructor copies the season
 * fields, dates and all these values but neither Rate nor Name.
 */
using System;

namespace Sytebex.Data.Model
{
    public class RateMaxMinMonthlyItem : EqualableRecord<RateMaxMinMonthlyItem>, ITreeItem, IDataObject
    {
        public RateMaxMinMonthlyItem()
        {
        }

        /// <summary>
        /// Name is not in the copy list, so the copy's Name is null until set. Nothing here checks
        /// that each minimum is at most its maximum.
        /// </summary>
        public RateMaxMinMonthlyItem(RateMaxMinMonthlyItem orig) 
        {
            SeasonNum = orig.SeasonNum;
            SeasonName = orig.SeasonName;
            EffectiveFrom = orig.EffectiveFrom;
            EffectiveTo = orig.EffectiveTo;
            MonthlyCharge = orig.MonthlyCharge;
            DailyCharge = orig.DailyCharge;
            MinConsumption = orig.MinConsumption;
            MaxConsumption = orig.MaxConsumption;
            MinDemand = orig.MinDemand;
            MaxDemand = orig.MaxDemand;
            MinTotalBill = orig.MinTotalBill;
            MaxTotalBill = orig.MaxTotalBill;
        }
        #region IDataObject Members

        public virtual Rate Rate { get; set; }

        public virtual string Name { get; set; }

        public virtual int SeasonNum { get; set; }

        public virtual string SeasonName { get; set; }

        public virtual DateTime EffectiveFrom { get; set; }

        public virtual DateTime EffectiveTo { get; set; }

        public virtual double MonthlyCharge { get; set; }

        public virtual double DailyCharge { get; set; }

        public virtual double MinConsumption { get; set; }

        public virtual double MaxConsumption { get; set; }

        public virtual double MinDemand { get; set; }

        public virtual double MaxDemand { get; set; }

        public virtual double MinTotalBill { get; set; }

        public virtual double MaxTotalBill { get; set; }
        #endregion

        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RateMaxMinMonthlyItem; }
        }

        #endregion
    }
}

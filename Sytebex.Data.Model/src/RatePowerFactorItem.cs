/*
 * Holds the power factor settings of a rate: an option code, values for the first option, and
 * condition and calculation flags with their values for the second option. It also holds a penalty
 * option code, an independent-variable code and an ordered list of RatePowerFactorCharge rows. The
 * copy constructor copies every setting and deep-copies each row in list order, pointing it back
 * at the new item. Rate and Name are not copied.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class RatePowerFactorItem : EqualableRecord<RatePowerFactorItem>, ITreeItem, IDataObject
    {

        public RatePowerFactorItem()
        {
            RatePowerFactorCharges = new List<RatePowerFactorCharge>();
        }

        /// <summary>
        /// Does not chain to the default constructor; the row list is created just before the loop,
        /// so a copy has an empty list when the source has no rows. Unlike the demand and
        /// consumption TOU period copies, rows are added without touching their Id.
        /// </summary>
        public RatePowerFactorItem(RatePowerFactorItem orig) 
        {
            PFOption = orig.PFOption;
            Opt1Value1 = orig.Opt1Value1;
            Opt1Value2 = orig.Opt1Value2;
            Opt2Cond1Active = orig.Opt2Cond1Active;
            Opt2Cond1Value = orig.Opt2Cond1Value;
            Opt2Cond2Active = orig.Opt2Cond2Active;
            Opt2Cond2Value = orig.Opt2Cond2Value;
            Opt2Cond3Active = orig.Opt2Cond3Active;
            Opt2Calc1Active = orig.Opt2Calc1Active;
            Opt2Calc1Value1Active = orig.Opt2Calc1Value1Active;
            Opt2Calc1Value1d1 = orig.Opt2Calc1Value1d1;
            Opt2Calc1Value1d2 = orig.Opt2Calc1Value1d2;
            Opt2Calc1Value2Active = orig.Opt2Calc1Value2Active;
            Opt2Calc1Value2d1 = orig.Opt2Calc1Value2d1;
            Opt2Calc1Value2d2 = orig.Opt2Calc1Value2d2;
            Opt2Calc1Value3Active = orig.Opt2Calc1Value3Active;
            Opt2Calc1Value3 = orig.Opt2Calc1Value3;
            Opt2Calc1Value4Active = orig.Opt2Calc1Value4Active;
            Opt2Calc1Value4d1 = orig.Opt2Calc1Value4d1;
            Opt2Calc1Value4d2 = orig.Opt2Calc1Value4d2;
            Opt2Calc2Active = orig.Opt2Calc2Active;
            Opt2Calc2Value1 = orig.Opt2Calc2Value1;
            PenaltyOption = orig.PenaltyOption;
            Opt2Calc3Active = orig.Opt2Calc3Active;
            IndependedVariable = orig.IndependedVariable;
            RatePowerFactorCharges = new List<RatePowerFactorCharge>();
            orig.RatePowerFactorCharges.ForEachNullable(pfCharge =>
            {
                var item = new RatePowerFactorCharge(pfCharge);
                // Re-parents each copied row to this item; the list keeps the source's row order,
                // and TableRow values are copied unchanged.
                item.RatePowerFactorItem = this;
                RatePowerFactorCharges.Add(item);
            });
        }

        #region IDataObject Members

        #region ITreeItem Members

        public virtual Rate Rate { get; set; }

        public virtual string Name { get; set; }

        #endregion

        /// <summary>
        /// Integer option code. The fields of both the Opt1 and Opt2 groups are stored and copied
        /// whatever its value.
        /// </summary>
        public virtual int PFOption { get; set; }

        public virtual double Opt1Value1 { get; set; }

        public virtual double Opt1Value2 { get; set; }

        public virtual bool Opt2Cond1Active { get; set; }

        public virtual double Opt2Cond1Value { get; set; }

        public virtual bool Opt2Cond2Active { get; set; }

        public virtual double Opt2Cond2Value { get; set; }

        public virtual bool Opt2Cond3Active { get; set; }

        public virtual bool Opt2Calc1Active { get; set; }

        /// <summary>
        /// Each of Value1 to Value4 of the first calculation has its own Active flag. Value1,
        /// Value2 and Value4 carry two numbers, d1 and d2, while Value3 carries one.
        /// </summary>
        public virtual bool Opt2Calc1Value1Active { get; set; }

        public virtual double Opt2Calc1Value1d1 { get; set; }

        public virtual double Opt2Calc1Value1d2 { get; set; }

        public virtual bool Opt2Calc1Value2Active { get; set; }

        public virtual double Opt2Calc1Value2d1 { get; set; }

        public virtual double Opt2Calc1Value2d2 { get; set; }

        public virtual bool Opt2Calc1Value3Active { get; set; }

        public virtual double Opt2Calc1Value3 { get; set; }

        public virtual bool Opt2Calc1Value4Active { get; set; }

        public virtual double Opt2Calc1Value4d1 { get; set; }

        public virtual double Opt2Calc1Value4d2 { get; set; }

        public virtual bool Opt2Calc2Active { get; set; }

        public virtual double Opt2Calc2Value1 { get; set; }

        public virtual int PenaltyOption { get; set; }

        public virtual bool Opt2Calc3Active { get; set; }

        public virtual int IndependedVariable { get; set; }

        /// <summary>
        /// Protected setter, so callers can edit the list's contents but cannot swap the list; as a
        /// List, it keeps insertion order.
        /// </summary>
        public virtual IList<RatePowerFactorCharge> RatePowerFactorCharges { get; protected set; }

        #endregion

        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RatePowerFactorItem; }
        }

        #endregion
    }
}

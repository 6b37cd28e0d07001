
/*
 * One row of a power factor charge table, with a row number and three values. The copy constructor
 * copies these four but not the RatePowerFactorItem link, which RatePowerFactorItem's copy
 * constructor sets.
 */
namespace Sytebex.Data.Model
{
    public class RatePowerFactorCharge : EqualableRecord<RatePowerFactorCharge>, IDataObject
    {
        public RatePowerFactorCharge()
        {

        }
        public RatePowerFactorCharge(RatePowerFactorCharge orig)
        {
            TableRow = orig.TableRow;
            Value1 = orig.Value1;
            Value2 = orig.Value2;
            Value3 = orig.Value3;
        }

        #region IDataObject Members

        public virtual RatePowerFactorItem RatePowerFactorItem { get; set; }

        /// <summary>
        /// The row number is stored explicitly and copied unchanged, apart from the row's position
        /// in the parent list.
        /// </summary>
        public virtual int TableRow { get; set; }

        public virtual double Value1 { get; set; }

        public virtual double Value2 { get; set; }

        public virtual double Value3 { get; set; }
        #endregion
        
        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RatePowerFactorCharge; }
        }

        #endregion
    }
}

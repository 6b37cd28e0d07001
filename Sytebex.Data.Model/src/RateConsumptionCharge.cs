
/*
 * One charge row of a consumption TOU period, with a charge number, a threshold, a charge value
 * and a size with its unit code. The copy constructor copies these five values but not the
 * RateConsumptionTOUPeriod link.
 */
namespace Sytebex.Data.Model
{
    public class RateConsumptionCharge : EqualableRecord<RateConsumptionCharge>, IDataObject
    {
        public RateConsumptionCharge()
        {
        }

        public RateConsumptionCharge(RateConsumptionCharge orig)
        {
            ChargeNumber = orig.ChargeNumber;
            Threshold = orig.Threshold;
            ChargeValue = orig.ChargeValue;
            SizeValue = orig.SizeValue;
            SizeUnit = orig.SizeUnit;
        }

        #region IDataObject Members

        public virtual RateConsumptionTOUPeriod RateConsumptionTOUPeriod { get; set; }

        public virtual int ChargeNumber { get; set; }

        public virtual int Threshold { get; set; }

        public virtual double ChargeValue { get; set; }

        public virtual double SizeValue { get; set; }

        public virtual int SizeUnit { get; set; }

        #endregion

        /// <summary>
        /// Every instance returns this same tag.
        /// </summary>
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RateConsumptionCharge; }
        }
    }
}


/*
 * One threshold of a consumption TOU period, with a number, a unit code, an apply-for-all flag and
 * a value. The copy constructor copies these four and leaves the RateConsumptionTOUPeriod link for
 * the caller to set, as the period's copy constructor does.
 */
namespace Sytebex.Data.Model
{
    public class RateConsumptionThreshold : EqualableRecord<RateConsumptionThreshold>, IDataObject
    {
        public RateConsumptionThreshold()
        {
        }

        public RateConsumptionThreshold(RateConsumptionThreshold orig)
        {
            ThresholdNumber = orig.ThresholdNumber;
            ThresholdUnit = orig.ThresholdUnit;
            ApplyForAll = orig.ApplyForAll;
            ThresholdValue = orig.ThresholdValue;
        }

        public virtual RateConsumptionTOUPeriod RateConsumptionTOUPeriod { get; set; }

        public virtual int ThresholdNumber { get; set; }

        public virtual int ThresholdUnit { get; set; }

        public virtual bool ApplyForAll { get; set; }

        public virtual double ThresholdValue { get; set; }

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RateConsumptionThreshold; }
        }    
    }
}

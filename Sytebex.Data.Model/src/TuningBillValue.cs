/*
 * Holds one tuning equation member's value for a given bill.
 */
namespace Sytebex.Data.Model
{
    public class TuningBillValue : Record, IDataObject
    {
        #region Constructors
        public TuningBillValue()
        {

        }

        /// <summary>
        /// The copy refers to the same Bill; TuningEquationMember and Id are not copied, and Equals
        /// compares references because the class derives from Record.
        /// </summary>
        public TuningBillValue(TuningBillValue orig)
        {
            this.Bill = orig.Bill;
            this.EquationMemberBillValue = orig.EquationMemberBillValue;
        }
        #endregion

        public virtual Bill Bill { get; set; }
        public virtual TuningEquationMember TuningEquationMember { get; set; }
        public virtual double EquationMemberBillValue { get; set; }   
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.TuningBillValue; }
        }
    }
}

/*
 * VariableChargeValue is a model record holding one EndDate and numeric Value for a variable
 * charge, plus a back-reference to that charge. DataObjectType reports a fixed kind.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    public class VariableChargeValue : EqualableRecord<VariableChargeValue>, IDataObject
    {
        public VariableChargeValue()
        {
                
        }
        /// <summary>
        /// Copies only EndDate and Value. VariableCharge is set by the owning charge's copy
        /// constructor.
        /// </summary>
        public VariableChargeValue(VariableChargeValue orig)
            : this()
        {
            // Id is not assigned here, so the copy does not take the source's Id.
            EndDate = orig.EndDate;
            Value = orig.Value;
        }
        public virtual VariableCharge VariableCharge { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual double Value { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.VariableChargeValue; }
        }
    }
}

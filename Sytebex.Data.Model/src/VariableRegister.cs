/*
 * Holds one recorded value of a variable for a period ending on EndDate, with an optional
 * adjustment that overrides it.
 */
using System;

namespace Sytebex.Data.Model
{
    public class VariableRegister : EqualableRecord<VariableRegister>, IDataObject
    {
        #region Constructors
        public VariableRegister()
        {
        }
        
        /// <summary>
        /// VariableDefinition and VariableAdjustment are not copied, so a copy's AdjustedValue
        /// equals its Value until an adjustment is attached.
        /// </summary>
        public VariableRegister(VariableRegister orig)
        {
            this.EndDate = orig.EndDate;
            this.PeriodMonth = orig.PeriodMonth;
            this.Value = orig.Value;
            this.Comment = orig.Comment;
        }
        #endregion

        public virtual VariableDefinition VariableDefinition { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual PeriodMonth PeriodMonth { get; set; }
        public virtual double Value { get; set; }

        /// <summary>
        /// An adjustment replaces the value rather than adding to it: Value 120 with an adjustment
        /// of 95 gives 95, and without one gives 120.
        /// </summary>
        public virtual double AdjustedValue
        {
            get
            {
                if (VariableAdjustment != null)
                {
                    return VariableAdjustment.Value;
                }
                return Value;
            }
        }

        public virtual string Comment { get; set; }
        public virtual VariableAdjustment VariableAdjustment { get; set; }

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.VariableRegister; }
        }
    }
}

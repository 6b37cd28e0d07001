/*
 * Stores one value and comment that adjust a Variable at one VariableRegister, reading its end
 * date and period month from that register.
 */
using System;

namespace Sytebex.Data.Model
{
	public class VariableAdjustment : EqualableRecord<VariableAdjustment>, IDataObject
	{
		public VariableAdjustment()
		{


		}

		public VariableAdjustment(VariableAdjustment orig)
		{
			// Variable is not copied; Variable's copy constructor sets it on each copy it makes.
			VariableRegister = orig.VariableRegister;
			this.Value = orig.Value;
			this.Comment = orig.Comment;
		}

		public virtual Variable Variable { get; set; }
		public virtual VariableRegister VariableRegister { get; set; }
		public virtual double Value { get; set; }
		public virtual string Comment { get; set; }
		public virtual DateTime EndDate
		{
			get
			{
				// Reading EndDate or PeriodMonth while VariableRegister is null throws.
				return VariableRegister.EndDate;
			}
		}
		public virtual PeriodMonth PeriodMonth
		{
			get
			{
				return VariableRegister.PeriodMonth;
			}
		}


		public virtual DataObjectType DataObjectType
		{
			get
			{
				return Model.DataObjectType.VariableAdjustment;
			}
		}
	}
}

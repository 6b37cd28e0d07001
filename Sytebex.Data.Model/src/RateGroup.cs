/*
 * Groups a project's rates and variable charges for one utility and provider, and can copy itself
 * with copies of both collections attached to the new group.
 */
using System.Collections.Generic;
namespace Sytebex.Data.Model
{
	public class RateGroup : EqualableRecord<RateGroup>, ITreeItem, IDataObject
	{
		public RateGroup()
		{
			Rates = new HashSet<Rate>();
			VariableCharges = new HashSet<VariableCharge>();
		}

		// copy constructor
		public RateGroup(RateGroup orig)
			: this()
		{
			// Project, Name, Utility and UtilityProvider are shared references, not copies.
			Project = orig.Project;
			Name = orig.Name;
			Utility = orig.Utility;
			UtilityProvider = orig.UtilityProvider;

			Rates = new HashSet<Rate>();
			orig.Rates.ForEachNullable(rate =>
			{
				// Each copy first takes the source's Id, is pointed at this group and added to the
				// set, and only then has its Id reset to 0.
				var copy = new Rate(rate);
				copy.Id = rate.Id;
				copy.RateGroup = this;
				Rates.Add(copy);
				copy.Id = 0;
			});

			VariableCharges = new HashSet<VariableCharge>();
			orig.VariableCharges.ForEachNullable(varCharge =>
			{
				var copy = new VariableCharge(varCharge);
				copy.Id = varCharge.Id;
				copy.RateGroup = this;
				VariableCharges.Add(copy);
				copy.Id = 0;
			});
		}


		public virtual Project Project { get; set; }
		public virtual string Name { get; set; }
		public virtual Utility Utility { get; set; }
		public virtual UtilityProvider UtilityProvider { get; set; }
		public virtual ISet<Rate> Rates { get; protected set; }
		public virtual ISet<VariableCharge> VariableCharges { get; protected set; }


		public virtual DataObjectType DataObjectType
		{
			get
			{
				return Model.DataObjectType.RateGroup;
			}
		}
	}
}

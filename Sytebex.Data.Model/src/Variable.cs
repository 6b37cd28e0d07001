using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.Data.Model
{
	/// <summary>
	/// Variable
	/// </summary>
	public class Variable : EqualableRecord<Variable>, ITreeItem, ICalculatableObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Variable()
		{
			// The set starts empty, so the copy constructor and the register lookup below can add
			// to it without a null check.
			VariableAdjustments = new HashSet<VariableAdjustment>();
			NormalizedVariableRegisterItems = new List<NormalizedVariableRegister>();
		}
		/// <summary>
		/// Copy Constructor
		/// </summary>
		public Variable(Variable orig)
		{
			// This constructor does not chain to this(), so neither collection is created here.
			// VariableAdjustments is created below.
			VariableDefinition = orig.VariableDefinition;
			Project = orig.Project;
			Site = orig.Site;
			Area = orig.Area;
			Meter = orig.Meter;

			if (VariableAdjustments == null)
				VariableAdjustments = new HashSet<VariableAdjustment>();

			// Each adjustment is cloned and pointed back at this variable, so the copy owns its
			// adjustments and does not share them with the original. The VariableRegister
			// reference itself is shared, not cloned.
			orig.VariableAdjustments.ForEachNullable(adjustment =>
			{
				var copy = new VariableAdjustment(adjustment);
				copy.Variable = this;
				VariableAdjustments.Add(copy);
			});

		}

		/// <summary>
		/// VariableAdjustments
		/// </summary>
		public virtual ISet<VariableAdjustment> VariableAdjustments { get; set; }

		/// <summary>
		/// NormalizedVariableRegisterItems
		/// </summary>
		public virtual IList<NormalizedVariableRegister> NormalizedVariableRegisterItems { get; set; }

		/// <summary>
		/// VariableDefinition
		/// </summary>
		public virtual VariableDefinition VariableDefinition { get; set; }

		/// <summary>
		/// Project
		/// </summary>
		public virtual Project Project { get; set; }

		/// <summary>
		/// Area
		/// </summary>
		public virtual Area Area { get; set; }

		/// <summary>
		/// Site
		/// </summary>
		public virtual Site Site { get; set; }

		/// <summary>
		/// Meter
		/// </summary>
		public virtual Meter Meter { get; set; }

		public virtual IList<Calculation> Calculations
		{
			get;
			set;
		}
		/// <summary>
		/// TREE ITEM
		/// </summary>
		public virtual string Name
		{
			get
			{
				// This throws if VariableDefinition is not set. FirstReadingStartDate below
				// behaves the same way.
				return VariableDefinition.Name;
			}
		}


		/// <summary>
		/// FirstReadingStartDate
		/// </summary>
		public virtual DateTime FirstReadingStartDate
		{
			get
			{
				return VariableDefinition.FirstReadingStartDate;
			}
		}


		/// <summary>
		/// This cached list is filled from the definition's registers the first time
		/// VariableRegisterItems is read.
		/// </summary>
		IList<VariableRegister> variableRegisterItems;
		/// <summary>
		/// VariableRegisterItems
		/// </summary>
		public virtual IList<VariableRegister> VariableRegisterItems
		{
			get
			{
				// The cache is rebuilt only when it is missing or its count differs from the
				// definition's list. If registers are swapped or their values change at the same
				// count, the stale copies are still returned.
				if (variableRegisterItems == null || variableRegisterItems.Count != VariableDefinition.VariableRegisterItems.Count)
				{
					// Each register is copied with its id, so the assignment below writes
					// VariableAdjustment onto this variable's copies, not onto the definition's own
					// registers, which the definition's other variables share.
					variableRegisterItems = VariableDefinition.VariableRegisterItems.Select(x => new VariableRegister(x) { Id = x.Id, VariableDefinition = x.VariableDefinition }).ToList();
					foreach (var adjustedRegisterItem in variableRegisterItems)
					{
						// Registers are matched by Id. A register with no adjustment for this
						// variable gets null.
						adjustedRegisterItem.VariableAdjustment = VariableAdjustments.FirstOrDefault(x => x.VariableRegister.Id == adjustedRegisterItem.Id);
					}
				}
				return variableRegisterItems;
			}
		}

		public virtual DataObjectType DataObjectType
		{
			get
			{
				return Model.DataObjectType.Variable;
			}
		}

	}
}

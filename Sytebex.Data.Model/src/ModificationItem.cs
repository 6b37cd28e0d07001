/*
 * Holds one dated entry of a Modification, with its costs, flags and data rows, and can copy
 * itself along with those rows.
 */
using System;
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
	public class ModificationItem : EqualableRecord<ModificationItem>, IDataObject
	{
		public ModificationItem()
		{
			ModificationItemsData = new List<ModificationItemData>();
		}

		//copy constructor
		public ModificationItem(ModificationItem orig)
			: this()
		{
			// Modification is not copied, so the caller attaches the copy to its parent.
			EndDate = orig.EndDate;
			Cost = orig.Cost;
			CostNext = orig.CostNext;
			IsBase = orig.IsBase;
			ManualAnchor = orig.ManualAnchor;

			// Each data row is copied and pointed back at this new item, so the copy's rows are
			// new objects, not orig's.
			orig.ModificationItemsData.ForEachNullable(data =>
			{
				var copy = new ModificationItemData(data);
				copy.ModificationItem = this;
				ModificationItemsData.Add(copy);
			});
		}


		public virtual Modification Modification { get; set; }
		public virtual DateTime EndDate { get; set; }
		public virtual double Cost { get; set; }
		public virtual double CostNext { get; set; }
		public virtual bool IsBase { get; set; }
		public virtual bool ManualAnchor { get; set; }


		public virtual IList<ModificationItemData> ModificationItemsData { get; set; } //for automapper and calc

		public virtual DataObjectType DataObjectType
		{
			get
			{
				return Model.DataObjectType.ModificationItem;
			}
		}

	}
}

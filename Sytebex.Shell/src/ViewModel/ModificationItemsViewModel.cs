/*
 * Builds grid rows for modifications from stored modification items and writes edited rows back.
 * ReadData fills ModificationItemRows and ColumnTypes while isReadingData is set, so row setters
 * that run during loading do not mark anything dirty. CollectManualItemsFromGrid later turns the
 * rows of one modification back into ModificationItem objects. Dirty flags raised by rows pass
 * through SetDataDirty to the parent ModificationViewModel.
 */
namespace Sytebex.Shell.ViewModel
{
	using Sytebex.BusinessLogic.Extensions;
	using Sytebex.Data.Model;
	using Sytebex.Shell.ViewModel.EditorBase;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	public class ModificationItemsViewModel : BaseViewModel
	{
		#region Private 
		
		/// <summary>
		/// Maps each TouType found in the column list to its distinct TouPeriods, in the order
		/// first seen; it is cleared and rebuilt on every ReadData.
		/// </summary>
		public Dictionary<TouType, List<TouPeriod>> ColumnTypes;
		private ModificationViewModel parentViewModel = null;
		private bool isReadingData = false;

		#endregion

		#region Properties

		public BindingList<ModificationItemRow> ModificationItemRows { get; private set; }
		
		public bool IsReadingData
		{
			get { return this.isReadingData; }
		}

		#endregion

		#region Constructor

		public ModificationItemsViewModel(ModificationViewModel _parentViewModel)
		{
			this.parentViewModel = _parentViewModel;
			this.ColumnTypes = new Dictionary<Data.Model.TouType, List<TouPeriod>>();
			this.ModificationItemRows = new BindingList<ModificationItemRow>();
		}

		#endregion

		#region Public

		/// <summary>
		/// Considers only rows whose ModificationId matches the modification's Id. Each kept row
		/// reuses the existing ModificationItem with the same EndDate, or a new one linked to the
		/// modification.
		/// </summary>
		public List<ModificationItem> CollectManualItemsFromGrid(Modification modification)
		{
			List<ModificationItem> rowList = new List<ModificationItem>();

			foreach (ModificationItemRow modificationItemRow in this.ModificationItemRows.Where(x => x.ModificationId == modification.Id))
			{
				// Only save manual rows or rows within the repeat range
				if (modificationItemRow.ManualAnchor || modificationItemRow.EndDate <= modification.RepeatItemsThrough)
				{
					ModificationItem modificationItem;

					// Either grab our existing modification item, or we need to create a new one
					modificationItem = modification.ModificationItems.Where(x => x.EndDate == modificationItemRow.EndDate).FirstOrDefault();
					if (modificationItem == null)
						modificationItem = new ModificationItem()
						{
							EndDate = modificationItemRow.EndDate,
							Modification = modification
						};

					modificationItem.ManualAnchor = modificationItemRow.ManualAnchor;
					modificationItem.Cost = modificationItemRow.Cost;
					modificationItem.CostNext = modificationItemRow.CostNext;

					// Save our calendar items
					foreach (ModificationItemRowData itemData in modificationItemRow.RowData)
					{
						// Create our row data, making sure one always exists for the tou type
						if (!modificationItem.ModificationItemsData.Any(x => x.TouType == itemData.TouType))
							modificationItem.ModificationItemsData.Add(new ModificationItemData()
							{
								TouType = itemData.TouType,
								ModificationItem = modificationItem
							});

						// Offset columns write through SetOffset and all others through
						// SetMultiplier, mirroring how ReadData read them with GetOffset or
						// GetMultiplier.
						if (itemData.IsOffset)
							modificationItem.SetOffset(itemData.TouType, itemData.TouPeriod, itemData.Value);
						else
							modificationItem.SetMultiplier(itemData.TouType, itemData.TouPeriod, itemData.Value);
					}

					rowList.Add(modificationItem);
				}
			}

			return rowList;
		}

		/// <summary>
		/// A manual item with the same modification Id and EndDate, when present, supplies Cost and
		/// CostNext; otherwise the item's own values are used. ManualAnchor always comes from the
		/// item itself.
		/// </summary>
		public void ReadData(ModificationKind modificationType, int repeatItemsCount, List<ModificationItem> modificationItems, List<ModificationItem> manualItems, List<ModificationItemColumn> columnList)
		{
			this.isReadingData = true;

			// The finally block resets isReadingData even if loading throws, so later edits still
			// mark data dirty.
			try
			{
				this.ModificationItemRows.Clear();
				this.ColumnTypes.Clear();

				for (int i = 0; i < modificationItems.Count; i++)
				{
					// Get a row from the items
					ModificationItem modificationItem = modificationItems[i];
					ModificationItem manualItem = manualItems.Where(x => x.Modification.Id == modificationItem.Modification.Id && x.EndDate == modificationItem.EndDate).FirstOrDefault();

					// Create our row and set some defaults
					ModificationItemRow row = new ModificationItemRow(this, modificationItem.Modification.Id)
						{
							ManualAnchor = modificationItem.ManualAnchor,
							EndDate = modificationItem.EndDate,
							Cost = manualItem != null ? manualItem.Cost : modificationItem.Cost,
							CostNext = manualItem != null ? manualItem.CostNext : modificationItem.CostNext,
						};
					// For example, with repeatItemsCount 3, rows 0, 1 and 2 are repeatable, so
					// IsManual reads true for them.
					row.SetRepeatable(i < repeatItemsCount);
					
					// Add our tou columns to the row
					foreach (ModificationItemColumn column in columnList)
					{
						// Value is first set to 0.0 and then overwritten. Both assignments run
						// while isReadingData is true, so SetManualAnchor returns early and the
						// row stays clean.
						ModificationItemRowData rowData = new ModificationItemRowData(row)
						{
							TouPeriod = column.TouPeriod,
							TouType = column.TouType,
							IsOffset = column.IsOffset,
							Value = 0.0
						};

						if(column.IsOffset)
							rowData.Value = modificationItem.GetOffset(column.TouType, column.TouPeriod);
						else
							rowData.Value = modificationItem.GetMultiplier(column.TouType, column.TouPeriod);

						row.RowData.Add(rowData);

						if (!this.ColumnTypes.ContainsKey(column.TouType))
							this.ColumnTypes.Add(column.TouType, new List<TouPeriod>());

						if (!this.ColumnTypes[column.TouType].Contains(column.TouPeriod))
							this.ColumnTypes[column.TouType].Add(column.TouPeriod);
					}

					// Add our finished product to our data
					this.ModificationItemRows.Add(row);
				}
			}
			finally
			{
				this.isReadingData = false;
			}
		}

		/// <summary>
		/// Used to flag the data as changed.
		/// </summary>
		public void SetDataDirty()
		{
			if (isReadingData)
				return;
			this.parentViewModel.SetDataDirty();
		}

		#endregion
	}
}

/*
 * Models one editable grid row of a modification and reports edits to the owning
 * ModificationItemsViewModel. Each per-column cell value is held in a ModificationItemRowData.
 * Changing Cost, CostNext or any cell Value marks the row as a manual anchor and as dirty, then
 * flags the parent dirty. While the parent's IsReadingData is true these flags are left untouched,
 * so loading a row does not count as an edit.
 */
using System;
using System.Collections.Generic;


namespace Sytebex.Shell.ViewModel
{
	using Data.Model;
	using Sytebex.BusinessLogic.Extensions;

	public class ModificationItemRow : GalaSoft.MvvmLight.ObservableObject
	{
		private ModificationItemsViewModel parentViewModel;
		private bool _manualAnchor;
		private bool _isRepeatable;
		private double _cost;
		private double _costNext;
		private bool _isDirty;

		#region constructor

		public ModificationItemRow(ModificationItemsViewModel _parentViewModel, long modificationId)
		{
			this.parentViewModel = _parentViewModel;
			this.RowData = new List<ModificationItemRowData>();
			this.ModificationId = modificationId;
		}

		#endregion
		#region Properties

		public long ModificationId { get; private set; }
		/// <summary>
		/// Reads true if the row is manually anchored or repeatable. For a non-repeatable row, the
		/// setter stores the new anchor value with change notification. For a repeatable row, it
		/// flips the anchor without notification, whatever value is passed.
		/// </summary>
		public bool IsManual
		{
			get { return this._manualAnchor || this._isRepeatable; }
			set
			{
				if (_isRepeatable == false && value != this._manualAnchor)
				{
					// We can't allow the user to turn the value off in the UI, but if it is
					// turned on we need to allow it to do so.
					Set<bool>(() => IsManual, ref _manualAnchor, value);
					SetDataDirty();
				}
				else if (_isRepeatable)
				{
					//kinda dirty, this toggle
					this._manualAnchor = !this._manualAnchor;
					SetDataDirty();
				}
			}
		}
		/// <summary>
		/// Sets the field directly, with no dirty flag or notification, so ReadData can use it in
		/// an object initializer while loading.
		/// </summary>
		public bool ManualAnchor
		{
			get { return this._manualAnchor; }
			set { this._manualAnchor = value; }
		}

		public bool IsRepeatable
		{
			get { return this._isRepeatable; }
		}
		public DateTime EndDate { get; set; }
		public double Cost 
		{
			get { return this._cost; }
			set 
			{ 
				if (value != this._cost)
				{
					this._cost = value;
					SetManualAnchor();
				}
			}
		}
		public double CostNext 
		{
			get { return this._costNext; }
			set 
			{ 
				if (value != this._costNext)
				{
					this._costNext = value; 
					SetManualAnchor();
				}
			}
		}

		public bool IsDirty { get { return this._isDirty; } }
		public IList<ModificationItemRowData> RowData { get; private set; }

		#endregion

		#region Public methods

		/// <summary>
		/// Called by ReadData after construction; being repeatable makes IsManual read true
		/// regardless of the anchor.
		/// </summary>
		public void SetRepeatable(bool value)
		{
			this._isRepeatable = value;
		}
		public void SetDataDirty()
		{
			if (this.parentViewModel.IsReadingData)
				return;
			this._isDirty = true;
			this.parentViewModel.SetDataDirty();
		}

		/// <summary>
		/// Used by a row utility value cell. This also flags the row as being a manual row even when it is a repeatable one.
		/// </summary>
		public void SetManualAnchor()
		{
			if (this.parentViewModel.IsReadingData)
				return;

			this._manualAnchor = true;
			this._isDirty = true;
			this.parentViewModel.SetDataDirty();
		}

		#endregion
	}

	public class ModificationItemRowData
	{
		#region Privates

		private ModificationItemRow modificationItemRow;
		private double _value;

		#endregion

		#region Constructors

		public ModificationItemRowData(ModificationItemRow _modificationItemRow)
		{
			this.modificationItemRow = _modificationItemRow;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Only a real change of value reaches SetManualAnchor; assigning the same number leaves
		/// the row and its parent untouched.
		/// </summary>
		public double Value
		{
			get { return this._value; }
			set
			{
				if (value != this._value)
				{
					this._value = value;
					this.modificationItemRow.SetManualAnchor();
				}
			}
		}
		public TouType TouType { get; set; }
		public TouPeriod TouPeriod { get; set; }
		public bool IsOffset { get; set; }

		#endregion
	}
}

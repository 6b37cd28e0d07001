/*
 * Turns measure items into editable grid rows and back again, with one row per item and one cell
 * per column that holds either an offset or a multiplier for a TOU type and period. ReadData fills
 * MeasureItemRows and ColumnTypes, and CollectManualItems later turns the edited rows of one
 * measure back into MeasureItem objects. Edits to a cell's value or a row's costs mark the row as
 * a manual anchor and dirty, and the change travels from MeasureItemRowData to MeasureItemRow,
 * then to MeasureItemsViewModel and finally to the parent MeasureViewModel. The isReadingData flag
 * silences that chain while rows are being built.
 */
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.EditorBase;
using System;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight;

namespace Sytebex.Shell.ViewModel
{
    public class MeasureItemsViewModel : BaseViewModel
    {
        private MeasureViewModel parentViewModel;
        /// <summary>
        /// True only while ReadData runs; the dirty and anchor methods of this class and
        /// MeasureItemRow check it and return early.
        /// </summary>
        private bool isReadingData;
        public BindingList<MeasureItemRow> MeasureItemRows { get; }
        /// <summary>
        /// Each TOU type seen in ReadData's column list, with its distinct periods in first-seen
        /// order; it is rebuilt on each ReadData call.
        /// </summary>
        public Dictionary<TouType, List<TouPeriod>> ColumnTypes { get; }
        public bool IsReadingData
        {
            get
            {
                return isReadingData;
            }
        }
        public MeasureItemsViewModel(MeasureViewModel _parentViewModel)
        {
            this.parentViewModel = _parentViewModel;
            ColumnTypes = new Dictionary<TouType, List<TouPeriod>>();
            MeasureItemRows = new BindingList<MeasureItemRow>();
        }

        /// <summary>
        /// Rebuilds MeasureItem objects from the rows whose MeasureId matches the given measure;
        /// rows of other measures are ignored, and with no matching rows the list is empty.
        /// </summary>
        public List<MeasureItem> CollectManualItems(Measure measure)
        {
            List<MeasureItem> items = new List<MeasureItem>();
            foreach (MeasureItemRow itemRow in MeasureItemRows.Where(x => x.MeasureId == measure.Id))
            {
                // A row is kept if it is anchored or ends on or before RepeatItemsThrough, so with
                // a threshold of March 31 an unanchored row ending April 30 is skipped.
                if (!itemRow.ManualAnchor && itemRow.EndDate > measure.RepeatItemsThrough)
                {
                    // Non manual measure items past the repeat threshold are not collected. 
                    continue;
                }

                MeasureItem item = new MeasureItem()
                {
                    ManualAnchor = itemRow.ManualAnchor,
                    EndDate = itemRow.EndDate,
                    Cost = itemRow.Cost,
                    CostNext = itemRow.CostNext,
                    Measure = measure
                };
                foreach (MeasureItemRowData itemData in itemRow.RowData)
                {
                    // Several cells share one TOU type, one per period, so the data entry for that
                    // type is created only once, by the first cell that has it.
                    if (!item.MeasureItemsData.Any(x => x.TouType == itemData.TouType))
                    {
                        item.MeasureItemsData.Add(new MeasureItemData()
                        {
                            TouType = itemData.TouType,
                            MeasureItem = item
                        });
                    }

                    if (itemData.IsOffset)
                    {
                        item.SetOffset(itemData.TouType, itemData.TouPeriod, itemData.Value);
                    }
                    else
                    {
                        item.SetMultiplier(itemData.TouType, itemData.TouPeriod, itemData.Value);
                    }
                }

                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Clears and rebuilds all rows and the column map from measureItems, so the list order
        /// sets which rows count as repeatable.
        /// </summary>
        public void ReadData(MeasureKind measureType, int repeatItemsCount, List<MeasureItem> measureItems, List<MeasureItem> manualItems, List<MeasureItemColumn> columnList)
        {
            try
            {
                // Must be set before any row is built: the object initializers below run the Cost
                // and Value setters, which would otherwise mark rows anchored and dirty during
                // loading.
                isReadingData = true;
                MeasureItemRows.Clear();
                ColumnTypes.Clear();
                for (int i = 0; i < measureItems.Count; i++)
                {
                    MeasureItem measureItem = measureItems[i];
                    // A manual item with the same measure id and end date supplies the costs in
                    // place of the computed item; if several match, the first one is used.
                    MeasureItem manualItem = manualItems.Where(x => x.Measure.Id == measureItem.Measure.Id && x.EndDate == measureItem.EndDate).FirstOrDefault();

                    MeasureItemRow measureItemRow = new MeasureItemRow(this, measureItem.Measure.Id)
                    {
                        ManualAnchor = measureItem.ManualAnchor,
                        EndDate = measureItem.EndDate,
                        Cost = manualItem != null ? manualItem.Cost : measureItem.Cost,
                        CostNext = manualItem != null ? manualItem.CostNext : measureItem.CostNext
                    };
                    // Only the first repeatItemsCount rows are repeatable, so a count of 3 marks
                    // indices 0, 1 and 2; a count of 0 or less marks none.
                    measureItemRow.SetRepeatable(i < repeatItemsCount);
                    foreach (MeasureItemColumn column in columnList)
                    {
                        MeasureItemRowData itemRowData = new MeasureItemRowData(measureItemRow)
                        {
                            TouPeriod = column.TouPeriod,
                            TouType = column.TouType,
                            IsOffset = column.IsOffset,
                            Value = 0,
                        };

                        // When the item has no data for the column's TOU type, the cell keeps the
                        // value 0.
                        if (measureItem.MeasureItemsData.Any(x => x.TouType == column.TouType))
                        {
                            if (column.IsOffset)
                            {
                                itemRowData.Value = measureItem.GetOffset(column.TouType, column.TouPeriod);
                            }
                            else
                            {
                                itemRowData.Value = measureItem.GetMultiplier(column.TouType, column.TouPeriod);
                            }
                        }
                        measureItemRow.RowData.Add(itemRowData);

                        if (!ColumnTypes.ContainsKey(column.TouType))
                        {
                            ColumnTypes.Add(column.TouType, new List<TouPeriod>());
                        }
                        if (!ColumnTypes[column.TouType].Contains(column.TouPeriod))
                        {
                            ColumnTypes[column.TouType].Add(column.TouPeriod);
                        }
                    }
                    MeasureItemRows.Add(measureItemRow);
                }
            }
            finally
            {
                // Reset in finally so that an exception during loading doesn't leave every later
                // edit unable to mark anything dirty.
                isReadingData = false;
            }
        }

        /// <summary>
        /// Forwards to the parent view model unless data is being loaded.
        /// </summary>
        public void SetDataDirty()
        {
            if (isReadingData)
            {
                return;
            }
            parentViewModel.SetDataDirty();
        }

        protected override void Update()
        {
            base.Update();
        }
    }

    /// <summary>
    /// One grid row: its cost fields, its cells in RowData, and the anchored, repeatable and dirty
    /// flags that the cells' edits update.
    /// </summary>
    public class MeasureItemRow : ObservableObject
    {
        private MeasureItemsViewModel parentViewModel;
        private bool _manualAnchor;
        private bool _isRepeatable;
        private double _cost;
        private double _costNext;
        private bool _isDirty;

        public long MeasureId { get; private set; }
        /// <summary>
        /// Repeatable rows always read as manual, whatever the anchor holds.
        /// </summary>
        public bool IsManual
        {
            get
            {
                return _manualAnchor || _isRepeatable;
            }
            set
            {
                // Only a non-repeatable row whose value changes goes through Set and raises a
                // change notification.
                if (!_isRepeatable && value != _manualAnchor)
                {
                    Set(nameof(IsManual), ref _manualAnchor, value);
                    SetDataDirty();
                }
                else if (_isRepeatable)
                {
                    // Override the checkbox to manual if it was a repeatable measure.
                    // This helps to prevent accidental loss of these items with the save trigger.
                    _manualAnchor = !_manualAnchor;
                    SetDataDirty();
                }
            }
        }
        /// <summary>
        /// Plain assignment with no dirty marking; ReadData uses it to load the stored anchor.
        /// </summary>
        public bool ManualAnchor
        {
            get
            {
                return _manualAnchor;
            }
            set
            {
                _manualAnchor = value;
            }
        }
        public bool IsRepeatable
        {
            get
            {
                return _isRepeatable;
            }
        }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Any real change to the cost anchors the row through SetManualAnchor; writing the same
        /// value again does nothing.
        /// </summary>
        public double Cost
        {
            get
            {
                return _cost;
            }
            set
            {
                if (value != _cost)
                {
                    _cost = value;
                    SetManualAnchor();
                }
            }
        }
        public double CostNext
        {
            get
            {
                return _costNext;
            }
            set
            {
                if (value != _costNext)
                {
                    _costNext = value;
                    SetManualAnchor();
                }
            }
        }
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
        }
        public IList<MeasureItemRowData> RowData { get; private set; }

        public MeasureItemRow(MeasureItemsViewModel _parentViewModel, long measureId)
        {
            this.parentViewModel = _parentViewModel;
            this.RowData = new List<MeasureItemRowData>();
            this.MeasureId = measureId;
        }
        /// <summary>
        /// Sets the flag with no notification or dirty marking; ReadData calls it once per row at
        /// build time.
        /// </summary>
        public void SetRepeatable(bool value)
        {
            this._isRepeatable = value;
        }
        /// <summary>
        /// Marks the row dirty and passes the change up, except during loading.
        /// </summary>
        public void SetDataDirty()
        {
            if (parentViewModel.IsReadingData)
            {
                return;
            }
            this._isDirty = true;
            parentViewModel.SetDataDirty();
        }
        /// <summary>
        /// Called by the cost setters and by the cells' Value setter: it anchors the row so that
        /// CollectManualItems keeps it even past the repeat threshold, then marks it dirty.
        /// </summary>
        public void SetManualAnchor()
        {
            if (parentViewModel.IsReadingData)
            {
                return;
            }
            this._manualAnchor = true;
            this._isDirty = true;
            parentViewModel.SetDataDirty();
        }
    }

    /// <summary>
    /// One cell of a row: the value for a TOU type and period, read as an offset or a multiplier
    /// depending on IsOffset.
    /// </summary>
    public class MeasureItemRowData
    {
        private MeasureItemRow measureItemRow;
        private double _value;
        public MeasureItemRowData(MeasureItemRow _measureItemRow)
        {
            this.measureItemRow = _measureItemRow;
        }
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Only a changed value anchors the parent row, so ReadData's initial Value of 0
                // triggers nothing.
                if (value != _value)
                {
                    _value = value;
                    measureItemRow.SetManualAnchor();
                }
            }
        }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public bool IsOffset { get; set; }
    }

    /// <summary>
    /// Describes one grid column; ReadData reads only TouType, TouPeriod and IsOffset from it.
    /// </summary>
    [Serializable]
    public class MeasureItemColumn
    {
        public string Caption { get; set; }
        public string SuperHeader { get; set; }
        public Utility UsageUtility { get; set; }
        public Data.Model.Unit DisplayUnit { get; set; }
        public string MeasureUnit { get; set; }
        public string FieldName { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public bool IsOffset { get; set; }
    }
}

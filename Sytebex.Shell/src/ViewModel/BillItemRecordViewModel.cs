/*
 * Keeps the bill item rows of a bill editor in step with the meter's TOU type setup, and reacts to
 * edits of their cost and usage fields. A nested refresher first trims or pads the child editor
 * list so there is one row per meter TOU type. It then sets each row's display unit and copies in
 * the bill's matching domain item by TOU type. When a cost or usage field changes, the item
 * recalculates its aggregates and the parent bill editor recalculates its rates. The bill is then
 * flagged dirty if the item is, and the sim actual view is told to reread before it is next shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.View;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel
{
    public class BillItemRecordViewModel : RecordViewModel
    {
        public BillItemRecordViewModel(BillItemRecord record) : base(record, false)
        {
            Name = "BillItemEditor";
            BillItemRecord = record;
        }

        public BillItemRecord BillItemRecord { get; set; }

        /// <summary>
        /// Returns null, so this editor supplies no server job for inserting a bill item.
        /// </summary>
        protected override IJob DefineServerJobForInsert(Object domain)
        {
            return null;
        }

        /// <summary>
        /// Any property name other than the ten cost and usage fields is ignored. The parent editor
        /// must be a BillRecordViewModel, or the cast throws.
        /// </summary>
        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName == "OnPeakCost" || propertyName == "OffPeakCost" || propertyName == "PartPeakCost" ||
                propertyName == "SuperOffPeakCost" || propertyName == "SuperOnPeakCost")
            {
                //forcing the reread next time we display sim actual based on this new bill, 
                var billRecordViewModel = ((BillRecordViewModel) ParentRecordViewModel);
                // Looks up the parent's editor for this item's TOU type, which is then passed to
                // the aggregate recalculation.
                var tt = billRecordViewModel.GetMeterTouTypeEditorByTouType(BillItemRecord.TOUType);
                BillItemRecord.RecalculateAggregatedFields(tt);
                billRecordViewModel.RecalculateTotalCostIfNeeded();
                billRecordViewModel.CalculateRates();
                // A dirty item also marks the parent bill record dirty, so the change shows on the
                // bill as well as on the item.
                if (BillItemRecord.IsDirty)
                {
                    billRecordViewModel.BillRecord.OverrideDefaultIsDirty(true);
                }
                ((OCMainForm) Application.WinFormsContainer.MainForm)._meterView.SimActualViewModel
                    .RereadDataBeforeNextDisplay = true;
            }
            else if (propertyName == "OnPeakUsage" || propertyName == "OffPeakUsage" || propertyName == "PartPeakUsage" ||
                     propertyName == "SuperOffPeakUsage" || propertyName == "SuperOnPeakUsage")
            {
                // Usage edits follow the cost branch except that they skip
                // RecalculateTotalCostIfNeeded.
                var billRecordViewModel = ((BillRecordViewModel) ParentRecordViewModel);
                var tt = billRecordViewModel.GetMeterTouTypeEditorByTouType(BillItemRecord.TOUType);
                BillItemRecord.RecalculateAggregatedFields(tt);
                billRecordViewModel.CalculateRates();
                if (BillItemRecord.IsDirty)
                {
                    billRecordViewModel.BillRecord.OverrideDefaultIsDirty(true);
                }
                ((OCMainForm) Application.WinFormsContainer.MainForm)._meterView.SimActualViewModel
                    .RereadDataBeforeNextDisplay = true;
            }
        }


        public class Refresher : IChildEditorCollectionRefresher
        {
            // updates the sent billItemRecords from sent bill with sent meterTouTypes
            // specifically, it will add items to childEditorCollection if we have more meterTouTypes than billItemRecords;
            //              it will remove from childEditorCollection if we have less meterTouTypes than billItemRecords;
            //                 (get rid of extra billItemRecords, the user has changed the meter's TOUTypes setup)
            // then will assign displayUnit from meterTouTypes to all the billItemRecords,
            //              assigning domain object from bill to the each corresponding childEditorCollection record 
            //                                                   based on display unit and tou type
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection,
                System.Threading.CancellationToken token)
            {
                var billEditor = (BillRecordViewModel) parentEditor;
                var meterTOUTypes =
                    billEditor.MeterTOUTypeEditors.Cast<MeterTouTypeRecordViewModel>()
                        .Select(x => x.MeterTOUTypeRecord).ToList();
                EnsureSameLengthAsMeterTouTypesLength(childEditorCollection, meterTOUTypes, billEditor);
                var billRecordItemRecords =
                    childEditorCollection.Cast<BillItemRecordViewModel>().ToList();
                // Rows are paired with TOU types by position. After the resize, row i belongs to
                // meterTOUTypes[i], so indexing the two lists together stays in range.
                for (var i = 0; i < meterTOUTypes.Count; i++)
                {
                    // The bill's domain item is found by TOU type, taking the first match. When
                    // the bill has none for this type, the row keeps its current values and only
                    // its display unit is updated.
                    var billItemDomain =
                        billEditor.BillRecord.BillItems.FirstOrDefault(x => x.TouType == meterTOUTypes[i].TOUType);
                    billRecordItemRecords[i].BillItemRecord.DisplayUnit = meterTOUTypes[i].DisplayUnit;
                    if (billItemDomain != null)
                    {
                        billRecordItemRecords[i].ApplyDomainObjectToRecord(billItemDomain);
                    }
                }
            }

            /// <summary>
            /// Makes the child list length equal the TOU type count and leaves existing rows in
            /// place. Example: with 5 rows and 3 TOU types, the rows at index 4 and 3 are removed;
            /// with 1 row and 3 types, rows for the types at index 1 and 2 are appended.
            /// </summary>
            public static void EnsureSameLengthAsMeterTouTypesLength(GridBindingList<RecordViewModel> childEditorCollection,
                List<MeterTouTypeRecord> meterTOUTypeRecords, BillRecordViewModel parentRecordViewModel)
            {
                if (childEditorCollection.Count > meterTOUTypeRecords.Count)
                {
                    //removing extra
                    childEditorCollection.RaiseListChangedEvents = false;
                    // Removes from the end backwards, so the indices of rows still to be removed
                    // do not shift.
                    for (int i = childEditorCollection.Count - 1; i >= meterTOUTypeRecords.Count; i--)
                    {
                        childEditorCollection.RemoveAt(i);
                    }
                }
                else if (childEditorCollection.Count < meterTOUTypeRecords.Count)
                {
                    //adding missing
                    childEditorCollection.RaiseListChangedEvents = false;
                    // The parent's bill domain object is produced once and shared as the Bill of
                    // every appended item.
                    var billDomain = (Bill) parentRecordViewModel.BillRecord.ProduceDomainFromMe();
                    for (var i = childEditorCollection.Count; i < meterTOUTypeRecords.Count; i++)
                    {
                        var meterTOUTypeRecord = meterTOUTypeRecords[i];
                        var billItemRecord = new BillItemRecord
                            {Bill = billDomain, DisplayUnit = meterTOUTypeRecord.DisplayUnit, TOUType = meterTOUTypeRecord.TOUType};
                        var vm = new BillItemRecordViewModel(billItemRecord);
                        // Sets the parent link that RecordViewModelPropertyChanged later casts to
                        // BillRecordViewModel.
                        vm.ParentRecordViewModel = parentRecordViewModel;
                        childEditorCollection.Add(vm);
                    }
                }
            }
        }
    }
}

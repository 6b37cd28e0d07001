 /*
  * Manages a variable record with two child grids, registers and adjustments, each linked to the
  * record as a child editor. Only the adjustment grid gets handlers here. New adjustment rows are
  * blank records attached to this variable's record view model. Removing and restoring adjustments
  * goes through the parent's child deletion list, and a restore also asks the register grid to
  * refresh.
  */
 using System;
 using System.Collections.Generic;
 using System.ComponentModel;
 using System.Linq;
 using Sytebex.Data.Model;
 using Sytebex.Shell.Model.Message;
 using Sytebex.Shell.Model.Record;
 using Sytebex.Shell.ViewModel.BindingSupport;
 using Sytebex.UI.Infrastructure.Binding;
 
 namespace Sytebex.Shell.ViewModel
 {
     public class VariableViewModel
     {
         public VariableRecordViewModel VariableRecordViewModel { get; set; }
         public GridBindingList<RecordViewModel> VariableRegisterEditors { get; set; }

        public GridBindingList<RecordViewModel> VariableAdjustmentEditors { get; set; }

        public VariableViewModel()
         {
            VariableRecordViewModel = new VariableRecordViewModel(new VariableRecord(), this);

            VariableRegisterEditors = new GridBindingList<RecordViewModel>();

            // Registers are linked for refreshing only; no add, remove or restore handlers are
            // attached to their grid.
            var childRegisterEditor = new RecordViewModeLink(new VariableRegisterRecordViewModel.Refresher(), VariableRegisterEditors);
            VariableRecordViewModel.AddChildEditor(childRegisterEditor);

            VariableAdjustmentEditors = new GridBindingList<RecordViewModel>();
            VariableAdjustmentEditors.AddingNew += VariableAdjustmentEditors_AddingNew;
            VariableAdjustmentEditors.RemovingItem += VariableAdjustmentEditors_RemovingItem;
            VariableAdjustmentEditors.RestoringItem += VariableAdjustmentEditors_RestoringItem;            

            var childEditor = new RecordViewModeLink(new VariableAdjustmentRecordViewModel.Refresher(), VariableAdjustmentEditors);                 
            VariableRecordViewModel.AddChildEditor(childEditor);              
          
        }

        private void VariableAdjustmentEditors_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Each new adjustment starts as an empty record whose parent is this variable's record
            // view model.
            var adjustmentRecord = new VariableAdjustmentRecordViewModel(new VariableAdjustmentRecord()){ParentRecordViewModel=this.VariableRecordViewModel };             
            e.NewObject = adjustmentRecord;
        }

        private void VariableAdjustmentEditors_RemovingItem(object sender, RemovingEventHandlerArgs e)
        {
            // The adjustment is put on the parent's deletion list while it is still at that index.
            VariableAdjustmentEditors[e.Index].AddToParentEditorChildDeletionList();
        }

        private void VariableAdjustmentEditors_RestoringItem(object sender, RestoringEventHandlerArgs e)
        {
            var meterPanelViewModel = e.Item as VariableAdjustmentRecordViewModel;
            meterPanelViewModel.RemoveFromParentEditorChildDeletionList();
            // Restoring takes the row off the deletion list and reinserts it at its former
            // position.
            VariableAdjustmentEditors.Insert(e.Index, (RecordViewModel)meterPanelViewModel);

            // The refresh message is aimed at the register grid, not the adjustment grid that
            // changed.
            Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.VariableRegisterGrid });
        }


        public void ProcessCalculatePeriodMonths(IList<VariableRegisterRecord> itemsTriggeredEvent)
        {
        }
    }
 }

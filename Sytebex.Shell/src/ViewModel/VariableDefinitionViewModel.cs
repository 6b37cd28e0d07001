 /*
  * Manages a variable definition record and the grid of its register rows, with the grid linked to
  * the record as a child editor. When the grid asks for a new row, an end date is proposed that
  * continues the spacing of the last rows. Every list change may move the definition's
  * FirstReadingDate earlier so that it precedes the earliest register. Removing and restoring rows
  * goes through the parent record's child deletion list.
  */
 using System;
 using System.Collections.Generic;
 using System.ComponentModel;
 using System.Linq;
 using Sytebex.Data.Model;
 using Sytebex.Shell.Model.Record;
 using Sytebex.Shell.ViewModel.BindingSupport;
 using Sytebex.UI.Infrastructure.Binding;
 
 namespace Sytebex.Shell.ViewModel
 {
     public class VariableDefinitionViewModel
     {
         public VariableDefinitionRecordViewModel VariableDefinitionRecordViewModel { get; set; }
         public GridBindingList<RecordViewModel> VariableRegisterEditors { get; set; }
 
         /// <summary>
         /// Starts as Weekdays, set in the constructor.
         /// </summary>
         public DayType VariableType { get; set; }
 
         public VariableDefinitionViewModel()
         {
             VariableDefinitionRecordViewModel = new VariableDefinitionRecordViewModel(new VariableDefinitionRecord(), this);
             VariableRegisterEditors = new GridBindingList<RecordViewModel>();
             VariableRegisterEditors.AddingNew += VariableRegisterEditors_AddingNew;
             VariableRegisterEditors.RemovingItem += VariableRegisterEditors_RemovingItem;
             VariableRegisterEditors.RestoringItem += VariableRegisterEditors_RestoringItem;
            VariableRegisterEditors.ListChanged += VariableRegisterEditors_ListChanged;
             // Links the register grid to the definition record as a child editor, using the
             // register row refresher.
             var childEditor = new RecordViewModeLink(new VariableRegisterRecordViewModel.Refresher(), VariableRegisterEditors);
             VariableDefinitionRecordViewModel.AddChildEditor(childEditor);
             this.VariableType = DayType.Weekdays;
         }

        private void VariableRegisterEditors_AddingNew(object sender, AddingNewEventArgs e)
        {
            var endDate = DateTime.Now;
            // The last and second-to-last rows supply the spacing used to propose the next end
            // date.
            var lastRegn = this.VariableRegisterEditors.Count > 0 ? (VariableRegisterRecord)this.VariableRegisterEditors[this.VariableRegisterEditors.Count - 1].Record : null;
            var previousRegn = this.VariableRegisterEditors.Count > 1 ? (VariableRegisterRecord)this.VariableRegisterEditors[this.VariableRegisterEditors.Count - 2].Record : null;
          
            if (lastRegn != null)
            {
                //get the period for the month
                var diffDays = 30.0;
                // With one row a monthly step is assumed. With two rows, their gap is snapped to
                // daily (under 3 days), weekly (under 9) or monthly. For example, end dates of 1
                // Mar and 8 Mar give 7, so the step is weekly.
                if (previousRegn != null)
                {
                    diffDays = (lastRegn.EndDate - previousRegn.EndDate).TotalDays;
                    if (diffDays < 3)
                        diffDays = 1;//one day for daily basis and not three
                    else if (diffDays < 9)
                        diffDays = 7;
                    else
                        diffDays = 30;
                }

                // For a monthly step when the last row ends on a month's last day, the new row
                // ends on the next month's last day. For example, 28 Feb becomes 1 Mar, then 1
                // Apr, then 31 Mar. Otherwise the step is added as days, so 15 Jan plus 30 gives
                // 14 Feb.
                if (diffDays == 30 && this.VariableRegisterEditors.Count > 0 && lastRegn.EndDate.Day == DateTime.DaysInMonth(lastRegn.EndDate.Year, lastRegn.EndDate.Month))
                {
                    endDate = lastRegn.EndDate.AddDays(1).AddMonths(1).AddDays(-1);
                }
                else
                {                    
                    endDate = lastRegn.EndDate.AddDays(diffDays);                    
                }
            }
            else
            {
                // With no rows yet, the first row covers one month from the first reading date, so
                // 10 Jan gives 9 Feb.
                endDate = this.VariableDefinitionRecordViewModel.VariableDefinitionRecord.FirstReadingDate.AddMonths(1).AddDays(-1);
            }
            var creditviewModel = new VariableRegisterRecordViewModel(new VariableRegisterRecord(){EndDate=endDate})
            {
                ParentRecordViewModel = this.VariableDefinitionRecordViewModel
            };

            creditviewModel.EndDateChanged();

            // Assigning NewObject hands the prepared row to the binding list instead of a
            // default-constructed item.
            e.NewObject = creditviewModel;
        }

        private void VariableRegisterEditors_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Runs on every change to the grid, including edits to a row's end date.
            UpdateFirstReadingDateFromRegisterEditors();
        }

        public void UpdateFirstReadingDateFromRegisterEditors()
        {
            // we don't do anything if there are no child editors.
            if (VariableRegisterEditors.Count == 0)
                return;
            DateTime readingDate = this.VariableDefinitionRecordViewModel.VariableDefinitionRecord.FirstReadingDate;
            var minEndDate = VariableRegisterEditors.Min(x => (x as VariableRegisterRecordViewModel).VariableRegisterRecord.EndDate);
            // FirstReadingDate is only ever moved earlier, never later.
            if (minEndDate < readingDate)
            {
                // When every row has the same end date there is no spacing to measure, so the
                // first reading date becomes that end date.
                if (VariableRegisterEditors.All(x => (x as VariableRegisterRecordViewModel).VariableRegisterRecord.EndDate == minEndDate))
                {
                    this.VariableDefinitionRecordViewModel.VariableDefinitionRecord.FirstReadingDate = minEndDate;
                }
                else
                {
                    var nextMinEndDate = VariableRegisterEditors.Where(x=> (x as VariableRegisterRecordViewModel).VariableRegisterRecord.EndDate > minEndDate).Min(y=> (y as VariableRegisterRecordViewModel).VariableRegisterRecord.EndDate);
                    // The gap between the two smallest distinct end dates, plus one, is snapped to
                    // about a month (30), a quarter (90) or a year (365). For example, 31 Jan and
                    // 28 Feb give 29, so the reading date becomes 31 Jan minus 30, which is 1 Jan.
                    var diff = (nextMinEndDate.Subtract(minEndDate).Days) + 1;
                    if (diff > 25 && diff < 45)
                        readingDate = minEndDate.AddDays(-30);
                    else if (diff > 75 && diff < 100)
                        readingDate = minEndDate.AddDays(-90);
                    else if(diff > 350)
                        readingDate = minEndDate.AddDays(-365);
                    else
                        readingDate = minEndDate.AddDays(-diff);
                    this.VariableDefinitionRecordViewModel.VariableDefinitionRecord.FirstReadingDate = readingDate;
                }
                // Notifies the view and marks both the record and the project dirty, so the moved
                // date is saved.
                this.VariableDefinitionRecordViewModel.VariableDefinitionRecord.RaisePropertyChangedOnViewModel("FirstReadingDate");
                this.VariableDefinitionRecordViewModel.VariableDefinitionRecord.OverrideDefaultIsDirty(true);
                Application.Context.ProjectInfo.IsDirty = true;
            }
        }
 
         private void VariableRegisterEditors_RemovingItem(object sender, RemovingEventHandlerArgs e)
         {
             // The row is put on the parent's deletion list while it is still at that index.
             VariableRegisterEditors[e.Index].AddToParentEditorChildDeletionList();
         }
 
         private void VariableRegisterEditors_RestoringItem(object sender, RestoringEventHandlerArgs e)
         {
             var creditRecordViewModel = e.Item as VariableRegisterRecordViewModel;
             creditRecordViewModel.RemoveFromParentEditorChildDeletionList();
             // Restoring takes the row off the deletion list and puts it back at its old position.
             VariableRegisterEditors.Insert(e.Index, creditRecordViewModel);
         }


        public void ProcessCalculatePeriodMonths(IList<VariableRegisterRecord> itemsTriggeredEvent)
        {
        }
    }
 }

/*
 * Backs one row of a variable register. Changing the row's end date re-runs the parent
 * definition's end-date uniqueness check and recomputes the row's period month. It also has the
 * parent refresh its first reading date and period-month calculations. The nested Refresher
 * rebuilds the whole collection of row editors from the data reader, for either a definition
 * editor or a variable editor. It sets each row's ParentRecordViewModel, which the save and
 * end-date handling depend on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.ViewModel
{
    public class VariableRegisterRecordViewModel : RecordViewModel
    {
        public VariableRegisterRecordViewModel(VariableRegisterRecord record) : base(record, false)
        {
            this.Name = "VariableRegisterEditor";
            VariableRegisterRecord = record;
        }



        public VariableRegisterRecord VariableRegisterRecord { get; private set; }

        protected override void BeforeSaveRecord()
        {
            // Only a new row without a definition gets one: a bare VariableDefinition whose Id is
            // copied from the parent editor's record, so the saved row carries the parent's Id.
            if (VariableRegisterRecord.IsInsertNeeded() && VariableRegisterRecord.VariableDefinition == null)
            {
                VariableDefinition variableDefinition = new VariableDefinition();
                ((Sytebex.Data.Record)variableDefinition).Id = this.ParentRecordViewModel.Record.Id;
                VariableRegisterRecord.VariableDefinition = variableDefinition;
            }
        }

        override protected void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName == "EndDate")
            {
                // End-date edits need the parent to be a VariableDefinitionRecordViewModel,
                // because the as cast gives null for any other parent.
                var veditor = this.ParentRecordViewModel as VariableDefinitionRecordViewModel;
                // Called with a null context because this runs on edit rather than from
                // ValidateBeforeSave.
                veditor.ValidateForEndDateUniqueness(null);

                DateTime dt = VariableRegisterRecord.EndDate;
                // Snaps to the last day of the end date's month by taking day 1, adding a month
                // and stepping back a day. An end date on day 14 of a 30-day month gives day 30 of
                // that month.
                VariableRegisterRecord.PeriodMonthDateTime = new DateTime(dt.Year, dt.Month, 1).AddMonths(1).AddDays(-1);
                VariableRegisterRecord.PeriodMonth = ModelHelpers.NewPeriodMonth(VariableRegisterRecord.PeriodMonthDateTime);

                veditor.VariableDefinitionRecord.UpdateFirstReadingDateFromRegisterItems();
                veditor.ViewModel.ProcessCalculatePeriodMonths(new List<VariableRegisterRecord>() { VariableRegisterRecord });
            }
            else if (propertyName == "PeriodMonthDateTime")
            {
                // Editing the period month directly keeps PeriodMonth in step without touching the
                // end date.
                VariableRegisterRecord.PeriodMonth = ModelHelpers.NewPeriodMonth(VariableRegisterRecord.PeriodMonthDateTime);
            }
        }

        /// <summary>
        /// Lets callers run the end-date handling without a property change event; the handler
        /// never reads the null sender.
        /// </summary>
        public void EndDateChanged()
        {
            this.RecordViewModelPropertyChanged(null, "EndDate");
        }


        // nested class

        public class Refresher : IChildEditorCollectionRefresher
        {
            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, CancellationToken token)
            {
                long parentId = 0;
                // These are exact type checks, so a parent of any other type, including a
                // subclass, leaves parentId at 0.
                if (parentEditor.GetType() == typeof(VariableDefinitionRecordViewModel))
                {
                    parentId = ((VariableDefinitionRecordViewModel)parentEditor).Record.Id;
                }
                else if (parentEditor.GetType() == typeof(VariableRecordViewModel))
                {
                    // For a variable editor the rows belong to the variable's definition, whose Id
                    // is read through the base Record type.
                    parentId = ((Sytebex.Data.Record)((VariableRecordViewModel)parentEditor).VariableRecord.VariableDefinition).Id;
                }

                var vars = Application.DataReader.GetVariableRegisterItemsByVariableDefinitionId(parentId);
                // The collection is cleared and rebuilt from storage, so any editors already in it
                // are replaced.
                childEditorCollection.Clear();
                foreach (VariableRegister v in vars)
                {
                    // ParentRecordViewModel is set before the domain object is applied, giving
                    // each row the parent link its save and end-date handling use.
                    VariableRegisterRecordViewModel variableRegisterEditor = new VariableRegisterRecordViewModel(new VariableRegisterRecord()) { ParentRecordViewModel = (RecordViewModel)parentEditor };
                    variableRegisterEditor.ApplyDomainObjectToRecord(v);
                    childEditorCollection.Add(variableRegisterEditor);
                }
                Messages.Event.DataGridRefresh.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.VariableRegisterGrid });
            }
        }
    }
}

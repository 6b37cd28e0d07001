/*
 * Backs the editor for a single variable. It holds the record and its owning VariableViewModel,
 * and it resets the record's dirty state when the project changes. It also broadcasts renames so
 * the project tree shows the new name.
 */
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.ViewModel.EditorBase;

namespace Sytebex.Shell.ViewModel
{

    public class VariableRecordViewModel : RecordViewModel
    {
        private VariableViewModel ViewModel;
        public VariableRecord VariableRecord { get; set; }

        public VariableRecordViewModel(VariableRecord record, VariableViewModel viewModel) : base(record, true)
        {
            this.Name = "VariableEditor";
            VariableRecord = record;
            this.ViewModel = viewModel;
        }

        override protected void ProjectChanged()
        {
            // A project change forces the record's dirty state back to false.
            this.VariableRecord.OverrideDefaultIsDirty(false);
        }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName == "Name")
            {
                Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(VariableRecord.Id, VariableRecord.GetMappedType(), VariableRecord.Name, this));
            }
        }
    }
}

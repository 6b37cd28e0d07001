/*
 * Backs the editor for one variable definition. It exposes day-type and level pick lists for
 * binding and tells the project tree when the definition is renamed. It also checks that the
 * register rows in the owning VariableDefinitionViewModel have distinct end dates. The end-date
 * check runs before save and is also called by each register row when its EndDate changes, so both
 * paths share the same clearing and flagging logic.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.ViewModel
{
    public class VariableDefinitionRecordViewModel : RecordViewModel
    {
        /// <summary>
        /// Owning editor view model. The end-date check walks its VariableRegisterEditors
        /// collection, so this must be set before any validation runs.
        /// </summary>
        public VariableDefinitionViewModel ViewModel;
        private VariableDefinitionRecord _variableDefinitionRecord;
        /// <summary>
        /// Filled in the constructor with every DayType except None, each labelled from its Display
        /// attribute rather than the raw enum name.
        /// </summary>
        public BindingList<LookUpEntry<DayType>> AllDayTypes;
        public VariableDefinitionRecord VariableDefinitionRecord
        {
            get { return _variableDefinitionRecord; }
            set { _variableDefinitionRecord = value; }
        }

        /// <summary>
        /// One entry per Level value, labelled with the plain enum name and built once per instance
        /// by the field initializer.
        /// </summary>
        private BindingList<LookUpEntry<Level>> _allLevels =
                           new BindingList<LookUpEntry<Level>>((from x in Enum.GetValues(typeof(Level)).Cast<Level>()
                                                                select new LookUpEntry<Level>(x, Enum.GetName(typeof(Level), x))
                ).ToList());

        public BindingList<LookUpEntry<Level>> AllLevels
        {
            get { return _allLevels; }
        }

        public VariableDefinitionRecordViewModel(VariableDefinitionRecord record, VariableDefinitionViewModel editorVariableDefinitionViewModel) : base(record, true)
        {
            this.Name = "VariableDefinitionEditor";
            VariableDefinitionRecord = record;
            ViewModel = editorVariableDefinitionViewModel;
            // None is left out so it cannot be picked from the bound list.
            this.AllDayTypes = new BindingList<LookUpEntry<DayType>>(
            (from x in Enum.GetValues(typeof(DayType)).Cast<DayType>()
             where x != DayType.None
             select new LookUpEntry<DayType>(x, Enum.GetName(typeof(DayType), x))
             ).ToList());
            foreach (LookUpEntry<DayType> x in AllDayTypes)
            {
                // Swaps the enum name for the Display attribute's name, or keeps the enum name
                // when the value has no such attribute.
                x.Name = GetDisplayAttribute(x.Value);
            }
        }

        protected override void ProjectChanged()
        {
            // A project change forces the record's dirty state back to false.
            this.VariableDefinitionRecord.OverrideDefaultIsDirty(false);
        }

        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            if (propertyName == "Name")
            {
                // A rename is broadcast with the record's Id, mapped type and new name so the
                // project tree can relabel the matching node.
                Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeNameChangeMessage(VariableDefinitionRecord.Id, VariableDefinitionRecord.GetMappedType(), VariableDefinitionRecord.Name, this));
            }
        }

        /// <summary>
        /// Returns the Display attribute name for an enum value. It returns the ToString text for
        /// any other value or for an enum value without the attribute. It returns an empty string
        /// if anything throws, including a null argument whose ToString call fails.
        /// </summary>
        public static string GetDisplayAttribute<T>(T arg)
        {
            try
            {
                string result = arg.ToString();
                var type = arg.GetType();
                if (type.IsEnum)
                {
                    // GetMember looks the value up by its name. An undefined numeric enum value
                    // turns into digits, finds no member, and keeps the ToString text.
                    var members = type.GetMember(arg.ToString());
                    if (members.Length > 0)
                    {
                        var attributes = members[0].GetCustomAttributes(typeof(DisplayAttribute), false);
                        if (attributes.Length > 0)
                        {
                            // GetName can return a localized string when the attribute names a
                            // resource type.
                            result = ((DisplayAttribute)attributes[0]).GetName();
                        }
                    }
                }
                return result;
            }
            catch
            {
                return string.Empty;
            }
            
        }

        protected override void ValidateBeforeSave(IValidationContext vctx)
        {
            this.ValidateForEndDateUniqueness(vctx);
        }

        public void ValidateForEndDateUniqueness(IValidationContext vctx)
        {
            // Earlier UniqueViolated errors on EndDate are cleared on every row first, so a row
            // whose duplicate was fixed loses its error on this pass.
            foreach (RecordViewModel re in this.ViewModel.VariableRegisterEditors)
            {
                re.RemoveValidationErrorForPropertyOfType("EndDate", EditorValidationType.UniqueViolated);
            }
            // Every ordered pair of rows is compared, so n rows cost n×(n−1) comparisons and each
            // duplicate pair is seen twice. Only the Date part is compared, so times of day are
            // ignored.
            foreach (VariableRegisterRecordViewModel variableRegisterEditorOuter in this.ViewModel.VariableRegisterEditors)
            {
                DateTime endDate = variableRegisterEditorOuter.VariableRegisterRecord.EndDate.Date;

                foreach (VariableRegisterRecordViewModel variableRegisterEditorInner in this.ViewModel.VariableRegisterEditors.Where(x => x != variableRegisterEditorOuter))
                {
                    if (endDate == variableRegisterEditorInner.VariableRegisterRecord.EndDate.Date)
                    {
                        string validationMsg = "'Period End' has to be unique.";
                        string dialogMsg = "This Variable Register contains duplicate 'Period End' dates. 'Period End' dates must all be unique. Please remove or correct all duplicate rows before proceeding.";
                        ValidationNotification vn = new ValidationNotification(validationMsg, EditorValidationType.UniqueViolated) { Severity = EditorValidationSeverity.Critical, DialogErrorMessage = dialogMsg };

                        // Picks which row of the pair is flagged: the one with the higher Id, or
                        // an unsaved row with Id 0. With Ids 5 and 9 sharing a date, pair (5,9)
                        // flags row 9 as the inner row and pair (9,5) flags row 9 as the outer
                        // row, so row 5 stays clean.
                        bool isLaterRow = variableRegisterEditorInner.Record.Id > variableRegisterEditorOuter.Record.Id || variableRegisterEditorInner.Record.Id == 0;

                        // The existence checks stop the second visit of the same pair from adding
                        // the error again.
                        if (isLaterRow && !variableRegisterEditorInner.DoesExistErrorForPropertyOfType("EndDate", EditorValidationType.UniqueViolated))
                        {
                            variableRegisterEditorInner.AddValidationError("EndDate", vn, vctx);
                        }
                        else if (!isLaterRow && !variableRegisterEditorOuter.DoesExistErrorForPropertyOfType("EndDate", EditorValidationType.UniqueViolated))
                        {
                            variableRegisterEditorOuter.AddValidationError("EndDate", vn, vctx);
                        }
                    }
                }
            }
            // Asks the register grid to reload its data source so added and cleared errors show.
            Messages.Event.DataGridRefreshDataSource.Send(new DataGridRefreshMessage { Target = DataGridRefreshMessageTarget.VariableRegisterGrid });
        }
    }
}

/*
 * Maps a VariableRegister entity (a value and comment with an end date and period month, under a
 * variable definition) to an editable record and back. Whenever a period month is present,
 * ApplyDomainToMe, ProduceDomainFromMe and GetNewDomainObject each rebuild it through
 * ModelHelpers.NewPeriodMonth from its Id. PeriodMonthDateTime mirrors that month's EndDate on
 * load.
 */
namespace Sytebex.Shell.Model.Record
{
    using System;

    using Sytebex.Data.Model;

    public class VariableRegisterRecord : AbstractRecord
    {
        public VariableDefinition VariableDefinition { get; set; }

        public DateTime EndDate { get; set; }

        public PeriodMonth PeriodMonth { get; set; }

        /// <summary>
        /// Set from PeriodMonth.EndDate on load, but not used by ProduceDomainFromMe.
        /// </summary>
        public DateTime PeriodMonthDateTime { get; set; }

        public double Value { get; set; }

        public string Comment { get; set; }

        protected override void ApplyDomainToMe(object domain)
        {
            var entity = (VariableRegister)domain;
            this.Id = entity.Id;
            this.VariableDefinition = entity.VariableDefinition;
            this.EndDate = entity.EndDate;
            // A missing period month becomes an empty PeriodMonth so that PeriodMonthDateTime can
            // still be read from it.
            this.PeriodMonth = entity.PeriodMonth == null
                                   ? new PeriodMonth()
                                   : BusinessLogic.Helpers.ModelHelpers.NewPeriodMonth(entity.PeriodMonth.Id);
            this.PeriodMonthDateTime = this.PeriodMonth.EndDate;
            this.Value = entity.Value;
            this.Comment = entity.Comment;
        }

        public override object ProduceDomainFromMe()
        {
            var variableRegister = new VariableRegister();
            variableRegister.Id = this.Id;
            variableRegister.VariableDefinition = this.VariableDefinition;
            variableRegister.EndDate = this.EndDate;
            // A null PeriodMonth, or one whose Id is 0, is stored as null rather than as a month.
            variableRegister.PeriodMonth = this.PeriodMonth == null || this.PeriodMonth.Id == 0
                                           ? null
                                           : BusinessLogic.Helpers.ModelHelpers.NewPeriodMonth(
                                               this.PeriodMonth.Id);
            variableRegister.Value = this.Value;
            variableRegister.Comment = this.Comment;
            return variableRegister;
        }

        public override Type GetMappedType()
        {
            return typeof(VariableRegister);
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            // Only the parent definition's Id is set. Unlike ProduceDomainFromMe, a null
            // PeriodMonth becomes an empty PeriodMonth here, not null.
            var parentEntity = new VariableDefinition(){Id = parentEntityId};

            return new VariableRegister()
                   {
                       VariableDefinition = parentEntity, 
                       EndDate = this.EndDate, 
                       PeriodMonth = this.PeriodMonth == null
                                     ? new PeriodMonth()
                                     : BusinessLogic.Helpers.ModelHelpers.NewPeriodMonth(this.PeriodMonth.Id), 
                       Value = this.Value, 
                       Comment = this.Comment
                   };
        }
    }
}

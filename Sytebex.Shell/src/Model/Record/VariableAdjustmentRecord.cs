/*
 * Wraps a variable adjustment for editing. ApplyDomainToMe copies an entity's fields in,
 * ProduceDomainFromMe builds a fresh entity back out, and GetNewDomainObject seeds a new one under
 * a parent variable. Assigning VariableRegister copies that register's end date, period month and
 * Id into this record, so those fields follow the last non-null register that was set.
 */
namespace Sytebex.Shell.Model.Record
{
    using System;

    using Sytebex.Data.Model;

    public class VariableAdjustmentRecord : AbstractRecord
    {
        public Variable Variable { get; set; }

        public double Value { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Holds the register key that ProduceDomainFromMe uses. The VariableRegister setter fills
        /// it, but it can also be set directly.
        /// </summary>
        public long VariableRegister_Id { get; set; }

        public VariableRegister VariableRegister
        {
            get
            {
                return this._variableRegister;
            }

            set
            {
                this._variableRegister = value;
                this.SetDates();
            }
        }

        public DateTime EndDate { get; private set; }

        public PeriodMonth PeriodMonth { get; private set; }

        public DateTime PeriodMonthDateTime { get; private set; }

        private VariableRegister _variableRegister;

        /// <summary>
        /// A null register leaves the previous dates and Id in place. A register without a
        /// PeriodMonth gets an empty PeriodMonth; otherwise a new one is built from its Id, and
        /// PeriodMonthDateTime takes that month's EndDate.
        /// </summary>
        private void SetDates()
        {
            if (this.VariableRegister != null)
            {
                this.EndDate = this.VariableRegister.EndDate;
                this.PeriodMonth = this.VariableRegister.PeriodMonth == null
                                       ? new PeriodMonth()
                                       : BusinessLogic.Helpers.ModelHelpers.NewPeriodMonth(this.VariableRegister.PeriodMonth.Id);
                this.PeriodMonthDateTime = this.PeriodMonth.EndDate;

                this.VariableRegister_Id = this.VariableRegister.Id;
            }
        }

        protected override void ApplyDomainToMe(object entity)
        {
            var variableAdjustment = (VariableAdjustment)entity;
            this.Id = variableAdjustment.Id;
            this.Variable = variableAdjustment.Variable;
            this.Value = variableAdjustment.Value;
            this.Comment = variableAdjustment.Comment;
            this.VariableRegister = variableAdjustment.VariableRegister;
        }

        public override object ProduceDomainFromMe()
        {
            var variableAdjustment = new VariableAdjustment();
            variableAdjustment.Id = this.Id;
            variableAdjustment.Variable = this.Variable;
            // The register is reloaded by VariableRegister_Id through the data reader instead of
            // reusing the held VariableRegister object.
            variableAdjustment.VariableRegister = Application.DataReader.GetVariableRegisterItemById(this.VariableRegister_Id);
            variableAdjustment.Value = this.Value;
            variableAdjustment.Comment = this.Comment;
            return variableAdjustment;
        }

        public override Type GetMappedType()
        {
            return typeof(VariableAdjustment);
        }

        public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
        {
            // Only the parent's Id is filled in; parentEntityType and parameter are not consulted.
            var parentEntity = new Variable(){Id = parentEntityId};

            return new VariableAdjustment()
                   {
                       Variable = parentEntity, 
                       VariableRegister = this.VariableRegister, 
                       Value = this.Value, 
                       Comment = this.Comment
                   };
        }
    }
}

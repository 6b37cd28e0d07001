/*
 * Defines VariableCharge, a named charge under a RateGroup with a type code, an optional
 * TouPeriod, a data interval and a set of values. The copy constructor creates its own value set
 * and copies Name, Description, Type and DataInterval, but does not copy RateGroup or TouPeriod.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

// ReSharper disable PossibleMultipleEnumeration

namespace Sytebex.Data.Model
{
    public class VariableCharge : EqualableRecord<VariableCharge>, ITreeItem, IDataObject
    {
        public VariableCharge()
        {
            VariableChargeValues = new HashSet<VariableChargeValue>();
        }

        /// <summary>
        /// This does not chain to the parameterless constructor, which is why it creates
        /// VariableChargeValues itself.
        /// </summary>
        public VariableCharge(VariableCharge orig)
        {
            Name = orig.Name;
            Description = orig.Description;
            Type = orig.Type;
            DataInterval = orig.DataInterval;
            VariableChargeValues = new HashSet<VariableChargeValue>();
            orig.VariableChargeValues.ForEachNullable(
                varChargeValue =>
                {
                    // Each value copy holds the source value's Id only while it is added to the
                    // set, and its Id is then set to 0. As a result, every copied value ends with
                    // Id 0 and its VariableCharge pointing at the new charge.
                    var val = new VariableChargeValue(varChargeValue);
                    val.Id = varChargeValue.Id;
                    val.VariableCharge = this;
                    VariableChargeValues.Add(val);
                    val.Id = 0;
                });
        }

        public virtual RateGroup RateGroup { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual int Type { get; set; }
        public virtual TouPeriod? TouPeriod { get; set; }
        public virtual DataIntervalType DataInterval { get; set; }
        public virtual ISet<VariableChargeValue> VariableChargeValues { get; protected set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.VariableCharge; }
        }
    }
}

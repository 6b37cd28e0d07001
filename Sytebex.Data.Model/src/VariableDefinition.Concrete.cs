/*
 * VariableDefinition is a model record describing a kind of variable by name, abbreviation, unit,
 * level, a calculated flag and a first reading start, and it is linked to a project. It holds
 * lists of Variable and VariableRegister records, which the constructor creates empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sytebex.Data.Model
{
    /// <summary>
    /// VariableDefinition groups variables under one name, unit and level within a project.
    /// </summary>
    public class VariableDefinition : EqualableRecord<VariableDefinition>, ITreeItem, IDataObject
    {
        public VariableDefinition()
        {
            Variables = new List<Variable>();
            VariableRegisterItems = new List<VariableRegister>();
        }

        public virtual bool IsCalculated { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual string Abbreviation { get; set; }
        public virtual string Unit { get; set; }
        public virtual Level Level { get; set; }
        public virtual Project Project { get; set; }
        /// <summary>
        /// The constructor does not set this, so a new definition holds DateTime.MinValue here
        /// until a caller assigns it.
        /// </summary>
        public virtual DateTime FirstReadingStartDate { get; set; }
        public virtual IList<Variable> Variables { get; set; }
        public virtual IList<VariableRegister> VariableRegisterItems { get; set; }
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.VariableDefinition; }
        }
    }
}

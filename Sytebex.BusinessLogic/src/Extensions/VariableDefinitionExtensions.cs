using Sytebex.Data.Model;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Provides extension methods for VariableDefinition class.
    /// </summary>
    public static class VariableDefinitionExtensions
    {
        /// <summary>
        /// Copies get Id 0 so they are stored as new rows. Unit and Level are shared with source,
        /// and the variables are copied with Variable.Clone and belong to the copy, their
        /// adjustments on the copy's register entries.
        /// </summary>
        public static VariableDefinition Clone(this VariableDefinition source)
        {
            var variableDefinition = new VariableDefinition  
            { 
                Id = 0, 
                Name = source.Name, 
                Description = source.Description, 
                Abbreviation = source.Abbreviation, 
                Unit = source.Unit, 
                Variables = new List<Variable>(), 
                Level = source.Level, 
                VariableRegisterItems = new List<VariableRegister>()                            
            };

            foreach (var item in source.Variables)
            {
                var newVariable = item.Clone();
                newVariable.VariableDefinition = variableDefinition;
                variableDefinition.Variables.Add(newVariable);
            }
            
            // Register entries are recreated with Id 0 and linked back to the new definition
            // instead of the source.
            foreach (var item in source.VariableRegisterItems)
            {
                var newVariable = new VariableRegister
                {
                    Id = 0, 
                    EndDate = item.EndDate, 
                    PeriodMonth = item.PeriodMonth, 
                    Comment = item.Comment, 
                    Value = item.Value, 
                    VariableDefinition = variableDefinition
                };
                variableDefinition.VariableRegisterItems.Add(newVariable);
                // The copied variables' adjustments of this entry move to its copy.
                foreach (var adjustment in variableDefinition.Variables.SelectMany(x => x.VariableAdjustments).Where(x => x.VariableRegister == item))
                {
                    adjustment.VariableRegister = newVariable;
                }
            }
            
            return variableDefinition;
        }
    }
}

/*
 * Creates variable records: an empty normalized register entry for a variable, period and method,
 * and a copy of a variable with its adjustments.
 */
using Sytebex.Data.Model;
using System.Collections.Generic;

namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Provides extension methods for Variable class.
    /// </summary>
    public static class VariableExtensions
    {
        public static NormalizedVariableRegister NewNormalizedVariableRegisterItem(this Variable variable, NormalizationMethod normalizationMethod, PeriodMonth periodMonth)
        {
            return new NormalizedVariableRegister 
            { 
                Variable = variable, 
                PeriodMonth = periodMonth, 
                NormalizationMethod = normalizationMethod
            };
        }

        public static Variable Clone(this Variable source)
        {
            // The copy gets Id 0 so it is stored as a new row, but still refers to the source's
            // VariableDefinition until VariableDefinition.Clone reassigns it.
            Variable variable = new Variable { Id = 0, VariableAdjustments = new HashSet<VariableAdjustment>(), VariableDefinition = source.VariableDefinition };
            foreach (var item in source.VariableAdjustments)
            {
                // Each copied adjustment keeps the source's VariableRegister reference, which
                // VariableDefinition.Clone later repoints to the copied register entry.
                var newVariableAdjustment = new VariableAdjustment { Id = 0, VariableRegister = item.VariableRegister, Comment = item.Comment, Value = item.Value, Variable = variable };
                variable.VariableAdjustments.Add(newVariableAdjustment);
            }
            return variable;
        }                
    }
}

/*
 * Stores one normalized value of a variable for a period month and normalization method; the copy
 * constructor copies those three fields but not Variable, which the caller must set.
 */
using System;

namespace Sytebex.Data.Model
{
    public class NormalizedVariableRegister : EqualableRecord<NormalizedVariableRegister>
    {
        public NormalizedVariableRegister()
        {
        }

        public NormalizedVariableRegister(NormalizedVariableRegister orig)
        {
            PeriodMonth = orig.PeriodMonth;
            NormalizationMethod = orig.NormalizationMethod;
            Value = orig.Value;
        }

        public virtual Variable Variable { get; set; }
        public virtual PeriodMonth PeriodMonth { get; set; }
        public virtual NormalizationMethod NormalizationMethod { get; set; }
        public virtual Double Value { get; set; }
    }
}

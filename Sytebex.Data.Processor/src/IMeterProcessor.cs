/*
 * Contract for meter processors: the normalization method used, supported baseline methods, and
 * processing with optional variables.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public interface IMeterProcessor
    {
        NormalizationMethod NormalizationMethod { get; }

        IList<BaselineMethod> BaselineMethods { get; }

        void Process(Meter meter, IList<Variable> variables = null);
    }
}

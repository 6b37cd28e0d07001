/*
 * Contract for processors that normalize a Variable by one normalization method.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public interface IVariableProcessor
    {
        NormalizationMethod NormalizationMethod { get; }

        void Process(Variable variable);
    }
}

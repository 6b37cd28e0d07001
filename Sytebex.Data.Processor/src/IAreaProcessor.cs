/*
 * Contract for processors that normalize an Area by one normalization method.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor
{
    public interface IAreaProcessor
    {
        NormalizationMethod NormalizationMethod { get; }

        void Process(Area area);
    }
}

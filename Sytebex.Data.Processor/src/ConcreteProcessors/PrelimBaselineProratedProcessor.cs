using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for PreliminaryBaseline. It offers only the PreRetrofit
    /// baseline method.
    /// </summary>
    public class PrelimBaselineProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod> { BaselineMethod.PreRetrofit };

        public PrelimBaselineProratedProcessor() : base(ScenarioType.PreliminaryBaseline)
        {
        }
    }
}

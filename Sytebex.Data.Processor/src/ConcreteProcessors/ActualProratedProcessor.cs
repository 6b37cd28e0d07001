using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated Actual scenario. It offers both the PreRetrofit and PreAndPostRetrofit baseline
    /// methods.
    /// </summary>
    public class ActualProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods => 
            new List<BaselineMethod>{ BaselineMethod.PreRetrofit, BaselineMethod.PreAndPostRetrofit };

        public ActualProratedProcessor() : base(ScenarioType.Actual)
        {
        }
    }
}

using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for Target. It offers only the PreRetrofit
    /// baseline method.
    /// </summary>
    public class TargetProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods => 
            new List<BaselineMethod>{ BaselineMethod.PreRetrofit };

        public TargetProratedProcessor() : base(ScenarioType.Target)
        {
        }
    }
}

using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for Year1Baseline. It offers only the PreRetrofit
    /// baseline method.
    /// </summary>
    internal class Year1BaselineProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods => 
            new List<BaselineMethod>{ BaselineMethod.PreRetrofit };

        public Year1BaselineProratedProcessor() : base(ScenarioType.Year1Baseline)
        {
        }
    }
}

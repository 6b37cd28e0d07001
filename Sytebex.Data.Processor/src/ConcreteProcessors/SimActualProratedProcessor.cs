using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for SimActual. It offers both weather-normalized
    /// baseline methods.
    /// </summary>
    public class SimActualProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods => 
            new List<BaselineMethod>{ BaselineMethod.PreRetrofit, BaselineMethod.PreAndPostRetrofit };

        public SimActualProratedProcessor() : base(ScenarioType.SimActual)
        {
        }
    }
}

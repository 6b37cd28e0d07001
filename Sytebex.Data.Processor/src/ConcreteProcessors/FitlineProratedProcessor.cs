using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for the Fitline scenario. It offers both
    /// weather-normalized baseline methods.
    /// </summary>
    public class FitlineProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod> {BaselineMethod.PreRetrofit, BaselineMethod.PreAndPostRetrofit};

        public FitlineProratedProcessor() : base(ScenarioType.Fitline)
        {
        }
    }
}

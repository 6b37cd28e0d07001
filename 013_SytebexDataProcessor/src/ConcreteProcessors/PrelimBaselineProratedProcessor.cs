using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for PrelimBaselineByBillCutOffDate. It offers only the standard
    /// weather-normalized baseline method.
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

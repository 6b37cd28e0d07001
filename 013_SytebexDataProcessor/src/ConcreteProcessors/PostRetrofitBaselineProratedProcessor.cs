using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for PostActionBaselineByBillCutOffDate. It offers only the TOU
    /// weather-normalized baseline method.
    /// </summary>
    public class PostRetrofitBaselineProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod> {BaselineMethod.PreAndPostRetrofit};

        public PostRetrofitBaselineProratedProcessor() : base(ScenarioType.PostRetrofitBaseline)
        {
        }
    }
}

using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for PostRetrofitBaseline. It offers only the PreAndPostRetrofit
    /// baseline method.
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

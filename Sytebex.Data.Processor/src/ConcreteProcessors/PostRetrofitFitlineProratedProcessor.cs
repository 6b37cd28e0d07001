using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Prorated processor for PostRetrofitFitline. It offers only the PreAndPostRetrofit
    /// baseline method.
    /// </summary>
    public class PostRetrofitFitlineProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod> {BaselineMethod.PreAndPostRetrofit};

        public PostRetrofitFitlineProratedProcessor() : base(ScenarioType.PostRetrofitFitline)
        {
        }
    }
}

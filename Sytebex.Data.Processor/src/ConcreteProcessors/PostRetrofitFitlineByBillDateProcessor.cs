using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the PostRetrofitFitline scenario type and
    /// offers only the PreAndPostRetrofit method.
    /// </summary>
    public class PostRetrofitFitlineByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreAndPostRetrofit
            };

        public PostRetrofitFitlineByBillDateProcessor()
            : base(ScenarioType.PostRetrofitFitline)
        {
        }
    }
}

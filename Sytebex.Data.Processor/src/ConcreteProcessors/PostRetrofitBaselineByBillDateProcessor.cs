using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the PostRetrofitBaseline scenario type
    /// and offers only the PreAndPostRetrofit method.
    /// </summary>
    public class PostRetrofitBaselineByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreAndPostRetrofit
            };

        public PostRetrofitBaselineByBillDateProcessor()
            : base(ScenarioType.PostRetrofitBaseline)
        {
        }
    }
}

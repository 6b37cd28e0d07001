using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the PostActionFitlineByBillCutOffDate scenario type and
    /// offers only the TOU weather-normalized method.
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

using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Cuts the PostRetrofitFitline scenario by reporting date. It offers only the
    /// PreAndPostRetrofit baseline method.
    /// </summary>
    public class PostRetrofitFitlineByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreAndPostRetrofit
            };

        public PostRetrofitFitlineByBillCutOffDateProcessor()
            : base(ScenarioType.PostRetrofitFitline)
        {
        }
    }
}

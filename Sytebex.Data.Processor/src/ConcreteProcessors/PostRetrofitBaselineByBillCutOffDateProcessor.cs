using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Cuts the PostRetrofitBaseline scenario by reporting date. It offers only the
    /// PreAndPostRetrofit baseline method.
    /// </summary>
    public class PostRetrofitBaselineByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreAndPostRetrofit
            };

        public PostRetrofitBaselineByBillCutOffDateProcessor()
            : base(ScenarioType.PostRetrofitBaseline)
        {
        }
    }
}

using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Cuts the Fitline scenario by reporting date. It offers both the PreRetrofit and
    /// PreAndPostRetrofit baseline methods.
    /// </summary>
    public class FitlineByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
                BaselineMethod.PreAndPostRetrofit
            };

        public FitlineByBillCutOffDateProcessor()
            : base(ScenarioType.Fitline)
        {
        }
    }
}

using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Cuts the Baseline scenario by reporting date. It offers both the PreRetrofit
    /// and PreAndPostRetrofit baseline methods.
    /// </summary>
    public class BaselineByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
                BaselineMethod.PreAndPostRetrofit
            };

        public BaselineByBillCutOffDateProcessor()
            : base(ScenarioType.Baseline)
        {
        }
    }
}

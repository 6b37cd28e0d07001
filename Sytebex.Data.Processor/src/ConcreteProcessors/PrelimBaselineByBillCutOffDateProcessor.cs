using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Cuts the PreliminaryBaseline scenario by reporting date. It offers only the
    /// PreRetrofit baseline method.
    /// </summary>
    public class PrelimBaselineByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
            };

        public PrelimBaselineByBillCutOffDateProcessor()
            : base(ScenarioType.PreliminaryBaseline)
        {
        }
    }
}

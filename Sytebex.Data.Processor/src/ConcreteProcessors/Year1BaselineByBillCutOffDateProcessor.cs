using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Cuts the Year1Baseline scenario by reporting date. It offers only the PreRetrofit
    /// baseline method.
    /// </summary>
    internal class Year1BaselineByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit
            };

        public Year1BaselineByBillCutOffDateProcessor()
            : base(ScenarioType.Year1Baseline)
        {
        }
    }
}

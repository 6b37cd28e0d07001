using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// Cuts the Target scenario by reporting date. It offers only the PreRetrofit
    /// baseline method.
    /// </summary>
    public class TargetByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit
            };

        public TargetByBillCutOffDateProcessor()
            : base(ScenarioType.Target)
        {
        }
    }
}

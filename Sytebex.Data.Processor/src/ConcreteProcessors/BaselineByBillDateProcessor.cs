using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the Baseline scenario type and offers
    /// the PreRetrofit and PreAndPostRetrofit methods.
    /// </summary>
    public class BaselineByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
                BaselineMethod.PreAndPostRetrofit
            };

        public BaselineByBillDateProcessor()
            : base(ScenarioType.Baseline)
        {
        }
    }
}

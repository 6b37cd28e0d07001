using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the Fitline scenario type and offers
    /// the PreRetrofit and PreAndPostRetrofit methods.
    /// </summary>
    public class FitlineByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
                BaselineMethod.PreAndPostRetrofit
            };

        public FitlineByBillDateProcessor()
            : base(ScenarioType.Fitline)
        {
        }
    }
}

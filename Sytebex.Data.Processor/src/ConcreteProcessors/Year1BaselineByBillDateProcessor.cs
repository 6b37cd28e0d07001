using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the Year1Baseline scenario type and offers
    /// only the PreRetrofit method.
    /// </summary>
    internal class Year1BaselineByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit
            };

        public Year1BaselineByBillDateProcessor()
            : base(ScenarioType.Year1Baseline)
        {
        }
    }
}

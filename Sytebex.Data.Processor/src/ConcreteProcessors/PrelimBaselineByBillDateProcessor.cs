using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the PreliminaryBaseline scenario type and
    /// offers only the PreRetrofit method.
    /// </summary>
    public class PrelimBaselineByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
            };

        public PrelimBaselineByBillDateProcessor()
            : base(ScenarioType.PreliminaryBaseline)
        {
        }
    }
}

using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    /// <summary>
    /// By-bill-date processor. It writes to the SimActual scenario type and
    /// offers both the PreRetrofit and PreAndPostRetrofit methods.
    /// </summary>
    public class SimActualByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
                BaselineMethod.PreAndPostRetrofit
            };

        public SimActualByBillDateProcessor()
            : base(ScenarioType.SimActual)
        {
        }
    }
}

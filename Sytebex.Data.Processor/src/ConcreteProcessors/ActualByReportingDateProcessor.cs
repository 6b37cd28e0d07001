/*
 * Binds the Actual scenario to the shared reporting-date processing in ByReportingDateProcessor,
 * offering the PreRetrofit and PreAndPostRetrofit baseline methods.
 */
using System.Collections.Generic;
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    public class ActualByReportingDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        /// <summary>
        /// Each read builds a new list, so changes a caller makes to it do not affect later reads.
        /// </summary>
        public override IList<BaselineMethod> BaselineMethods =>
            new List<BaselineMethod>
            {
                BaselineMethod.PreRetrofit,
                BaselineMethod.PreAndPostRetrofit
            };

        public ActualByReportingDateProcessor()
            : base(ScenarioType.Actual)
        {
        }
    }
}

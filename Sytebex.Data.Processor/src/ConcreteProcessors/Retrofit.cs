/*
 * Six meter processors that add no logic of their own: each pairs a base processor
 * (reporting-date, bill-date or prorated) with a fixed scenario passed from its parameterless
 * constructor. The post-retrofit trio passes ScenarioType.PostRetrofitBaseline and the
 * pre-retrofit trio passes ScenarioType.Actual, so choosing between matching classes changes only
 * the scenario the inherited logic runs on.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Processor.ConcreteProcessors
{
    #region PostRetrofit

    /// <summary>
    /// Derives from ByReportingDateProcessor, so its grouping comes from that base.
    /// </summary>
    public class PostRetrofitByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public PostRetrofitByBillCutOffDateProcessor()
            : base(ScenarioType.PostRetrofitBaseline)
        {
        }
    }


    public class PostRetrofitByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public PostRetrofitByBillDateProcessor()
            : base(ScenarioType.PostRetrofitBaseline)
        {
        }
    }

    /// <summary>
    /// Supplies the baseline scenario once at construction and overrides nothing from
    /// ProratedProcessor.
    /// </summary>
    public class PostRetrofitProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public PostRetrofitProratedProcessor()
            : base(ScenarioType.PostRetrofitBaseline)
        {
        }
    }

    #endregion

    #region PreRetrofit

    /// <summary>
    /// Same grouping as the post-retrofit variant but fixed to ScenarioType.Actual; the two
    /// differ only in the scenario passed to the base.
    /// </summary>
    public class PreRetrofitByBillCutOffDateProcessor : ByReportingDateProcessor, IMeterProcessor
    {
        public PreRetrofitByBillCutOffDateProcessor()
            : base(ScenarioType.Actual)
        {
        }
    }

    public class PreRetrofitByBillDateProcessor : ByBillDateProcessor, IMeterProcessor
    {
        public PreRetrofitByBillDateProcessor()
            : base(ScenarioType.Actual)
        {
        }
    }

    /// <summary>
    /// Mirrors PostRetrofitProratedProcessor, with ScenarioType.Actual in place of the baseline
    /// scenario.
    /// </summary>
    public class PreRetrofitProratedProcessor : ProratedProcessor, IMeterProcessor
    {
        public PreRetrofitProratedProcessor()
            : base(ScenarioType.Actual)
        {
        }
    }

    #endregion
}

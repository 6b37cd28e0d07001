/*
 * Holds the fields shared by quick-chart responses: data flag, project settings and period bounds.
 */
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.QuickCharts
{
    public class DataResponse
    {
        public bool HasData { get; set; }
        public ProjectSettings ProjectSettings { get; set; }
        public PeriodMonth Period1 { get; set; }
        public PeriodMonth Period2 { get; set; }
    }
}

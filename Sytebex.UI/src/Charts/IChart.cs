using DevExpress.XtraCharts;

namespace Sytebex.UI.Charts
{
    /// <summary>
    /// Gives access to the underlying SytebexChart control.
    /// </summary>
    public interface IChart
    {
        SytebexChart Chart { get; }
    }

    /// <summary>
    /// Axis values and colour are typed as object, so each chart kind decides how to read them. Tag
    /// is the only writable member.
    /// </summary>
    public interface IDataPoint
    {
        object X { get; }
        object Y { get; }
        object Color { get; }
        object Tag { get; set; }
    }

    public interface IChartDataBindable
    {
        void BindData(ChartData data);
    }
}

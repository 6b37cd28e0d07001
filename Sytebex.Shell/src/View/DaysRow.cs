// Written from its user (RateView): one row of the day-picker grid, six days a row; a day that does not exist stays empty.
namespace Sytebex.Shell.View
{
    /// <summary>
    /// The grid makes one column of each property, in this order, so col1 is the first column.
    /// </summary>
    public class DaysRow
    {
        public int? col1 { get; set; }
        public int? col2 { get; set; }
        public int? col3 { get; set; }
        public int? col4 { get; set; }
        public int? col5 { get; set; }
        public int? col6 { get; set; }
    }
}

/*
 * Pairs a Name with an axis value, both set by the constructor; ChartAreaData keeps one list of
 * these per axis.
 */
namespace Sytebex.UI.Charts
{
    public class CustomLabel
    {
        public string Name { get; set; }
        public object AxisValue { get; set; }
        public CustomLabel(string name,object axisValue)
        {
            Name = name;
            AxisValue = axisValue;
        }
    }
}

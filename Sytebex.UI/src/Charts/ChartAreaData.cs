/*
 * Describes one chart area's axis setup: titles for the primary and secondary X and Y axes, label
 * formats, Y-axis precisions, X-axis label layout options and per-axis custom label lists.
 */
using System.Collections.Generic;

namespace Sytebex.UI.Charts
{
    public class ChartAreaData
    {
        /// <summary>
        /// The custom label lists are created here and have private setters, so they are never null
        /// and callers fill them in place.
        /// </summary>
        public ChartAreaData()
        {
            AxisXCustomLabels = new List<CustomLabel>();
            AxisYCustomLabels = new List<CustomLabel>();
        }
        public string Name { get; set; }
        public string AxisXTitle { get; set; }
        public string AxisYTitle { get; set; }
        public string AxisX2Title { get; set; }
        public string AxisY2Title { get; set; }
        public IList<CustomLabel> AxisXCustomLabels { get; private set; }
        public IList<CustomLabel> AxisYCustomLabels { get; private set; }
        public string AxisXLabelFormat { get; set; }
        public string AxisX2LabelFormat { get; set; }

        public string AxisYLabelFormat { get; set; }
        public string AxisY2LabelFormat { get; set; }
        public int AxisYLabelPrecision { get; set; }
        public int AxisY2LabelPrecision { get; set; }
        public class AxisLabelSettings
        {
            public bool AllowHide { get; set; }
            public bool AllowRotate { get; set; }
            public bool AllowStagger { get; set; }
            public int Angle { get; set; }
        }

        /// <summary>
        /// Unlike the label lists, this is not created by the constructor and stays null until it
        /// is assigned.
        /// </summary>
        public AxisLabelSettings AxisXLabelSettings { get; set; }
    
}
}

/*
 * Holds what one chart is drawn from: titles and title font, a data flag, currency settings, its
 * chart areas and its series. The constructor supplies defaults.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Sytebex.UI.Charts
{

    public class ChartData
    {
        public ChartData()
        {
            ChartAreasData = new List<ChartAreaData>();
            DataSeries = new List<SeriesData>();
            CurrencySymbol = "$";
            TitleFont = new Font("Tahoma", 10f);
            ShortTitle = null;
        }
        public string Title { get; set; }
        public string ShortTitle { get; set; }
        /// <summary>
        /// ChartHolder.RefreshData hides the holder when this is false, whatever DataSeries
        /// contains.
        /// </summary>
        public bool HasData { get; set; }
        public bool IsCost { get; set; }
        public string CurrencySymbol { get; set; }
        public IList<ChartAreaData> ChartAreasData { get; private set; }
        public IList<SeriesData> DataSeries { get; set; }
        public Font TitleFont { get; set; }
    }
}

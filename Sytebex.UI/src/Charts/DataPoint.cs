/*
 * Defines two value types for chart points. DoublePointData is a read-only pair of doubles.
 * DataPoint<TX,TY> is generic, carries a Tag and a Color, and exposes its coordinates and colour
 * as object through IDataPoint, so non-generic code can read any instantiation.
 */
using System.Drawing;

namespace Sytebex.UI.Charts
{
    public struct DoublePointData
    {
        public DoublePointData(double x, double y)
            : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }

        public override string ToString()
        {
            return string.Format("DataPoint {{X={0}, Y= {1}}}", X, Y);
        }

       
    }
    public struct DataPoint<TX,TY> : IDataPoint
    {
        public DataPoint(TX x, TY y): this()
        {
            X = x;
            Y = y;
            // The constructor sets Transparent, whereas default(DataPoint) leaves Color empty.
            Color = Color.Transparent;
        }

        public TX X { get; private set; }
        public TY Y { get; private set; }
        /// <summary>
        /// Argument and Value are X and Y under the names a chart gives a point's axes.
        /// </summary>
        public TX Argument { get { return X; } set { X = value; } }
        public TY Value { get { return Y; } set { Y = value; } }
        public object Tag { get; set; }
        public Color Color { get; set; }
        public override string ToString()
        {
            return string.Format("DataPoint {{X={0}, Y= {1}}}", X, Y);
        }

        /// <summary>
        /// Returning a value-type X as object boxes it on each read.
        /// </summary>
        object IDataPoint.X
        {
            get { return X; }
        }

        object IDataPoint.Y
        {
            get { return Y; }
        }

        object IDataPoint.Color
        {
            get { return Color; }
        }
    }
}

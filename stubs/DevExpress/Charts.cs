// Stand-in for DevExpress XtraCharts: charts keep their series, points, diagram, axes and legend settings and draw nothing beyond an empty control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, StackedBar, FullStackedBar, SideBySideStackedBar, SideBySideFullStackedBar, Pie, Pie3D, Doughnut, Doughnut3D, Funnel, Point, Bubble, Line, StackedLine, FullStackedLine, StepLine, Spline, ScatterLine, SwiftPlot, Area, StepArea, SplineArea, StackedArea, StackedSplineArea, FullStackedArea, RangeArea, RangeBar, SideBySideRangeBar, Stock, CandleStick }
    public enum ScaleType { Qualitative, Numerical, DateTime, Auto }
    public enum SortingMode { None, Ascending, Descending }
    public enum FillMode { Empty, Solid, Gradient, Hatch }
    public enum DashStyle { Empty, Solid, Dash, Dot, DashDot, DashDotDot }
    public enum MarkerKind { Square, Diamond, Triangle, InvertedTriangle, Circle, Plus, Cross, Star, Pentagon, Hexagon }
    public enum LegendAlignmentHorizontal { Left, LeftOutside, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { Top, TopOutside, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
    public enum ResolveOverlappingMode { None, Default, HideOverlapped, JustifyAroundPoint, JustifyAllAroundPoint }
    public enum ChartTitleDockStyle { Top, Bottom, Left, Right }
    public enum RectangleGradientMode { TopToBottom, BottomToTop, LeftToRight, RightToLeft, TopLeftToBottomRight, BottomRightToTopLeft, TopRightToBottomLeft, BottomLeftToTopRight, FromCenter, ToCenter }
    public enum LabelMode { Default, Label, Legend }
    public enum AnchorPoint { Default, Center, TopLeft, TopRight, BottomLeft, BottomRight }
    public enum ChartHitTest { None, Chart, Diagram, Series, SeriesPoint, Legend, ChartTitle, Axis, AxisLabelItem, AxisTitle, ConstantLine, Pane }

    public class RectangleIndents
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left; } set { Left = Right = Top = Bottom = value; } }
    }

    public class BorderOptions
    {
        public DefaultBoolean Visibility { get; set; }
        public bool Visible { get { return Visibility != DefaultBoolean.False; } set { Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; } }
        public Color Color { get; set; }
        public int Thickness { get; set; } = 1;
    }

    public class LineStyle
    {
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
        public int Thickness { get; set; } = 1;
        public System.Drawing.Drawing2D.LineJoin LineJoin { get; set; }
    }

    public class FillOptionsBase { }
    public class FillOptionsColor2Base : FillOptionsBase { public Color Color2 { get; set; } }
    public class RectangleGradientFillOptions : FillOptionsColor2Base { public RectangleGradientMode GradientMode { get; set; } }
    public class PolygonGradientFillOptions : FillOptionsColor2Base { }

    public class FillStyleBase
    {
        FillMode fillMode;
        /// <summary>A gradient fill gets the gradient options of the style's shape, kept in Options.</summary>
        public FillMode FillMode { get { return fillMode; } set { fillMode = value; if (value == FillMode.Gradient && !(Options is FillOptionsColor2Base)) Options = CreateGradientOptions(); } }
        public FillOptionsBase Options { get; set; }
        internal virtual FillOptionsColor2Base CreateGradientOptions() { return new RectangleGradientFillOptions(); }
    }
    public class RectangleFillStyle : FillStyleBase { }
    public class FillStyle2D : FillStyleBase { }
    public class PolygonFillStyle : FillStyleBase { internal override FillOptionsColor2Base CreateGradientOptions() { return new PolygonGradientFillOptions(); } }

    public class Shadow { public bool Visible { get; set; } public Color Color { get; set; } public int Size { get; set; } }

    /// <summary>A title of a chart.</summary>
    public class Title
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public DefaultBoolean Visibility { get; set; }
        public bool Visible { get { return Visibility != DefaultBoolean.False; } set { Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; } }
        public StringAlignment Alignment { get; set; }
        public bool WordWrap { get; set; }
        public int MaxLineCount { get; set; }
        public bool EnableAntialiasing { get; set; }
    }

    public class ChartTitle : Title
    {
        public ChartTitle() { }
        public ChartTitle(string text) { Text = text; }
        public ChartTitleDockStyle Dock { get; set; }
        public int Indent { get; set; }
    }

    public class AxisTitle : Title { }

    public class ChartTitleCollection : Collection<ChartTitle>
    {
        public void AddRange(ChartTitle[] titles) { foreach (var title in titles) Add(title); }
    }

    public class ResolveOverlappingOptions
    {
        public bool AllowHide { get; set; } = true;
        public bool AllowRotate { get; set; } = true;
        public bool AllowStagger { get; set; } = true;
    }

    public class AxisLabel
    {
        public string TextPattern { get; set; }
        public int Angle { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public bool Visible { get; set; } = true;
        public bool EnableAntialiasing { get; set; }
        public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();
        public NumericOptions NumericOptions { get; } = new NumericOptions();
    }

    public enum NumericFormat { General, Scientific, FixedPoint, Currency, Percent, Number }
    public class NumericOptions { public NumericFormat Format { get; set; } public int Precision { get; set; } }

    /// <summary>The range of values an axis shows.</summary>
    public class AxisRange
    {
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        /// <summary>
        /// This stub computes no range from the data, so MinValue stays null until code sets it,
        /// and this property then reads 0. DevExpress fills the automatic range from the series'
        /// points.
        /// </summary>
        public double MinValueInternal { get { return Convert.ToDouble(MinValue ?? 0); } set { MinValue = value; } }
        public double MaxValueInternal { get { return Convert.ToDouble(MaxValue ?? 0); } set { MaxValue = value; } }
        public bool Auto { get; set; } = true;
        public bool AutoSideMargins { get; set; } = true;
        public double SideMarginsValue { get; set; }
        public void SetMinMaxValues(object min, object max) { MinValue = min; MaxValue = max; Auto = false; }
    }
    public class WholeAxisRange : AxisRange { }
    public class VisualAxisRange : AxisRange { }

    public class CustomAxisLabel
    {
        public CustomAxisLabel() { Visible = true; }
        public CustomAxisLabel(string name) : this() { Name = name; }
        public CustomAxisLabel(string name, object axisValue) : this(name) { AxisValue = axisValue; }
        public string Name { get; set; }
        public object AxisValue { get; set; }
        public bool Visible { get; set; }
        public Color TextColor { get; set; }
    }

    public class CustomAxisLabelCollection : Collection<CustomAxisLabel>
    {
        public void AddRange(CustomAxisLabel[] labels) { foreach (var label in labels) Add(label); }
    }

    public class GridLines
    {
        public bool Visible { get; set; }
        public bool MinorVisible { get; set; }
        public Color Color { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
    }

    public class Tickmarks { public bool Visible { get; set; } = true; public bool MinorVisible { get; set; } = true; }

    public class ConstantLine
    {
        public ConstantLine() { }
        public ConstantLine(string name, object axisValue) { Name = name; AxisValue = axisValue; }
        public string Name { get; set; }
        public object AxisValue { get; set; }
        public Color Color { get; set; }
        public bool ShowInLegend { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
        public AxisTitle Title { get; } = new AxisTitle();
        public bool Visible { get; set; } = true;
    }

    public class ScaleOptionsBase { public bool AutoGrid { get; set; } = true; public double GridSpacing { get; set; } = 1; public int GridOffset { get; set; } }
    public class NumericScaleOptions : ScaleOptionsBase { }
    public class DateTimeScaleOptions : ScaleOptionsBase { }

    /// <summary>An axis: its title, labels, ranges and custom labels.</summary>
    public class Axis
    {
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisLabel Label { get; } = new AxisLabel();
        public WholeAxisRange WholeRange { get; } = new WholeAxisRange();
        public VisualAxisRange VisualRange { get; } = new VisualAxisRange();
        public AxisRange Range { get { return WholeRange; } }
        public CustomAxisLabelCollection CustomLabels { get; } = new CustomAxisLabelCollection();
        public GridLines GridLines { get; } = new GridLines();
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public NumericScaleOptions NumericScaleOptions { get; } = new NumericScaleOptions();
        public DateTimeScaleOptions DateTimeScaleOptions { get; } = new DateTimeScaleOptions();
        public DefaultBoolean Visibility { get; set; }
        public bool Visible { get { return Visibility != DefaultBoolean.False; } set { Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; } }
        public string Name { get; set; }
        public Color Color { get; set; }
        public int Thickness { get; set; } = 1;
        public bool Reverse { get; set; }
        public string VisibleInPanesSerializable { get; set; }
        public bool ShowBehind { get; set; }
    }

    public class AxisX : Axis { }
    public class AxisY : Axis { }
    public class SecondaryAxisY : AxisY
    {
        public SecondaryAxisY() { }
        public SecondaryAxisY(string name) { Name = name; }
    }

    public class SecondaryAxisYCollection : Collection<SecondaryAxisY>
    {
        public void AddRange(SecondaryAxisY[] axes) { foreach (var axis in axes) Add(axis); }
    }

    public class XYDiagramPane
    {
        public AnnotationCollection Annotations { get; } = new AnnotationCollection();
        public DefaultBoolean EnableAxisXScrolling { get; set; }
        public DefaultBoolean EnableAxisXZooming { get; set; }
        public DefaultBoolean EnableAxisYScrolling { get; set; }
        public DefaultBoolean EnableAxisYZooming { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public Color BackColor { get; set; }
        public BorderOptions BorderOptions { get; } = new BorderOptions();
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
    }

    public class XYDiagramDefaultPane : XYDiagramPane { }

    public enum AnnotationConnectorStyle { None, Line, Arrow, NotchedArrow, Tail }

    public class AxisCoordinate { public object AxisValue { get; set; } public Axis Axis { get; set; } }

    public class AnnotationAnchorPoint { }

    /// <summary>An annotation anchored at a value of the pane's axes.</summary>
    public class PaneAnchorPoint : AnnotationAnchorPoint
    {
        public AxisCoordinate AxisXCoordinate { get; } = new AxisCoordinate();
        public AxisCoordinate AxisYCoordinate { get; } = new AxisCoordinate();
        public XYDiagramPane Pane { get; set; }
    }

    public class AnnotationShapePosition { }
    public class RelativePosition : AnnotationShapePosition { public double ConnectorLength { get; set; } public double Angle { get; set; } }

    /// <summary>A text note on a chart pane, kept with its anchor and position.</summary>
    public class TextAnnotation
    {
        public TextAnnotation(string name, string text) { Name = name; Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public AnnotationAnchorPoint AnchorPoint { get; set; } = new PaneAnchorPoint();
        public AnnotationShapePosition ShapePosition { get; set; } = new RelativePosition();
        public RectangleIndents Padding { get; } = new RectangleIndents();
        public AnnotationConnectorStyle ConnectorStyle { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public int Angle { get; set; }
        public bool Visible { get; set; } = true;
        public BorderOptions Border { get; } = new BorderOptions();
        public bool RuntimeMoving { get; set; }
        public bool RuntimeResizing { get; set; }
        public bool RuntimeRotation { get; set; }
        public bool LabelMode { get; set; }
    }

    public class AnnotationCollection : Collection<TextAnnotation>
    {
        public TextAnnotation AddTextAnnotation(string name, string text) { var annotation = new TextAnnotation(name, text); Add(annotation); return annotation; }
    }

    public abstract class Diagram : ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>The diagram of an XY chart: its axes and panes.</summary>
    public class XYDiagram2D : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public SecondaryAxisYCollection SecondaryAxesY { get; } = new SecondaryAxisYCollection();
        public XYDiagramDefaultPane DefaultPane { get; } = new XYDiagramDefaultPane();
        public RectangleIndents Margins { get; } = new RectangleIndents();
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public bool EnableAxisYZooming { get; set; }
    }
    public class XYDiagram : XYDiagram2D { }

    public class SimpleDiagram : Diagram { public int Dimension { get; set; } }

    /// <summary>How a series is drawn, kept as settings.</summary>
    public abstract class SeriesViewBase : ISupportInitialize
    {
        public Color Color { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// MemberwiseClone is shallow. Get-only settings such as a bar view's FillStyle, Border or
        /// Shadow stay the same objects in the copy, so every series cloned from the template
        /// shares them with it. DevExpress copies those settings into the new view.
        /// </summary>
        public virtual SeriesViewBase Clone() { return (SeriesViewBase)MemberwiseClone(); }
    }

    public abstract class XYDiagramSeriesViewBase : SeriesViewBase
    {
        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
        public XYDiagramPane Pane { get; set; }
        protected virtual int CalculateCrosshairPolygonSize(XYDiagramMappingBase diagramMapping, RefinedPoint refinedPoint) { return 8; }
    }

    public class MarkerOptions
    {
        public MarkerKind Kind { get; set; }
        public int Size { get; set; } = 8;
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
        public Color BorderColor { get; set; }
        public bool BorderVisible { get; set; } = true;
        public PolygonFillStyle FillStyle { get; } = new PolygonFillStyle();
        public BorderOptions BorderOptions { get; } = new BorderOptions();
    }

    public class PointSeriesView : XYDiagramSeriesViewBase
    {
        public MarkerOptions PointMarkerOptions { get; } = new MarkerOptions();
    }

    public class LineSeriesView : PointSeriesView
    {
        public MarkerOptions LineMarkerOptions { get { return PointMarkerOptions; } }
        public LineStyle LineStyle { get; } = new LineStyle();
        public bool EnableAntialiasing { get; set; } = true;
    }

    public class SplineSeriesView : LineSeriesView { public int LineTensionPercent { get; set; } = 80; }
    public class ScatterLineSeriesView : LineSeriesView { }
    public class StepLineSeriesView : LineSeriesView { }

    public class BarSeriesView : XYDiagramSeriesViewBase
    {
        public double BarWidth { get; set; } = 0.6;
        public FillStyle2D FillStyle { get; } = new FillStyle2D();
        public BorderOptions Border { get; } = new BorderOptions();
        public int Transparency { get; set; }
        public Shadow Shadow { get; } = new Shadow();
    }
    public class SideBySideBarSeriesView : BarSeriesView { public int BarDistanceFixed { get; set; } public double BarDistance { get; set; } }
    public class StackedBarSeriesView : BarSeriesView { }
    public class FullStackedBarSeriesView : BarSeriesView { }
    public class SideBySideStackedBarSeriesView : BarSeriesView { }

    public class AreaSeriesView : PointSeriesView
    {
        public PolygonFillStyle FillStyle { get; } = new PolygonFillStyle();
        public BorderOptions Border { get; } = new BorderOptions();
        public int Transparency { get; set; }
    }
    public class StackedAreaSeriesView : AreaSeriesView { }

    public class PieSeriesView : SeriesViewBase
    {
        public PolygonFillStyle FillStyle { get; } = new PolygonFillStyle();
        public BorderOptions Border { get; } = new BorderOptions();
    }
    public class Pie3DSeriesView : PieSeriesView { }
    public class DoughnutSeriesView : PieSeriesView { }

    /// <summary>Labels of a series' points, kept as settings.</summary>
    public class SeriesLabelBase : ISupportInitialize
    {
        public string TextPattern { get; set; }
        public Color BackColor { get; set; }
        public Color TextColor { get; set; }
        public Font Font { get; set; }
        public BorderOptions Border { get; } = new BorderOptions();
        public ResolveOverlappingMode ResolveOverlappingMode { get; set; }
        public int ResolveOverlappingMinIndent { get; set; }
        public bool Visible { get; set; }
        public bool LineVisible { get; set; }
        public DefaultBoolean LineVisibility { get; set; }
        public int Angle { get; set; }
        public int Indent { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class PointSeriesLabel : SeriesLabelBase { }
    public class BarSeriesLabel : SeriesLabelBase { }
    public class SideBySideBarSeriesLabel : BarSeriesLabel { }
    public class PieSeriesLabel : SeriesLabelBase { }
    public class Pie3DSeriesLabel : PieSeriesLabel { }

    /// <summary>A point of a series: its argument and values.</summary>
    public class SeriesPoint
    {
        public SeriesPoint() { Values = new double[0]; }
        public SeriesPoint(object argument) : this() { Argument = argument; }
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values ?? new double[0]; }
        public SeriesPoint(object argument, params object[] values) { Argument = argument; Values = (values ?? new object[0]).Select(v => v == null ? double.NaN : Convert.ToDouble(v)).ToArray(); }
        public SeriesPoint(double argument, params double[] values) : this((object)argument, values) { }
        public SeriesPoint(DateTime argument, params double[] values) : this((object)argument, values) { }
        object argument;
        public object Argument { get { return argument is double || argument is DateTime ? Convert.ToString(argument) : argument; } set { argument = value; } }
        internal object ArgumentValue { get { return argument; } }
        public double[] Values { get; set; }
        public double Value { get { return Values.Length > 0 ? Values[0] : double.NaN; } }
        public object Tag { get; set; }
        public Color Color { get; set; }
        public string ToolTipHint { get; set; }
        public bool IsEmpty { get { return Values.Length == 0; } set { if (value) Values = new double[0]; } }
        public Series Series { get; internal set; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        readonly Series series;
        internal SeriesPointCollection(Series series) { this.series = series; }
        public void AddRange(SeriesPoint[] points) { foreach (var point in points) Add(point); }
        public void AddRange(IEnumerable<SeriesPoint> points) { foreach (var point in points) Add(point); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        protected override void InsertItem(int index, SeriesPoint item) { item.Series = series; base.InsertItem(index, item); }
    }

    public class ValueDataMemberCollection : List<string>
    {
        public new string this[int index]
        {
            get { return index < Count ? base[index] : null; }
            set { while (Count <= index) Add(null); base[index] = value; }
        }
        public void AddRange(string[] members) { base.AddRange(members); }
    }

    /// <summary>Settings shared by a series and a chart's series template, and the data members it is bound by.</summary>
    public class SeriesBase
    {
        SeriesViewBase view;
        ViewType viewType;
        public SeriesBase() { Label = new PointSeriesLabel(); ValueDataMembers = new ValueDataMemberCollection(); ViewType = ViewType.Bar; }
        public ViewType ViewType { get { return viewType; } set { viewType = value; view = SeriesViewFactory.CreateSeriesView(value); } }
        public SeriesViewBase View { get { return view; } set { view = value; } }
        public SeriesLabelBase Label { get; set; }
        public DefaultBoolean LabelsVisibility { get; set; }
        public string ArgumentDataMember { get; set; }
        public ValueDataMemberCollection ValueDataMembers { get; private set; }
        public string ValueDataMembersSerializable { get { return string.Join(";", ValueDataMembers); } set { ValueDataMembers.Clear(); if (!string.IsNullOrEmpty(value)) ValueDataMembers.AddRange(value.Split(';')); } }
        public string ColorDataMember { get; set; }
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public SortingMode SeriesPointsSorting { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public DefaultBoolean ShowLegend { get { return ShowInLegend ? DefaultBoolean.True : DefaultBoolean.False; } set { ShowInLegend = value != DefaultBoolean.False; } }
        public string CrosshairLabelPattern { get; set; }
        public DefaultBoolean CrosshairEnabled { get; set; }
        public DefaultBoolean ToolTipEnabled { get; set; }
        public bool Visible { get; set; } = true;
        public DataFilterCollection DataFilters { get; } = new DataFilterCollection();
        public ConjunctionTypes DataFiltersConjunctionMode { get; set; }
    }

    public enum DataFilterCondition { Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual }
    public enum ConjunctionTypes { And, Or }

    /// <summary>Keeps the rows whose column compares with Value as Condition says.</summary>
    public class DataFilter
    {
        public DataFilter() { }
        public DataFilter(string columnName, string dataType, DataFilterCondition condition, object value) { ColumnName = columnName; DataType = dataType == null ? null : Type.GetType(dataType); Condition = condition; Value = value; }
        public string ColumnName { get; set; }
        public Type DataType { get; set; }
        public DataFilterCondition Condition { get; set; }
        public object Value { get; set; }
        internal bool Matches(object row)
        {
            var value = BoundData.GetValue(row, BoundData.LastPart(ColumnName ?? string.Empty));
            int comparison;
            try { comparison = Comparer<double>.Default.Compare(Convert.ToDouble(value), Convert.ToDouble(Value)); }
            catch (Exception) { comparison = string.CompareOrdinal(Convert.ToString(value), Convert.ToString(Value)); }
            switch (Condition)
            {
                case DataFilterCondition.NotEqual: return comparison != 0;
                case DataFilterCondition.GreaterThan: return comparison > 0;
                case DataFilterCondition.GreaterThanOrEqual: return comparison >= 0;
                case DataFilterCondition.LessThan: return comparison < 0;
                case DataFilterCondition.LessThanOrEqual: return comparison <= 0;
                default: return comparison == 0;
            }
        }
    }

    public class DataFilterCollection : Collection<DataFilter>
    {
        public void AddRange(DataFilter[] filters) { foreach (var filter in filters) Add(filter); }
    }

    /// <summary>A series of a chart: its points, view and labels.</summary>
    public class Series : SeriesBase, ISeries, ISupportInitialize
    {
        public Series() { Points = new SeriesPointCollection(this); }
        public Series(string name, ViewType viewType) : this() { Name = name; ViewType = viewType; }
        public string Name { get; set; }
        public string LegendText { get; set; }
        public object Tag { get; set; }
        public object DataSource { get; set; }
        public SeriesPointCollection Points { get; private set; }
        public SeriesViewBase SeriesView { get { return View; } }
        IEnumerable<SeriesPoint> ISeries.Points { get { return Points; } }
        /// <summary>Gives the series a view of another type.</summary>
        public void ChangeView(ViewType viewType) { ViewType = viewType; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesCollection : Collection<Series>
    {
        public void AddRange(Series[] series) { foreach (var item in series) Add(item); }
        public Series this[string name] { get { return this.FirstOrDefault(s => s.Name == name); } }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class Legend
    {
        public DefaultBoolean Visibility { get; set; }
        public bool Visible { get { return Visibility != DefaultBoolean.False; } set { Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; } }
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public RectangleIndents Padding { get; } = new RectangleIndents();
        public RectangleIndents Margins { get; } = new RectangleIndents();
        public double MaxVerticalPercentage { get; set; } = 100;
        public Size MarkerSize { get; set; }
        public int HorizontalIndent { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public BorderOptions Border { get; } = new BorderOptions();
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
        public Shadow Shadow { get; } = new Shadow();
    }

    public class CrosshairOptions
    {
        public bool ShowGroupHeaders { get; set; } = true;
    }

    public class ChartHitInfo
    {
        internal ChartHitInfo(Point point) { HitPoint = point; }
        public Point HitPoint { get; private set; }
        public Series Series { get; internal set; }
        public SeriesPoint SeriesPoint { get; internal set; }
        public ChartHitTest HitTest { get; internal set; }
    }

    // Drawing events: the stand-in raises them when asked, with draw options the handlers may change.

    public class DrawOptions { public Color Color { get; set; } public Color ActualColor { get { return Color; } } }
    public class PointDrawOptions : DrawOptions { public MarkerOptions Marker { get; } = new MarkerOptions(); }
    public class LineDrawOptions : PointDrawOptions { public LineStyle LineStyle { get; } = new LineStyle(); }
    public class BarDrawOptions : DrawOptions { public FillStyle2D FillStyle { get; } = new FillStyle2D(); public BorderOptions Border { get; } = new BorderOptions(); }
    public class PieDrawOptions : DrawOptions { public PolygonFillStyle FillStyle { get; } = new PolygonFillStyle(); }
    public class AreaDrawOptions : PointDrawOptions { public PolygonFillStyle FillStyle { get; } = new PolygonFillStyle(); }

    public class CustomDrawSeriesEventArgsBase : EventArgs
    {
        internal CustomDrawSeriesEventArgsBase(Series series, DrawOptions seriesDrawOptions, DrawOptions legendDrawOptions)
        { Series = series; SeriesDrawOptions = seriesDrawOptions; LegendDrawOptions = legendDrawOptions; LegendText = series?.LegendText ?? series?.Name; LegendMarkerVisible = true; LegendTextVisible = true; }
        public Series Series { get; private set; }
        public DrawOptions SeriesDrawOptions { get; private set; }
        public DrawOptions LegendDrawOptions { get; private set; }
        public string LegendText { get; set; }
        public bool LegendMarkerVisible { get; set; }
        public bool LegendTextVisible { get; set; }
    }

    public class CustomDrawSeriesEventArgs : CustomDrawSeriesEventArgsBase
    {
        public CustomDrawSeriesEventArgs(Series series, DrawOptions seriesDrawOptions, DrawOptions legendDrawOptions) : base(series, seriesDrawOptions, legendDrawOptions) { }
    }
    public delegate void CustomDrawSeriesEventHandler(object sender, CustomDrawSeriesEventArgs e);

    public class CustomDrawSeriesPointEventArgs : CustomDrawSeriesEventArgsBase
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint seriesPoint, DrawOptions seriesDrawOptions, DrawOptions legendDrawOptions) : base(series, seriesDrawOptions, legendDrawOptions)
        { SeriesPoint = seriesPoint; LabelText = seriesPoint == null ? null : Convert.ToString(seriesPoint.Value); }
        public SeriesPoint SeriesPoint { get; private set; }
        public string LabelText { get; set; }
    }
    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class HotTrackEventArgs : EventArgs
    {
        public HotTrackEventArgs(object obj, object additionalObject, ChartHitInfo hitInfo) { Object = obj; AdditionalObject = additionalObject; HitInfo = hitInfo; }
        public object Object { get; private set; }
        public object AdditionalObject { get; private set; }
        public ChartHitInfo HitInfo { get; private set; }
        public bool Cancel { get; set; }
    }
    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);


    /// <summary>A chart: keeps series, points and settings; binding it to data fills series from the rows. It draws an empty control.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        /// <summary>
        /// This stub always starts with an XYDiagram and never swaps it, even when the series
        /// become pies. In DevExpress the diagram follows the view type of the series, such as a
        /// simple diagram for pies, and it is null while the chart has no series.
        /// </summary>
        public ChartControl() { Series = new SeriesCollection(); SeriesTemplate = new SeriesBase(); Titles = new ChartTitleCollection(); Legend = new Legend(); CrosshairOptions = new CrosshairOptions(); BorderOptions = new BorderOptions(); Diagram = new XYDiagram(); }
        public SeriesCollection Series { get; private set; }
        public Series[] SeriesSerializable { get { return Series.ToArray(); } set { Series.Clear(); Series.AddRange(value ?? new Series[0]); } }
        public SeriesBase SeriesTemplate { get; private set; }
        public Diagram Diagram { get; set; }
        public Legend Legend { get; private set; }
        public ChartTitleCollection Titles { get; private set; }
        public CrosshairOptions CrosshairOptions { get; private set; }
        public BorderOptions BorderOptions { get; private set; }
        /// <summary>The space round the chart, in the chart's own indents (kept, not drawn).</summary>
        public new RectangleIndents Padding { get; } = new RectangleIndents();
        /// <summary>
        /// In this stub, assigning DataSource fills nothing by itself; series get points only once
        /// RefreshData runs. DevExpress, by contrast, binds the chart when the source is assigned.
        /// </summary>
        public object DataSource { get; set; }
        public string SeriesDataMember { get; set; }
        public SortingMode SeriesSorting { get; set; }
        public string AppearanceName { get; set; }
        public string PaletteName { get; set; }
        public DefaultBoolean CrosshairEnabled { get; set; }
        public DefaultBoolean ToolTipEnabled { get; set; }
        public new bool DoubleBuffered { get { return base.DoubleBuffered; } set { base.DoubleBuffered = value; } }
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
        public ChartTitle EmptyChartText { get; } = new ChartTitle();
        public event CustomDrawSeriesEventHandler CustomDrawSeries;
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event HotTrackEventHandler ObjectSelected;
        public event HotTrackEventHandler ObjectHotTracked;
        public event EventHandler BoundDataChanged;

        /// <summary>Fills the bound series from DataSource, then raises BoundDataChanged.</summary>
        public void RefreshData() { ChartBinding.Bind(DataSource, SeriesDataMember, SeriesTemplate, Series); BoundDataChanged?.Invoke(this, EventArgs.Empty); }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Nothing is hit-tested in this stub. The result keeps the point, but HitTest stays None
        /// and Series and SeriesPoint stay null wherever the point lies. DevExpress reports the
        /// chart element under the point.
        /// </summary>
        public ChartHitInfo CalcHitInfo(Point point) { return new ChartHitInfo(point); }
        public ChartHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }
        public void RaiseCustomDrawSeries(CustomDrawSeriesEventArgs e) { CustomDrawSeries?.Invoke(this, e); }
        public void RaiseCustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs e) { CustomDrawSeriesPoint?.Invoke(this, e); }
        /// <summary>Writes the chart as an image: what the stand-in draws, an empty control of the chart's size.</summary>
        public void ExportToImage(string path, ImageFormat format) { using (var bitmap = Draw()) bitmap.Save(path, format); }
        public void ExportToImage(Stream stream, ImageFormat format) { using (var bitmap = Draw()) bitmap.Save(stream, format); }
        Bitmap Draw()
        {
            var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(BackColor.IsEmpty ? Color.White : BackColor);
            return bitmap;
        }
        /// <summary>
        /// Both methods are empty in this stub, so no preview opens and nothing is printed.
        /// DevExpress opens a print preview and prints the chart.
        /// </summary>
        public void ShowPrintPreview() { }
        public void Print() { }
    }

    /// <summary>Fills series from bound data: "Table.Column" members name a table of a DataSet and a column of its rows.</summary>
    internal static class ChartBinding
    {
        public static void Bind(object dataSource, string seriesDataMember, SeriesBase template, SeriesCollection series)
        {
            if (dataSource == null) return;
            foreach (var item in series.Where(s => !string.IsNullOrEmpty(s.ArgumentDataMember) && s.ValueDataMembers.Count > 0))
            {
                item.Points.Clear();
                foreach (var row in Rows(item.DataSource ?? dataSource, item.ArgumentDataMember).Where(r => Passes(r, item))) item.Points.Add(PointOf(row, item));
            }
            if (string.IsNullOrEmpty(seriesDataMember) || string.IsNullOrEmpty(template.ArgumentDataMember) || template.ValueDataMembers.Count == 0) return;
            foreach (var bound in series.Where(s => s.Tag is BoundSeriesTag).ToList()) series.Remove(bound);
            var seriesField = BoundData.LastPart(seriesDataMember);
            // Groups, and so the generated series, come in the order in which their key first
            // appears in the rows, and points come in row order. Unlike DevExpress, SeriesSorting
            // and SeriesPointsSorting are not applied here.
            foreach (var group in Rows(dataSource, seriesDataMember).Where(r => Passes(r, template)).GroupBy(r => Convert.ToString(BoundData.GetValue(r, seriesField))))
            {
                // From the template, a generated series copies only the view type, the argument
                // and value members, a cloned view, the label object itself and LabelsVisibility;
                // its name comes from the group key. ShowInLegend, Visible, CrosshairLabelPattern,
                // ArgumentScaleType and the other settings keep their defaults, whereas DevExpress
                // carries every template setting over. The label object is shared, so changing it
                // on one generated series changes it on all of them.
                var created = new Series(group.Key, template.ViewType) { Tag = new BoundSeriesTag(), ArgumentDataMember = template.ArgumentDataMember, View = template.View?.Clone(), Label = template.Label, LabelsVisibility = template.LabelsVisibility };
                created.ValueDataMembers.AddRange(template.ValueDataMembers.ToArray());
                foreach (var row in group) created.Points.Add(PointOf(row, template));
                series.Add(created);
            }
        }

        sealed class BoundSeriesTag { }

        static bool Passes(object row, SeriesBase settings)
        {
            if (settings.DataFilters.Count == 0) return true;
            return settings.DataFiltersConjunctionMode == ConjunctionTypes.Or ? settings.DataFilters.Any(f => f.Matches(row)) : settings.DataFilters.All(f => f.Matches(row));
        }

        static IEnumerable<object> Rows(object dataSource, string member)
        {
            var table = member.Contains(".") ? BoundData.FirstPart(member) : null;
            var list = BoundData.GetList(dataSource, table);
            return list == null ? Enumerable.Empty<object>() : list.Cast<object>();
        }

        static SeriesPoint PointOf(object row, SeriesBase settings)
        {
            var argument = BoundData.GetValue(row, BoundData.LastPart(settings.ArgumentDataMember));
            var values = settings.ValueDataMembers.Where(m => !string.IsNullOrEmpty(m)).Select(m => BoundData.GetValue(row, BoundData.LastPart(m))).Select(v => v == null || v == DBNull.Value ? double.NaN : Convert.ToDouble(v)).ToArray();
            var point = new SeriesPoint(argument, values) { Tag = row };
            if (!string.IsNullOrEmpty(settings.ColorDataMember))
            {
                var color = BoundData.GetValue(row, BoundData.LastPart(settings.ColorDataMember));
                if (color is int argb) point.Color = Color.FromArgb(argb);
                else if (color is Color c) point.Color = c;
            }
            return point;
        }
    }
}

namespace DevExpress.XtraCharts.Native
{
    /// <summary>Which view a series of each view type gets; registering replaces the view type's view for series made afterwards, unregistering gives back the built-in one.
    /// Charts bind from several threads, so the registry is used under a lock: a lookup finds a whole registered view or none, and with none the built-in view, never null.</summary>
    public static class SeriesViewFactory
    {
        static readonly Dictionary<ViewType, SeriesViewBase> registered = new Dictionary<ViewType, SeriesViewBase>();
        public static void RegisterSeriesView(ViewType viewType, SeriesViewBase view) { lock (registered) registered[viewType] = view; }
        public static void UnregisterSeriesView(ViewType viewType) { lock (registered) registered.Remove(viewType); }
        public static SeriesViewBase CreateSeriesView(ViewType viewType)
        {
            SeriesViewBase view;
            lock (registered)
                if (registered.TryGetValue(viewType, out view)) return (SeriesViewBase)Activator.CreateInstance(view.GetType());
            switch (viewType)
            {
                case ViewType.Line: case ViewType.StackedLine: case ViewType.FullStackedLine: return new LineSeriesView();
                case ViewType.Spline: return new SplineSeriesView();
                case ViewType.StepLine: return new StepLineSeriesView();
                case ViewType.ScatterLine: return new ScatterLineSeriesView();
                case ViewType.Point: case ViewType.Bubble: return new PointSeriesView();
                case ViewType.Pie: return new PieSeriesView();
                case ViewType.Pie3D: return new Pie3DSeriesView();
                case ViewType.Doughnut: case ViewType.Doughnut3D: return new DoughnutSeriesView();
                case ViewType.Area: case ViewType.StepArea: case ViewType.SplineArea: case ViewType.RangeArea: return new AreaSeriesView();
                case ViewType.StackedArea: case ViewType.StackedSplineArea: case ViewType.FullStackedArea: return new StackedAreaSeriesView();
                case ViewType.StackedBar: return new StackedBarSeriesView();
                case ViewType.FullStackedBar: return new FullStackedBarSeriesView();
                case ViewType.SideBySideStackedBar: case ViewType.SideBySideFullStackedBar: return new SideBySideStackedBarSeriesView();
                // Funnel, Stock, CandleStick, RangeBar, SideBySideRangeBar and SwiftPlot also end
                // up here and get a side-by-side bar view. Above, Bubble, StackedLine, Doughnut3D
                // and the step, spline and range areas likewise share a related view. DevExpress
                // gives each of these view types its own view class.
                default: return new SideBySideBarSeriesView();
            }
        }
    }

    public class XYDiagramMappingBase { }
}

namespace DevExpress.Charts.Native
{
    public interface ISeries
    {
        DevExpress.XtraCharts.SeriesViewBase SeriesView { get; }
        System.Collections.Generic.IEnumerable<DevExpress.XtraCharts.SeriesPoint> Points { get; }
    }

    public class RefinedPoint { }
}

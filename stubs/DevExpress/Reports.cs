// Stand-in for DevExpress XtraReports: reports keep their bands, controls and data source; CreateDocument prints the bands over the data rows into pages of texts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Imitates the XtraReports object model: reports, bands, controls, data bindings, tables,
    /// charts and parameters, mostly kept as plain properties and collections. Adding a control,
    /// band, table row or cell to its collection sets that item's Parent, so Band, Report and
    /// RootReport find their owners by walking up the Parent chain. CreateDocument hands the report
    /// to a ReportPrinter, replaces the printing system's pages with the pages it returns, and
    /// names the document from DisplayName, else Name, else the type name. Each export first builds
    /// the document when no pages exist, then passes the path and options to the printing system.
    /// </summary>
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin, SubBand }
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
    public enum XRColumnSortOrder { None, Ascending, Descending }
    public enum GroupUnion { None, WholePage, WithFirstDetail }
    public enum GroupFooterUnion { None, WithLastDetail }
    public enum PageInfo { None, Number, NumberOfTotal, RomLowNumber, RomHiNumber, DateTime, UserName, PageOfPages }
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }
    public enum LineDirection { Horizontal, Vertical, Slant, BackSlant }

    public struct PointFloat
    {
        public PointFloat(float x, float y) : this() { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    /// <summary>A binding of a control property to a data member such as "Details.ItemName", with an optional format such as "{0:n0}".</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, string.Empty) { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString) { PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString ?? string.Empty; }
        public string PropertyName { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }
        public XRControl Control { get; internal set; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        readonly XRControl owner;
        internal XRBindingCollection(XRControl owner) { this.owner = owner; }
        public void AddRange(XRBinding[] bindings) { foreach (var binding in bindings) Add(binding); }
        public XRBinding Add(string propertyName, object dataSource, string dataMember) { var binding = new XRBinding(propertyName, dataSource, dataMember); Add(binding); return binding; }
        public XRBinding Add(string propertyName, object dataSource, string dataMember, string formatString) { var binding = new XRBinding(propertyName, dataSource, dataMember, formatString); Add(binding); return binding; }
        public XRBinding this[string propertyName] { get { return this.FirstOrDefault(b => b.PropertyName == propertyName); } }
        protected override void InsertItem(int index, XRBinding item) { var existing = this.FirstOrDefault(b => b.PropertyName == item.PropertyName); if (existing != null) Remove(existing); item.Control = owner; base.InsertItem(Math.Min(index, Count), item); }
    }

    public class BindingEventArgs : EventArgs
    {
        public BindingEventArgs(XRBinding binding, object value) { Binding = binding; Value = value; }
        public XRBinding Binding { get; private set; }
        public object Value { get; set; }
    }
    public delegate void BindingEventHandler(object sender, BindingEventArgs e);

    public class PrintOnPageEventArgs : EventArgs
    {
        public PrintOnPageEventArgs(int pageIndex, int pageCount) { PageIndex = pageIndex; PageCount = pageCount; }
        public int PageIndex { get; private set; }
        public int PageCount { get; private set; }
        public bool Cancel { get; set; }
    }
    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);

    public class XRControlCollection : Collection<XRControl>
    {
        readonly XRControl owner;
        internal XRControlCollection(XRControl owner) { this.owner = owner; }
        public void AddRange(XRControl[] controls) { foreach (var control in controls) Add(control); }
        public XRControl this[string name] { get { return this.FirstOrDefault(c => c.Name == name); } }
        protected override void InsertItem(int index, XRControl item) { item.Parent = owner; base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); }
    }

    /// <summary>A control of a report: its text, data bindings, place, look and print events.</summary>
    public class XRControl : Component
    {
        string text = string.Empty;
        public XRControl() { Controls = new XRControlCollection(this); DataBindings = new XRBindingCollection(this); StylePriority = new StylePriority(); Styles = new XRControlStyles(); Visible = true; CanGrow = true; WordWrap = true; }
        public string Name { get; set; }
        public virtual string Text { get { return text; } set { text = value ?? string.Empty; TextChanged?.Invoke(this, EventArgs.Empty); } }
        public XRControlCollection Controls { get; private set; }
        public XRBindingCollection DataBindings { get; private set; }
        public XRControl Parent { get; internal set; }
        public virtual Band Band { get { for (var control = Parent; control != null; control = control.Parent) if (control is Band band) return band; return null; } }
        public XtraReport RootReport { get { for (XRControl control = this; control != null; control = control.Parent) if (control is XtraReport report) return report; return null; } }
        public XtraReportBase Report { get { for (var control = Parent; control != null; control = control.Parent) if (control is XtraReportBase report) return report; return this as XtraReportBase; } }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public Point Location { get { return new Point((int)LocationFloat.X, (int)LocationFloat.Y); } set { LocationFloat = new PointFloat(value.X, value.Y); } }
        public Size Size { get { return Size.Round(SizeF); } set { SizeF = value; } }
        public float LeftF { get { return LocationFloat.X; } set { LocationFloat = new PointFloat(value, LocationFloat.Y); } }
        public float TopF { get { return LocationFloat.Y; } set { LocationFloat = new PointFloat(LocationFloat.X, value); } }
        public virtual float WidthF { get { return SizeF.Width; } set { SizeF = new SizeF(value, SizeF.Height); } }
        public virtual float HeightF { get { return SizeF.Height; } set { SizeF = new SizeF(SizeF.Width, value); } }
        public int Left { get { return (int)LeftF; } set { LeftF = value; } }
        public int Top { get { return (int)TopF; } set { TopF = value; } }
        public int Width { get { return (int)WidthF; } set { WidthF = value; } }
        public int Height { get { return (int)HeightF; } set { HeightF = value; } }
        public Font Font { get { return font ?? Parent?.Font ?? new Font("Times New Roman", 9.75f); } set { font = value; } }
        Font font;
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public BorderSide Borders { get; set; }
        public DevExpress.XtraPrinting.BorderDashStyle BorderDashStyle { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public bool WordWrap { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
        public bool Visible { get; set; }
        public bool KeepTogether { get; set; }
        public StylePriority StylePriority { get; private set; }
        public string StyleName { get; set; }
        public XRControlStyles Styles { get; private set; }
        public object Tag { get; set; }
        public string XlsxFormatString { get; set; }
        public string TextFormatString { get; set; }
        public string NavigateUrl { get; set; }
        public string Target { get; set; }
        public string Bookmark { get; set; }
        public float Dpi { get; set; } = 100f;
        public event PrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;
        public event BindingEventHandler EvaluateBinding;
        public event PrintOnPageEventHandler PrintOnPage;
        public event EventHandler TextChanged;
        protected virtual void OnBeforePrint(PrintEventArgs e) { BeforePrint?.Invoke(this, e); }
        protected virtual void OnAfterPrint(EventArgs e) { AfterPrint?.Invoke(this, e); }
        internal bool RaiseBeforePrint() { var e = new PrintEventArgs(); OnBeforePrint(e); return !e.Cancel; }
        internal void RaiseAfterPrint() { OnAfterPrint(EventArgs.Empty); }
        internal void RaiseEvaluateBinding(BindingEventArgs e) { EvaluateBinding?.Invoke(this, e); }
        internal bool RaisePrintOnPage(int pageIndex, int pageCount) { var e = new PrintOnPageEventArgs(pageIndex, pageCount); PrintOnPage?.Invoke(this, e); return !e.Cancel; }
        public XRControl FindControl(string name, bool ignoreCase)
        {
            foreach (var control in Controls)
            {
                if (string.Equals(control.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) return control;
                var found = control.FindControl(name, ignoreCase);
                if (found != null) return found;
            }
            return null;
        }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        protected override void Dispose(bool disposing)
        {
            if (disposing && Parent != null)
            {
                if (this is Band band && Parent is XtraReportBase owner) owner.Bands.Remove(band);
                else Parent.Controls.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    public class XRControlStyles
    {
        public XRControlStyle Style { get; set; }
    }

    /// <summary>A named style of a report.</summary>
    public class XRControlStyle : Component, ISupportInitialize
    {
        public XRControlStyle() { }
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public Font Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XRControlStyleSheet : Collection<XRControlStyle>
    {
        public void AddRange(XRControlStyle[] styles) { foreach (var style in styles) Add(style); }
        public XRControlStyle this[string name] { get { return this.FirstOrDefault(s => s.Name == name); } }
    }

    public class XRLabel : XRControl
    {
        public XRLabel() { }
        public bool AutoWidth { get; set; }
        public float Angle { get; set; }
        public XRSummary Summary { get; } = new XRSummary();
        public ProcessDuplicatesMode ProcessDuplicatesMode { get; set; }
    }

    public enum SummaryRunning { None, Group, Page, Report }
    public enum SummaryFunc { Sum, Avg, Count, Min, Max, DCount, Median, RecordNumber, Percentage }

    /// <summary>A total of a label's bound value over the rows of its group or report.</summary>
    public class XRSummary
    {
        public SummaryRunning Running { get; set; }
        public SummaryFunc Func { get; set; }
        public string FormatString { get; set; }
        public bool IgnoreNullValues { get; set; }
    }

    public enum ProcessDuplicatesMode { Leave, Merge, Suppress, SuppressAndShrink }

    public class XRTableCell : XRLabel
    {
        public XRTableRow Row { get { return Parent as XRTableRow; } }
        public float Weight { get; set; } = 1f;
    }

    public class XRTableCellCollection : Collection<XRTableCell>
    {
        readonly XRTableRow row;
        internal XRTableCellCollection(XRTableRow row) { this.row = row; }
        public void AddRange(XRTableCell[] cells) { foreach (var cell in cells) Add(cell); }
        protected override void InsertItem(int index, XRTableCell item) { base.InsertItem(index, item); row.Controls.Add(item); }
        protected override void RemoveItem(int index) { row.Controls.Remove(this[index]); base.RemoveItem(index); }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRTableCellCollection(this); }
        public XRTableCellCollection Cells { get; private set; }
        public XRTable Table { get { return Parent as XRTable; } }
        public float Weight { get; set; } = 1f;
    }

    public class XRTableRowCollection : Collection<XRTableRow>
    {
        readonly XRTable table;
        internal XRTableRowCollection(XRTable table) { this.table = table; }
        public void AddRange(XRTableRow[] rows) { foreach (var row in rows) Add(row); }
        protected override void InsertItem(int index, XRTableRow item) { base.InsertItem(index, item); table.Controls.Add(item); }
        protected override void RemoveItem(int index) { table.Controls.Remove(this[index]); base.RemoveItem(index); }
    }

    /// <summary>A table: each of its rows prints as a line of its cells.</summary>
    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable() { Rows = new XRTableRowCollection(this); }
        public XRTableRowCollection Rows { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel: its controls print in its place.</summary>
    public class XRPanel : XRControl { }

    public class XRLine : XRControl
    {
        public LineDirection LineDirection { get; set; }
        public DevExpress.XtraPrinting.BorderDashStyle LineStyle { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }
        public DevExpress.XtraPrinting.ImageAlignment ImageAlignment { get; set; }
    }

    /// <summary>Prints a page number, the page count or the date, by its Format (for example "Page {0} of {1}").</summary>
    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
        public string Format { get; set; }
        public int StartPageNumber { get; set; } = 1;
        internal string TextFor(int pageIndex, int pageCount)
        {
            var format = !string.IsNullOrEmpty(TextFormatString) ? TextFormatString : Format;
            var number = pageIndex + StartPageNumber;
            var total = pageCount + StartPageNumber - 1;
            switch (PageInfo)
            {
                case PageInfo.Number: return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(format) ? "{0}" : format, number);
                case PageInfo.NumberOfTotal:
                case PageInfo.PageOfPages: return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(format) ? "{0} / {1}" : format, number, total);
                case PageInfo.DateTime: return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(format) ? "{0}" : format, DateTime.Now);
                case PageInfo.UserName: return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(format) ? "{0}" : format, Environment.UserName);
                default: return Text;
            }
        }
    }

    public class XRCheckBox : XRControl
    {
        public bool Checked { get { return CheckState == System.Windows.Forms.CheckState.Checked; } set { CheckState = value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; } }
        public System.Windows.Forms.CheckState CheckState { get; set; }
    }

    /// <summary>Rich text: Rtf holds it; Text is its plain text.</summary>
    public class XRRichText : XRControl
    {
        string rtf = DevExpress.XtraRichEdit.RtfText.FromPlainText(string.Empty);
        public string Rtf { get { return rtf; } set { rtf = value ?? DevExpress.XtraRichEdit.RtfText.FromPlainText(string.Empty); } }
        public override string Text { get { return DevExpress.XtraRichEdit.RtfText.ToPlainText(rtf); } set { rtf = DevExpress.XtraRichEdit.RtfText.FromPlainText(value); } }
        /// <summary>
        /// The file's whole text is taken as RTF here, whatever its extension, whereas DevExpress
        /// picks the format (RTF, DOCX, HTML or plain text) from the file extension.
        /// </summary>
        public void LoadFile(string path) { Rtf = System.IO.File.ReadAllText(path); }
    }

    /// <summary>A chart in a report: keeps its series and settings and prints no text.</summary>
    public class XRChart : XRControl, ISupportInitialize
    {
        public XRChart() { Series = new SeriesCollection(); SeriesTemplate = new SeriesBase(); Titles = new ChartTitleCollection(); Legend = new Legend(); Diagram = new XYDiagram(); BorderOptions = new BorderOptions(); }
        public SeriesCollection Series { get; private set; }
        public Series[] SeriesSerializable { get { return Series.ToArray(); } set { Series.Clear(); Series.AddRange(value ?? new Series[0]); } }
        public SeriesBase SeriesTemplate { get; private set; }
        public Diagram Diagram { get; set; }
        public Legend Legend { get; private set; }
        public ChartTitleCollection Titles { get; private set; }
        public BorderOptions BorderOptions { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string SeriesDataMember { get; set; }
        public SortingMode SeriesSorting { get; set; }
        public string AppearanceName { get; set; }
        public string PaletteName { get; set; }
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
        public ChartTitle EmptyChartText { get; } = new ChartTitle();
        public event CustomDrawSeriesEventHandler CustomDrawSeries;
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event EventHandler BoundDataChanged;
        /// <summary>Fills the bound series from the chart's data (or the report's), as printing the chart does.</summary>
        internal void BindData(object reportDataSource)
        {
            ChartBinding.Bind(DataSource ?? reportDataSource, SeriesDataMember, SeriesTemplate, Series);
            BoundDataChanged?.Invoke(this, EventArgs.Empty);
        }
        public void RaiseCustomDrawSeries(CustomDrawSeriesEventArgs e) { CustomDrawSeries?.Invoke(this, e); }
        public void RaiseCustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs e) { CustomDrawSeriesPoint?.Invoke(this, e); }
    }

    public enum ImageFormat { Metafile, Png, Jpeg, Bmp }

    // Bands

    public class GroupField
    {
        public GroupField() { SortOrder = XRColumnSortOrder.Ascending; }
        public GroupField(string fieldName) : this() { FieldName = fieldName; }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
    }

    public class GroupFieldCollection : Collection<GroupField>
    {
        public void AddRange(GroupField[] fields) { foreach (var field in fields) Add(field); }
    }

    /// <summary>A band of a report: its controls print once each time the band prints.</summary>
    public class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }
        public virtual BandKind BandKind { get { return BandKind.Detail; } }
        public bool RepeatEveryPage { get; set; }
        public override float HeightF { get { return base.HeightF; } set { base.HeightF = value; } }
    }

    public abstract class MarginBand : Band { }
    public class TopMarginBand : MarginBand { public override BandKind BandKind { get { return BandKind.TopMargin; } } }
    public class BottomMarginBand : MarginBand { public override BandKind BandKind { get { return BandKind.BottomMargin; } } }
    public class ReportHeaderBand : Band { public override BandKind BandKind { get { return BandKind.ReportHeader; } } }
    public class ReportFooterBand : Band { public override BandKind BandKind { get { return BandKind.ReportFooter; } } public bool PrintAtBottom { get; set; } }
    public class PageHeaderBand : Band { public override BandKind BandKind { get { return BandKind.PageHeader; } } }
    public class PageFooterBand : Band { public override BandKind BandKind { get { return BandKind.PageFooter; } } }
    public class GroupHeaderBand : Band
    {
        public GroupHeaderBand() { GroupFields = new GroupFieldCollection(); }
        public override BandKind BandKind { get { return BandKind.GroupHeader; } }
        public GroupFieldCollection GroupFields { get; private set; }
        public GroupUnion GroupUnion { get; set; }
        public int Level { get; set; }
    }
    public class GroupFooterBand : Band
    {
        public override BandKind BandKind { get { return BandKind.GroupFooter; } }
        public GroupFooterUnion GroupUnion { get; set; }
        public int Level { get; set; }
    }
    public class DetailBand : Band
    {
        public DetailBand() { SortFields = new GroupFieldCollection(); }
        public override BandKind BandKind { get { return BandKind.Detail; } }
        public GroupFieldCollection SortFields { get; private set; }
    }

    public class BandCollection : Collection<Band>
    {
        readonly XtraReportBase owner;
        internal BandCollection(XtraReportBase owner) { this.owner = owner; }
        public void AddRange(Band[] bands) { foreach (var band in bands) Add(band); }
        public Band this[BandKind kind] { get { return this.FirstOrDefault(b => b.BandKind == kind); } }
        protected override void InsertItem(int index, Band item) { item.Parent = owner; base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); }
    }

    /// <summary>A report or detail report: its bands, the data they print and the row being printed.</summary>
    public class XtraReportBase : Band
    {
        internal object currentRow;
        public XtraReportBase() { Bands = new BandCollection(this); }
        public BandCollection Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public int CurrentRowIndex { get; internal set; } = -1;
        public int RowCount { get; internal set; }
        public ReportPrintOptions ReportPrintOptions { get; } = new ReportPrintOptions();
        /// <summary>The data row being printed (a DataRowView for a table).</summary>
        public object GetCurrentRow() { return currentRow; }
        public object GetCurrentColumnValue(string columnName) { return currentRow == null ? null : BoundData.GetValue(currentRow, columnName); }
        public T GetCurrentColumnValue<T>(string columnName) { var value = GetCurrentColumnValue(columnName); return value == null || value == DBNull.Value ? default(T) : (T)value; }
    }

    /// <summary>
    /// Empty in this stub, unlike DevExpress, whose ReportPrintOptions carries settings such as
    /// what to print when the data source is empty.
    /// </summary>
    public class ReportPrintOptions
    {
    }

    public class DetailReportBand : XtraReportBase
    {
        public override BandKind BandKind { get { return BandKind.DetailReport; } }
        public int Level { get; set; }
    }

    public class XtraReportScripts
    {
        public string OnBeforePrint { get; set; }
        public string OnAfterPrint { get; set; }
    }

    public class ParameterCollection : Collection<DevExpress.XtraReports.Parameters.Parameter>
    {
        public void AddRange(DevExpress.XtraReports.Parameters.Parameter[] parameters) { foreach (var parameter in parameters) Add(parameter); }
        public DevExpress.XtraReports.Parameters.Parameter this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }
    }

    /// <summary>A report: CreateDocument prints its bands over its data into the pages of its printing system; the exports write those pages as text.</summary>
    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        PrintingSystemBase printingSystem;
        public XtraReport() { Scripts = new XtraReportScripts(); StyleSheet = new XRControlStyleSheet(); Parameters = new ParameterCollection(); Margins = new Margins(100, 100, 100, 100); }
        public Margins Margins { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public bool Landscape { get; set; }
        /// <summary>
        /// In this stub PageWidth is a plain value that stays 850 unless set, whatever PaperKind
        /// and Landscape are; in DevExpress it follows the chosen paper size and orientation.
        /// </summary>
        public int PageWidth { get; set; } = 850;
        public string Version { get; set; }
        public string DisplayName { get; set; }
        public ReportUnit ReportUnit { get; set; }
        public XtraReportScripts Scripts { get; private set; }
        /// <summary>The report's script code, kept as text; the stand-in runs no scripts.</summary>
        public string ScriptsSource { get; set; }
        public XRControlStyleSheet StyleSheet { get; private set; }
        public ParameterCollection Parameters { get; private set; }
        public PrintingSystemBase PrintingSystem { get { return printingSystem ?? (printingSystem = new PrintingSystem()); } }
        public PageList Pages { get { return PrintingSystem.Pages; } }
        public ExportOptions ExportOptions { get { return PrintingSystem.ExportOptions; } }
        public DevExpress.XtraPrinting.Drawing.Watermark Watermark { get { return PrintingSystem.Watermark; } }

        /// <summary>Prints the report into its printing system's pages.</summary>
        public void CreateDocument() { CreateDocument(false); }
        /// <summary>
        /// buildPagesInBackground is ignored and the pages are always built before this returns,
        /// unlike DevExpress, which can go on building pages in the background when it is true.
        /// </summary>
        public void CreateDocument(bool buildPagesInBackground)
        {
            var pages = new ReportPrinter(this).Print();
            PrintingSystem.Pages.Clear();
            PrintingSystem.Pages.AddRange(pages);
            PrintingSystem.Document.Name = string.IsNullOrEmpty(DisplayName) ? (Name ?? GetType().Name) : DisplayName;
            PrintingSystem.RaiseDocumentChanged();
        }

        void EnsureDocument() { if (Pages.Count == 0) CreateDocument(); }
        public void ExportToPdf(string path) { EnsureDocument(); PrintingSystem.ExportToPdf(path); }
        public void ExportToPdf(string path, PdfExportOptions options) { EnsureDocument(); PrintingSystem.ExportToPdf(path, options); }
        public void ExportToXls(string path) { EnsureDocument(); PrintingSystem.ExportToXls(path); }
        public void ExportToXls(string path, XlsExportOptions options) { EnsureDocument(); PrintingSystem.ExportToXls(path, options); }
        public void ExportToXlsx(string path) { EnsureDocument(); PrintingSystem.ExportToXlsx(path); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { EnsureDocument(); PrintingSystem.ExportToXlsx(path, options); }
        public void ExportToCsv(string path) { EnsureDocument(); PrintingSystem.ExportToCsv(path); }
        public void ExportToCsv(string path, CsvExportOptions options) { EnsureDocument(); PrintingSystem.ExportToCsv(path, options); }
        public void ExportToText(string path) { EnsureDocument(); PrintingSystem.ExportToText(path); }
        public void ExportToText(string path, TextExportOptions options) { EnsureDocument(); PrintingSystem.ExportToText(path, options); }
        public void ExportToHtml(string path) { EnsureDocument(); PrintingSystem.ExportToHtml(path); }
        public void ExportToHtml(string path, HtmlExportOptions options) { EnsureDocument(); PrintingSystem.ExportToHtml(path, options); }
        public void ExportToMht(string path) { EnsureDocument(); PrintingSystem.ExportToMht(path); }
        public void ExportToMht(string path, MhtExportOptions options) { EnsureDocument(); PrintingSystem.ExportToMht(path, options); }
        public void ExportToRtf(string path) { EnsureDocument(); PrintingSystem.ExportToRtf(path); }
        public void ExportToRtf(string path, RtfExportOptions options) { EnsureDocument(); PrintingSystem.ExportToRtf(path, options); }
        /// <summary>
        /// These three do nothing in this stub, whereas DevExpress opens a print preview window or
        /// sends the document to a printer.
        /// </summary>
        public void ShowPreview() { }
        public void ShowPreviewDialog() { }
        public void Print() { }
        public override void BeginInit() { }
        public override void EndInit() { }
        void ISupportInitialize.BeginInit() { BeginInit(); }
        void ISupportInitialize.EndInit() { EndInit(); }
        internal void RaiseReportBeforePrint(PrintEventArgs e) { OnBeforePrint(e); }
    }

}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; } = typeof(string);
        public object Value { get; set; }
        public bool Visible { get; set; } = true;
    }
}

/*
 * Hosts one chart control inside a user control that switches between a loading panel, a chart
 * panel and being hidden, and also supplies static chart helpers. A caller assigns Chart, which
 * docks the control, adds Copy and Save menu items and picks up its IChartDataBindable, and then
 * calls RefreshData. RefreshData hands its work to a ThreadManager limited to one thread. That
 * work reads the ChartData field or calls ChartDataFunc, then uses Invoke to bind the data and
 * choose which panel to show. ChartUtils holds the data-folder lookup, custom-draw handlers that
 * recolour series and an annotation builder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using Sytebex.UI.Charts.ConcreteCharts;
using Sytebex.UI.Infrastructure.Extensions;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.UI.Charts
{
    public class ChartHolder : XtraUserControl
    {
        public enum ChartState
        {
            None,
            NoData,
            Loading,
            Chart
        }

        /// <summary>
        /// Created with MaxNumberOfThreads set to 1. Its Name follows ChartName, and every refresh
        /// is queued here.
        /// </summary>
        private readonly ThreadManager _manager = new ThreadManager() { MaxNumberOfThreads = 1 };

        private UserControl _chart;
        /// <summary>
        /// Set only by the Chart setter, and only when the assigned control is an IChart whose
        /// Chart is non-null; RefreshData binds data through it.
        /// </summary>
        private IChartDataBindable _chartDataBindable;
        private string _chartName;
        /// <summary>
        /// When this is non-null, RefreshData binds this object and never calls ChartDataFunc.
        /// </summary>
        public ChartData ChartData;

        private IContainer components;
        private DevExpress.XtraWaitForm.ProgressPanel ProgressPanel;
        private DevExpress.XtraEditors.PanelControl NoDataPanel;
        private DevExpress.XtraEditors.PanelControl ChartPanel;
        private DevExpress.XtraEditors.LabelControl labelControlNoData;

        /// <summary>
        /// ShowChart runs right after InitializeComponent, so a new holder starts with the chart
        /// panel visible and the other two hidden.
        /// </summary>
        public ChartHolder()
        {
            InitializeComponent();
            ShowChart();
            DoubleBuffered = true;
        }

        /// <summary>
        /// The setter swaps the hosted control. It removes the previous control from ChartPanel and
        /// clears its binder, then docks the new one to fill, gives it a new Copy/Save context menu
        /// and adds it. Layout is suspended around the swap so the panel lays out once.
        /// </summary>
        public UserControl Chart
        {
            get { return _chart; }
            set
            {
                SuspendLayout();
                if (_chart != null)
                {
                    ChartPanel.Controls.Remove(_chart);
                    _chartDataBindable = null;
                }
                _chart = value;
                ChartPanel.SuspendLayout();
                _chart.Visible = true; 
                _chart.Dock = DockStyle.Fill;
                var menu = new ContextMenu(new[] { new MenuItem("Copy", CopyToClipboard), new MenuItem("Save", SaveToFile) });
                _chart.ContextMenu = menu;
                ChartPanel.Controls.Add(_chart);
                ChartPanel.ResumeLayout();
               // At this point _chartDataBindable is always null, because it is cleared whenever
               // an earlier chart existed. It stays null unless the new control exposes a non-null
               // chart.
               var ichart = _chart as IChart;
                if (ichart != null)
                {
                    if (ichart.Chart != null)
                    {
                        _chartDataBindable = (IChartDataBindable) ichart.Chart;
                    }
                }
                ResumeLayout();
            }
        }

        /// <summary>
        /// Exports the hosted chart as JPEG to the chosen path. With AddExtension false the dialog
        /// appends no extension, so the name is used exactly as typed. RestoreDirectory restores
        /// the process's current directory after the dialog closes.
        /// </summary>
        private void SaveToFile(object sender, EventArgs e)
        {
            var fileDialog = new SaveFileDialog
            {
                InitialDirectory = ChartUtils.GetDefaultDataFolder(),
                DefaultExt = "jpg",
                AddExtension = false,
                Filter = "Jpeg (*.jpg)|*.jpg",
                RestoreDirectory = true,
                Title = "Save file as..."
            };
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                var ichart = _chart as IChart;
                ichart.Chart.ExportToImage(fileDialog.FileName, ImageFormat.Jpeg);
            }
        }

        private void CopyToClipboard(object sender, EventArgs e)
        {
            ThreadUtils.CopyToClipBoard(GetChartImage());
        }

        /// <summary>
        /// Renders the chart to PNG in memory and returns an independent copy. The stream is
        /// rewound so decoding starts at the first byte written. A second Bitmap is made because a
        /// GDI+ bitmap loaded from a stream needs that stream to stay open, and here both the
        /// stream and the first bitmap are disposed on return.
        /// </summary>
        private Bitmap GetChartImage()
        {
            var ichart = _chart as IChart;
            using (Stream stream = new MemoryStream())
            {
                ichart.Chart.ExportToImage(stream, ImageFormat.Png);
                stream.Seek(0, SeekOrigin.Begin);
                using (var image = new Bitmap(stream))
                {
                    return new Bitmap(image);
                }
            }
        }

        /// <summary>
        /// Setting the name also renames the thread manager, and RefreshData puts this name at the
        /// start of each work label.
        /// </summary>
        public string ChartName
        {
            get { return _chartName; }
            set
            {
                _chartName = value;
                _manager.Name = _chartName;
            }
        }

        public string ChartTitle { get; set; }

        /// <summary>
        /// Called from inside the work passed to _manager.Start, and only while the ChartData field
        /// is null. A null result hides the holder.
        /// </summary>
        public Func<ChartData> ChartDataFunc { get; set; }
        public Func<List<ChartData>> ChartDataListFunc { get; set; }

        /// <summary>
        /// Hides all three panels and then the holder itself. RefreshData uses this both for
        /// missing data and for charts it judges too sparse to show.
        /// </summary>
        public void ShowNone()
        {
            SuspendLayout();
            ProgressPanel.Visible = false;
            ChartPanel.Visible = false;
            NoDataPanel.Visible = false; 
            ResumeLayout();
            Visible = false;
        }

        public void ShowLoading()
        {
            SuspendLayout();
            ChartPanel.Visible = false;
            NoDataPanel.Visible = false;
            ProgressPanel.Visible = true;
            ResumeLayout();
            Visible = true;
        }

        /// <summary>
        /// Shows the no-data panel and its label. RefreshData never picks this state; it hides the
        /// holder instead.
        /// </summary>
        public void ShowNoData()
        {
            SuspendLayout();
            ProgressPanel.Visible = false;
            ChartPanel.Visible = false;
            NoDataPanel.Visible = true;
            ResumeLayout();
            Visible = true;
        }

        /// <summary>
        /// Shows only the chart panel. The PieChart check compares exact types, so a subclass of
        /// PieChart is not switched to the pie view.
        /// </summary>
        public void ShowChart()
        {
            SuspendLayout();
            ProgressPanel.Visible = false;
            ChartPanel.Visible = true;
            NoDataPanel.Visible = false;
            if (_chart != null && _chart.GetType() == typeof(PieChart))
            {
                ((PieChart)_chart).SwitchToPieView();
            }
            ResumeLayout();
            Visible = true;
        }
       
        /// <summary>
        /// Queues one refresh on _manager, labelled with the chart name, a space and name; name has
        /// no other use. The work first shows the loading panel, then takes data from the ChartData
        /// field or else from ChartDataFunc, and makes every later panel change through Invoke. If
        /// neither source is set, the data is null or HasData is false, the holder is hidden.
        /// </summary>
        public void RefreshData(string name)
        {
            _manager.Start(() =>
            {
                this.Invoke(ShowLoading);
                if (ChartDataFunc != null || ChartData != null)
                {
                    var data = ChartData != null ? ChartData : ChartDataFunc();
                    this.Invoke(() =>
                                {
                                    if (data != null && data.HasData)
                                    {
                                        // Binding happens before the sparse-data checks, so the
                                        // chart is bound even when the holder then hides itself.
                                        _chartDataBindable.BindData(data);
                                        if (_chart != null)
                                        {
                                            // Hides charts with too little to show, using
                                            // exact-type checks. A PieChart with 0 or 1 series is
                                            // hidden. A TableChart is hidden only when it has
                                            // exactly one series with 0 or 1 points. So one series
                                            // of 3 points is shown, and so are two series of 1
                                            // point each.
                                            if ((_chart.GetType() == typeof(PieChart) && data.DataSeries.Count <= 1) || (_chart.GetType() == (typeof(TableChart)) && data.DataSeries.Count == 1 && data.DataSeries[0].DataPoints.Count <= 1))
                                            {
                                                ShowNone();
                                                return;
                                            }
                                        }
                                        ShowChart();
                                    }
                                    else
                                    {
                                        ShowNone();
                                    }
                                });
                }
                else
                {
                    this.Invoke(ShowNone);
                }
            }, _chartName + " " + name);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three overlapping panels and reads their appearance from the control's
        /// resources. ChartPanel is added first, then ProgressPanel, then NoDataPanel. The Show
        /// methods only toggle their visibility.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ChartHolder));
            ProgressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            NoDataPanel = new DevExpress.XtraEditors.PanelControl();
            labelControlNoData = new DevExpress.XtraEditors.LabelControl();
            ChartPanel = new DevExpress.XtraEditors.PanelControl();
            ((ISupportInitialize)NoDataPanel).BeginInit();
            NoDataPanel.SuspendLayout();
            ((ISupportInitialize)ChartPanel).BeginInit();
            SuspendLayout();

            resources.ApplyResources(ProgressPanel, "ProgressPanel");
            ProgressPanel.Appearance.BackColor = (Color)resources.GetObject("ProgressPanel.Appearance.BackColor");
            ProgressPanel.Appearance.FontSizeDelta = (int)resources.GetObject("ProgressPanel.Appearance.FontSizeDelta");
            ProgressPanel.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("ProgressPanel.Appearance.FontStyleDelta");
            ProgressPanel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("ProgressPanel.Appearance.GradientMode");
            ProgressPanel.Appearance.Image = (System.Drawing.Image)resources.GetObject("ProgressPanel.Appearance.Image");
            ProgressPanel.Appearance.Options.UseBackColor = true;
            ProgressPanel.AppearanceCaption.Font = (Font)resources.GetObject("resource.Font");
            ProgressPanel.AppearanceCaption.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta");
            ProgressPanel.AppearanceCaption.FontStyleDelta = (FontStyle)resources.GetObject("resource.FontStyleDelta");
            ProgressPanel.AppearanceCaption.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode");
            ProgressPanel.AppearanceCaption.Image = (System.Drawing.Image)resources.GetObject("resource.Image");
            ProgressPanel.AppearanceCaption.Options.UseFont = true;
            ProgressPanel.AppearanceDescription.Font = (Font)resources.GetObject("resource.Font1");
            ProgressPanel.AppearanceDescription.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta1");
            ProgressPanel.AppearanceDescription.FontStyleDelta = (FontStyle)resources.GetObject("resource.FontStyleDelta1");
            ProgressPanel.AppearanceDescription.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode1");
            ProgressPanel.AppearanceDescription.Image = (System.Drawing.Image)resources.GetObject("resource.Image1");
            ProgressPanel.AppearanceDescription.Options.UseFont = true;
            ProgressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ProgressPanel.Name = "ProgressPanel";

            resources.ApplyResources(NoDataPanel, "NoDataPanel");
            NoDataPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            NoDataPanel.Controls.Add(labelControlNoData);
            NoDataPanel.Name = "NoDataPanel";

            resources.ApplyResources(labelControlNoData, "labelControlNoData");
            labelControlNoData.Appearance.Font = (Font)resources.GetObject("labelControlNoData.Appearance.Font");
            labelControlNoData.Appearance.FontSizeDelta = (int)resources.GetObject("labelControlNoData.Appearance.FontSizeDelta");
            labelControlNoData.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControlNoData.Appearance.FontStyleDelta");
            labelControlNoData.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControlNoData.Appearance.GradientMode");
            labelControlNoData.Appearance.Image = (System.Drawing.Image)resources.GetObject("labelControlNoData.Appearance.Image");
            labelControlNoData.Name = "labelControlNoData";

            resources.ApplyResources(ChartPanel, "ChartPanel");
            ChartPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ChartPanel.Name = "ChartPanel";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ChartPanel);
            Controls.Add(ProgressPanel);
            Controls.Add(NoDataPanel);
            Name = "ChartHolder";
            ((ISupportInitialize)NoDataPanel).EndInit();
            NoDataPanel.ResumeLayout(false);
            NoDataPanel.PerformLayout();
            ((ISupportInitialize)ChartPanel).EndInit();
            ResumeLayout(false);
        }
    }

    public static class ChartUtils
    {
        /// <summary>
        /// Returns the DataFolder value under the application's key in HKEY_CURRENT_USER. If the
        /// key or value is missing, the lookup throws. The fallback Documents\CyriRel Files is
        /// then stored so later calls find it, but the folder isn't created. Returns an empty
        /// string only if the fallback path can't be built.
        /// </summary>
        public static string GetDefaultDataFolder()
        {
            var installationFolder = string.Empty;
            try
            {
                installationFolder = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel").GetValue("DataFolder").ToString();
            }
            catch
            {
                try
                {
                    installationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CyriRel Files");
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel").SetValue("DataFolder", installationFolder);
                }
                catch
                {
                    // ignore
                }
            }
            return installationFolder;
        }
        /// <summary>
        /// Darkens a colour to 70% per channel, rounding each product, and is used as the second
        /// colour of gradient fills. For example, (200, 100, 50) gives (140, 70, 35). The
        /// three-argument FromArgb makes the result fully opaque, so the input's alpha is dropped.
        /// </summary>
        public static Color GetSecondColor(Color color)
        {
            return Color.FromArgb(int.Parse(Math.Round(color.R * 0.7).ToString()), int.Parse(Math.Round(color.G * 0.7).ToString()), int.Parse(Math.Round(color.B * 0.7).ToString()));
        }

        /// <summary>
        /// Handles a series custom-draw event by recolouring the series and its legend entry from
        /// the first point's colour, or else from the view's colour. A colour whose Name is "0"
        /// counts as unset here. If both colours are unset, or the series has no points, the
        /// default drawing is left alone.
        /// </summary>
        public static void CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            
            if (e.Series.Points.Count <= 0) return;
            if (e.Series.View.Color.Name == "0")
            {
                if (e.Series.Points[0].Color.Name == "0") return;
            }
            var newColor = e.Series.Points[0].Color.Name != "0" ? e.Series.Points[0].Color : e.Series.View.Color;

            // Draw options are matched by exact type, and the legend options are cast to the same
            // type as the series options. A fill gets its second colour only when its options are
            // exactly RectangleGradientFillOptions.
            if (e.SeriesDrawOptions.GetType() == typeof(BarDrawOptions))
            {
                var sdo = (BarDrawOptions)e.SeriesDrawOptions;
                sdo.Color = newColor;
                if (sdo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)sdo.FillStyle.Options).Color2 = GetSecondColor(newColor);
                var ldo = (BarDrawOptions)e.LegendDrawOptions;
                ldo.Color = newColor;
                if (ldo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)ldo.FillStyle.Options).Color2 = GetSecondColor(newColor);
            }
            else if (e.SeriesDrawOptions.GetType() == typeof(PieDrawOptions))
            {
                var sdo = (PieDrawOptions)e.SeriesDrawOptions;
                sdo.Color = newColor;
                if (sdo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)sdo.FillStyle.Options).Color2 = GetSecondColor(newColor);
                var ldo = (PieDrawOptions)e.LegendDrawOptions;
                ldo.Color = newColor;
                if (ldo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)ldo.FillStyle.Options).Color2 = GetSecondColor(newColor);
            }
            else if (e.SeriesDrawOptions.GetType() == typeof(LineDrawOptions))
            {
                var sdo = (LineDrawOptions)e.SeriesDrawOptions;
                sdo.Color = newColor;
                if (sdo.Marker.FillStyle.Options.GetType() == typeof(FillOptionsColor2Base))
                    ((FillOptionsColor2Base)sdo.Marker.FillStyle.Options).Color2 = GetSecondColor(newColor);
                var ldo = (LineDrawOptions)e.LegendDrawOptions;
                ldo.Color = newColor;
                if (ldo.Marker.FillStyle.Options.GetType() == typeof(FillOptionsColor2Base))
                    ((FillOptionsColor2Base)ldo.Marker.FillStyle.Options).Color2 = GetSecondColor(newColor);
            }
        }
        /// <summary>
        /// Per-point counterpart of CustomDrawSeries that uses only the point's own colour. A point
        /// whose colour Name is "0" keeps the series colouring, and the same exact-type branches
        /// recolour the point and its legend entry.
        /// </summary>
        public static void CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            if (e.SeriesPoint.Color.Name == "0") return; 

            var newColor = e.SeriesPoint.Color; 
            if (e.SeriesDrawOptions.GetType() == typeof(BarDrawOptions))
            {
                var sdo = (BarDrawOptions)e.SeriesDrawOptions;
                sdo.Color = newColor;
                if (sdo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)sdo.FillStyle.Options).Color2 = GetSecondColor(newColor);
                var ldo = (BarDrawOptions)e.LegendDrawOptions;
                ldo.Color = newColor;
                if (ldo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)ldo.FillStyle.Options).Color2 = GetSecondColor(newColor);
            }
            else if (e.SeriesDrawOptions.GetType() == typeof(PieDrawOptions))
            {
                var sdo = (PieDrawOptions)e.SeriesDrawOptions;
                sdo.Color = newColor;
                if (sdo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)sdo.FillStyle.Options).Color2 = GetSecondColor(newColor);
                 var ldo = (PieDrawOptions)e.LegendDrawOptions;
                ldo.Color = newColor;
                if (ldo.FillStyle.Options.GetType() == typeof(RectangleGradientFillOptions))
                    ((RectangleGradientFillOptions)ldo.FillStyle.Options).Color2 = GetSecondColor(newColor);
            }
            else if (e.SeriesDrawOptions.GetType() == typeof(LineDrawOptions))
            {
                var sdo = (LineDrawOptions)e.SeriesDrawOptions;
                sdo.Color = newColor;
                if (sdo.Marker.FillStyle.Options.GetType() == typeof(FillOptionsColor2Base))
                    ((FillOptionsColor2Base)sdo.Marker.FillStyle.Options).Color2 = GetSecondColor(newColor);
                var ldo = (LineDrawOptions)e.LegendDrawOptions;
                ldo.Color = newColor;
                if (ldo.Marker.FillStyle.Options.GetType() == typeof(FillOptionsColor2Base))
                    ((FillOptionsColor2Base)ldo.Marker.FillStyle.Options).Color2 = GetSecondColor(newColor);
            }
        }

        /// <summary>
        /// Adds a text annotation named "Annotation_" plus annotationNr to the diagram's default
        /// pane. Its anchor is at axisXvalue on the X axis and at the minimum of the Y axis's
        /// visible range.
        /// </summary>
        public static void CreateAnnotation(object axisXvalue, string annotationText, int annotationNr, XYDiagram xyDiagram)
        {

            // Create an annotation.
            TextAnnotation annotation = xyDiagram.DefaultPane.Annotations.AddTextAnnotation("Annotation_" + annotationNr.ToString(), annotationText);
            // Specify the annotation's anchor point's coordinates.
            ((PaneAnchorPoint)annotation.AnchorPoint).AxisXCoordinate.AxisValue = axisXvalue;
            ((PaneAnchorPoint)annotation.AnchorPoint).AxisYCoordinate.AxisValue = xyDiagram.AxisY.VisualRange.MinValueInternal;
            annotation.Padding.All = 0;
            annotation.ConnectorStyle = AnnotationConnectorStyle.Line;
            var rPosition = (RelativePosition)annotation.ShapePosition;
            // Connector length cycles through 100, 80, 60, 40 and 20 as annotationNr grows, so
            // consecutive annotations get different lengths. For annotationNr 3 the loop subtracts
            // twice to give 60. For 6 it reaches 0 and resets to 100. For 1 or less the loop does
            // not run and 100 is kept.
            int conLength = 100;
            for (int i = 1; i < annotationNr; i++)
            {
                conLength = conLength - 20;
                if (conLength <= 0)
                    conLength = 100;
            }
            rPosition.ConnectorLength = conLength;
            rPosition.Angle = 90;

            annotation.RuntimeMoving = true;
            annotation.RuntimeResizing = true;
            annotation.RuntimeRotation = true;
            annotation.LabelMode = true;

        }
    }
}

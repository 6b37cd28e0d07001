/*
 * Static helpers shared by the reports. One group measures display scaling. Another lists enum
 * members and reads display names and cached resource strings. Others place chart annotations and
 * recolour chart series with gradients. The rest build unique file and folder names, create and
 * remove per-run temporary folders, and run the Excel export dialog, writing the user's choices
 * back into the caller's options.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.UI.View;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public static class Utils
    {
        /// <summary>
        /// Caches lookups by key for the life of the process. A key unknown to the resource manager
        /// is cached too, with a null value.
        /// </summary>
        private static readonly Dictionary<string, string> _localizedStrings = new Dictionary<string, string>();

        /// <summary>
        /// The screen sizes and resolution GDI's GetDeviceCaps gives for a screen device context,
        /// read through Windows Forms and GDI+, which also run where gdi32 is not there (Mono).
        /// The screen is not scaled behind the program's back there, so its logical and physical
        /// heights are the same.
        /// </summary>
        static int GetDeviceCaps(IntPtr hdc, int nIndex)
        {
            if (nIndex == (int)DeviceCap.LOGPIXELSY)
                using (var graphics = Graphics.FromHdc(hdc))
                    return (int)graphics.DpiY;
            return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
        }

        public enum DeviceCap
        {
            #pragma warning disable 1591
            VERTRES = 10,
            DESKTOPVERTRES = 117,
            LOGPIXELSY = 90
            #pragma warning restore 1591
        }

        public static double DisplayScalingFactor()
        {
            int logicalScreenHeight, physicalScreenHeight, dpiScale;
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            {
                var desktop = g.GetHdc();

                logicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
                physicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
                dpiScale = GetDeviceCaps(desktop, (int)DeviceCap.LOGPIXELSY);
                // The device context is given back before the Graphics is disposed.
                g.ReleaseHdc(desktop);
            }

            // Both heights come from the same screen bounds, so this ratio is 1 and the DPI branch
            // decides: 144 dpi gives 144 / 96 = 1.5, and 96 dpi gives 1. A zero height gives NaN,
            // which also fails the test below.
            var screenScalingFactor = (float)physicalScreenHeight / (float)logicalScreenHeight;

            var dpiScalePercent = dpiScale / 96f;
            if (screenScalingFactor > 1.0) return screenScalingFactor; // prefer the screen scaling factor if available
            return dpiScalePercent;
        }

        /// <summary>
        /// Aligns the provided value to the display scaling factor to account for UHD screens.
        /// </summary>
        public static int AlignToDisplayScalingFactor(double value)
        {
            // The product is floored: 100 at a factor of 1.5 gives 150, and 10 at 1.25 gives 12.
            return (int) Math.Floor(value*DisplayScalingFactor());
        }

        public static IEnumerable<T> GetEnumValues<T>()
        {
            // Because the base type is checked, any non-enum T, nullable enums included, throws
            // before Enum.GetValues runs.
            if(typeof(T).BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        public static string GetLocalizedString(string stringToLocalize)
        {
            if (String.IsNullOrEmpty(stringToLocalize))
                return "";
            // The first lookup fills the cache, so later calls return that text even if the UI
            // culture changes.
            if (!_localizedStrings.ContainsKey(stringToLocalize))
            {
                var _str = Strings.ResourceManager.GetString(stringToLocalize);
                _localizedStrings.Add(stringToLocalize, _str);
            }

            return (_localizedStrings[stringToLocalize]);
        }

        public static string GetLocalizedString(string stringToLocalize, string defaultString)
        {
            var localizedStr = GetLocalizedString(stringToLocalize);
            // A missing or empty resource yields the caller's default.
            if (!String.IsNullOrEmpty(localizedStr))
                return localizedStr;
            return defaultString;
        }

        /// <summary>
        /// Non-enum values and enum members without a DisplayAttribute fall back to ToString. Any
        /// exception, such as a null argument failing at ToString, gives an empty string.
        /// </summary>
        public static string GetDisplayAttribute<T>(T arg)
        {
            try
            {
                var result = arg.ToString();
                var type = arg.GetType();
                if (type.IsEnum)
                {
                    // A value matching no single named member, such as a flag combination, gives
                    // an empty array and keeps the ToString text.
                    var memInfo = type.GetMember(arg.ToString());

                    if (memInfo.Length > 0)
                    {
                        var attStr = memInfo[0].GetCustomAttributes(typeof (System.ComponentModel.DataAnnotations.DisplayAttribute), false);

                        if (attStr.Length > 0)
                            result = ((System.ComponentModel.DataAnnotations.DisplayAttribute) attStr[0]).GetName();
                    }
                }
                return result;
            }
            catch
            {
                return String.Empty;
            }
        }

	    public static void CreateAnnotation(object axisXvalue, string annotationText, int annotationNr, XRChart xrChart)
        {
            const int CONNECTORLENGTH = 100;
            const int CONNECTORINCREMENT = 20;

            // The chart's diagram must be an XYDiagram. The annotation is named from its number
            // and anchored at the given X value and at Y value 0.
            var annotation = ((XYDiagram)xrChart.Diagram).DefaultPane.Annotations.AddTextAnnotation("Annotation_" + annotationNr.ToString(), annotationText);
            ((annotation.AnchorPoint as PaneAnchorPoint).AxisXCoordinate).AxisValue = axisXvalue;
            ((annotation.AnchorPoint as PaneAnchorPoint).AxisYCoordinate).AxisValue = 0;
            annotation.Padding.All = 0;
            annotation.ConnectorStyle = AnnotationConnectorStyle.Line;
            var rlPos = annotation.ShapePosition as RelativePosition;
            // Connectors shorten by 20 for each number so labels stagger: 1 gets 100, 2 gets 80,
            // down to 20 for 5, and 6 wraps back to 100.
            var connLen = CONNECTORLENGTH;
            for (var k = 1; k < annotationNr; k++)
            {
                connLen -= CONNECTORINCREMENT;
                if (connLen <= 0)
                    connLen = CONNECTORLENGTH;
            }
            rlPos.ConnectorLength = connLen;
            rlPos.Angle = 90;                                                       // Angle of line
            annotation.RuntimeMoving = true;
            annotation.RuntimeResizing = true;
            annotation.RuntimeRotation = true;
            annotation.LabelMode = true;
        }

        public static string MakeValidFileName(string name)
        {
            // Invalid characters are escaped so they can sit inside a regex character class.
            var invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // The first alternative turns trailing dots, plus any invalid characters just before
            // them, into one underscore. The second turns each run of invalid characters into one.
            // For example a/b.. becomes a_b_.
            var invalidReStr = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidChars);
            return Regex.Replace(name, invalidReStr, "_");
        }

        public static string GetValidFileName(string filename)
        {
            var currFilename = filename;
            var index = 1;
            // The index always goes on the original name: r.pdf leads to r(1).pdf, then r(2).pdf,
            // until a path is free.
            while (File.Exists(currFilename))
            {
                currFilename = IndexedFileName(filename, index, "({0})");
                index++;
            }

            return currFilename;
        }

        public static string GetValidDirectoryName(string dirname)
        {
            var currDirname = dirname;
            var index = 1;
            while (Directory.Exists(currDirname))
            {
                currDirname = IndexedFileName(dirname, index, "({0})");
                index++;
            }

            return currDirname;
        }

        public static string IndexedFileName(string filename, int index, string indexFormat = null)
        {
            // The index goes between name and extension: C:\out\r.pdf with 2 and ({0}) gives
            // C:\out\r(2).pdf. A bare file name has an empty directory part, which Path.Combine
            // drops.
            var currPath = Path.GetDirectoryName(filename);
            var currFileName = Path.GetFileNameWithoutExtension(filename);
            var currExtension = Path.GetExtension(filename);
            var currSeparator = (string.IsNullOrEmpty(indexFormat) ? index.ToString() : string.Format(indexFormat, index));

            return Path.Combine(currPath, currFileName + currSeparator + currExtension);
        }

        public static string GetTempFolder(string innerFolderName)
        {
            var guid = Guid.NewGuid();
            var asmName = Assembly.GetExecutingAssembly().GetName().Name;
            // The path is the temp folder, then the executing assembly's name, then the inner
            // folder, then a new GUID. Each call gets its own folder under a shared parent.
            var tmpFolderName = Path.Combine(Path.Combine(Path.Combine(Path.GetTempPath(), asmName), innerFolderName), guid.ToString());
            Directory.CreateDirectory(tmpFolderName);

            return tmpFolderName;
        }

        public static void DeleteTempFolder(string tmpFolder, string innerFolderName)
        {
            // Removes the GUID folder, then removes the shared inner folder only when nothing else
            // is left in it. innerFolderName must match the one given to GetTempFolder.
            foreach (var f in Directory.GetFiles(tmpFolder))
            {
                File.Delete(f);
            }
            if (Directory.Exists(tmpFolder))
                Directory.Delete(tmpFolder, true);

            var asmName = Assembly.GetExecutingAssembly().GetName().Name;
            tmpFolder = Path.Combine(Path.Combine(Path.GetTempPath(), asmName), innerFolderName);
            if (!Directory.EnumerateFileSystemEntries(tmpFolder).Any())
                Directory.Delete(tmpFolder, true);
        }

        public static bool GetExportOptions(
            int ReportsCount, 
            int docSectionCount, 
            ref ReportExportSource reportSource, 
            ref ReportXlsExportMode exportMode, 
            XlsExportOptionsBase xlsExportOptions)
        {
            bool result = false;

            // The dialog opens with the caller's current choices. On Cancel the method returns
            // false and leaves the ref values and options untouched.
            using (
                var message = new ExportToXlsOptionsDialog
                {
                    ExportingReportsCount = ReportsCount,
                    ActiveReportSectionsCount = docSectionCount,
                    ReportExportSource = reportSource,
                    ReportExportMode = exportMode,
                    TextExportMode = xlsExportOptions.TextExportMode,
                    ShowGridLines = xlsExportOptions.ShowGridLines
                })
            {
                if (message.ShowDialog() == DialogResult.OK)
                {
                    reportSource = message.ReportExportSource;
                    exportMode = message.ReportExportMode;
                    // Decided by exact type: an XlsxExportOptions instance gets the xlsx modes,
                    // and anything else is cast to XlsExportOptions.
                    var isXlsx = xlsExportOptions.GetType() == typeof(XlsxExportOptions);
                    
                    // Single-file export is the default; the DifferentFiles choice below switches
                    // it to SingleFilePageByPage.
                    if (isXlsx)
                    {
                        (xlsExportOptions as XlsxExportOptions).ExportMode = XlsxExportMode.SingleFile;
                    }
                    else
                    {
                        (xlsExportOptions as XlsExportOptions).ExportMode = XlsExportMode.SingleFile;
                    }

                    xlsExportOptions.TextExportMode = message.TextExportMode;
                    xlsExportOptions.ShowGridLines = message.ShowGridLines;
                    if (exportMode == ReportXlsExportMode.DifferentFiles)
                    {
                        if (isXlsx)
                            (xlsExportOptions as XlsxExportOptions).ExportMode = XlsxExportMode.SingleFilePageByPage;
                        else
                            (xlsExportOptions as XlsExportOptions).ExportMode = XlsExportMode.SingleFilePageByPage;
                    }

                    result = true;
                }
            }

            return result;
        }

        public static Color GetSecondColor(Color color)
        {
            // Each channel is scaled to 80 percent and rounded, and the result is opaque: (200,
            // 100, 51) gives (160, 80, 41).
            return Color.FromArgb(
                      int.Parse(Math.Round(color.R * 0.8).ToString()),
                      int.Parse(Math.Round(color.G * 0.8).ToString()),
                      int.Parse(Math.Round(color.B * 0.8).ToString()));
        }

        /// <summary>
        /// Handler for a chart's CustomDrawSeries event; the first point's colour is used for the
        /// whole series and its legend entry.
        /// </summary>
        public static void CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            if (e.Series.Points.Count <= 0)
                return;

            var color = e.Series.Points[0].Color;
            // When the first point's colour equals Color.FromArgb(0), the chart's own drawing is
            // kept.
            if (color == Color.FromArgb(0))
                return;

            var drawOptionsType = e.SeriesDrawOptions.GetType();
            // Only these three exact draw option types are recoloured. Bars get a right-to-left
            // gradient ending in the darker shade, lines set their marker fill's second colour,
            // and points colour both fill and marker border.
            if (drawOptionsType == typeof(BarDrawOptions))
            {
                var bdo = (BarDrawOptions)e.SeriesDrawOptions;
                bdo.Color = color;
                bdo.FillStyle.FillMode = FillMode.Gradient;
                var gFillOptions = (RectangleGradientFillOptions)bdo.FillStyle.Options;
                gFillOptions.GradientMode = RectangleGradientMode.RightToLeft;
                gFillOptions.Color2 = GetSecondColor(color);

                // The legend entry is set the same way so it matches the series.
                bdo = (BarDrawOptions)e.LegendDrawOptions;
                bdo.Color = color;
                bdo.FillStyle.FillMode = FillMode.Gradient;
                gFillOptions = (RectangleGradientFillOptions)bdo.FillStyle.Options;
                gFillOptions.GradientMode = RectangleGradientMode.RightToLeft;
                gFillOptions.Color2 = GetSecondColor(color);
            }
            else if (drawOptionsType == typeof(LineDrawOptions))
            {
                var ldo = (LineDrawOptions)e.SeriesDrawOptions;
                ldo.Color = color;
                ((FillOptionsColor2Base)ldo.Marker.FillStyle.Options).Color2 = GetSecondColor(color);

                ldo = (LineDrawOptions)e.LegendDrawOptions;
                ldo.Color = color;
                ((FillOptionsColor2Base)ldo.Marker.FillStyle.Options).Color2 = GetSecondColor(color);
            }
            else if (drawOptionsType == typeof(PointDrawOptions))
            {
                var pdo = (PointDrawOptions)e.SeriesDrawOptions;
                pdo.Color = color;
                pdo.Marker.BorderColor = color;

                pdo = (PointDrawOptions)e.LegendDrawOptions;
                pdo.Color = color;
                pdo.Marker.BorderColor = color;
            }
        }
    }
}

/*
 * Hosts a scrolling flow panel of ChartHolder controls and drives their data refresh. Subclass
 * constructors call BeginUpdate, then AddChartHolder for each chart, then EndUpdate; the
 * ChartHolders list is kept in the same order as the panel's children. LoadCharts stores the Id
 * and calls RefreshData. On a thread-pool task holding refreshSync, RefreshData first reconciles
 * dynamic holders (those with a ChartDataListFunc and a Guid Tag) against fresh list data, then
 * calls RefreshData on every holder. Panel changes from that task go through Invoke when
 * InvokeRequired is true. Holder size is a 500 by 400 base multiplied by a display scaling factor
 * read from GDI.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting;
using Sytebex.UI.Charts;
using Sytebex.UI.Charts.ConcreteCharts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Threading.Tasks;


namespace Sytebex.UI.ChartPages
{
    public class ChartPageBase : XtraUserControl
    {
        /// <summary>
        /// Holders in display order, kept in step with ChartLayoutPanel.Controls by AddChartHolder.
        /// The refresh task reads and changes this list while holding refreshSync.
        /// </summary>
        protected IList<ChartHolder> ChartHolders = new List<ChartHolder>();

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Docked, auto-scrolling flow panel that lays the holders out one after another and wraps
        /// them. It is created in InitializeComponent, so it exists before any subclass constructor
        /// calls AddChartHolder.
        /// </summary>
        private FlowLayoutPanel ChartLayoutPanel;

        public ChartPageBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter is protected so that only a subclass constructor sets the level. Chart
        /// request lambdas read Level, NormalizationMethod and Id each time they run.
        /// </summary>
        public Level Level { get; protected set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public long Id { get; set; }

        /// <summary>
        /// Sizes the holder, adds it to the panel, and records it in ChartHolders, either appended
        /// or inserted just after insertAfterIndex.
        /// </summary>
        public void AddChartHolder(ChartHolder control, int insertAfterIndex = -1)
        {
            // The size is set on the thread that owns the holder's handle. Both branches compute
            // the same size.
            if (control.InvokeRequired)
                Invoke(new MethodInvoker(() =>
                {
                    control.Width = (int)Math.Floor(500 * DisplayScalingFactor());
                    control.Height = (int)Math.Floor(400 * DisplayScalingFactor());
                }));
            else
            {
                // The result is floored, so a factor of 1.25 gives 625 by 500 and a factor of 1
                // gives 500 by 400.
                control.Width = (int)Math.Floor(500 * DisplayScalingFactor());
                control.Height = (int)Math.Floor(400 * DisplayScalingFactor());
            }
            // The holder is added at the end of the panel first; SetChildIndex below moves it when
            // an insert position applies.
            ChartLayoutPanel.Controls.Add(control);

            // Inserts only when the slot lies strictly inside the list. With 5 holders,
            // insertAfterIndex 2 places the holder at index 3 in both the list and the panel. A
            // value of -1, 4 (the last index) or anything larger appends instead, which gives the
            // same position as inserting after the last holder.
            if (insertAfterIndex >= 0 && insertAfterIndex < ChartHolders.Count - 1)
            {
                ChartHolders.Insert(insertAfterIndex + 1, control);
                ChartLayoutPanel.Controls.SetChildIndex(control, insertAfterIndex + 1);
            }
            else
                ChartHolders.Add(control);
        }

        /// <summary>
        /// Returns at once and does the work on a thread-pool task. The lock makes overlapping
        /// calls wait and run as whole passes one after another. The name is passed unchanged to
        /// every holder.
        /// </summary>
        public void RefreshData(string name)
        {
            Task.Factory.StartNew(() =>
            {
                lock (refreshSync)
                {
                    //Remove unnecessary dynamic chart holders and create new ones
                    HandleDynamicChartHolders();
                    //Refresh data for all chart holders
                    for (int i = 0; i < ChartHolders.Count; i++)
                        ChartHolders[i].RefreshData(name);
                }
            });
        }

        /// <summary>
        /// Skips a second pass while one is running. It is a plain flag; whole refresh passes are
        /// serialised by refreshSync in RefreshData.
        /// </summary>
        bool locked = false;

        private readonly object refreshSync = new object();

        /// <summary>
        /// For each template holder, fetches a fresh data list and matches it to the template's
        /// group. Existing members receive the items in order, extra items get new holders, and
        /// members beyond the list length are removed.
        /// </summary>
        private void HandleDynamicChartHolders()
        {
            if (locked)
                return;

            locked = true;

            try
            {
                //Chart holders removed because no data for chart exists.
                var removed = new List<ChartHolder>();
                // All chart holders containing dynamic charts
                for (int i = 0; i < ChartHolders.Count; i++)
                {
                    var chartHolder = ChartHolders[i];
                    // Only holders with both a list function and a Tag act as templates. Clones
                    // get the Tag but no ChartDataListFunc, so they count as group members but are
                    // never used as templates.
                    if (chartHolder.ChartDataListFunc != null && chartHolder.Tag != null)
                    {
                        // The Tag must be a Guid here; the unboxing cast throws for any other
                        // type.
                        var chartGuid = (Guid)chartHolder.Tag;
                        //All chart holders related to specified dynamic chart
                        var chartHolders = new List<int>();
                        // Collects the list indexes of every holder that shares the Guid, template
                        // included, in display order. The template comes first because clones are
                        // inserted after it.
                        for (int ii = 0; ii < ChartHolders.Count; ii++)
                        {
                            if (ChartHolders[ii].Tag != null && (Guid)ChartHolders[ii].Tag == chartGuid)
                                chartHolders.Add(ii);
                        }
                        //Get fresh chart data
                        var chartDatas = chartHolder.ChartDataListFunc();
                        //Mark all chart holders unnecessary for removing
                        for (int iii = chartDatas.Count; iii < chartHolders.Count; iii++)
                        {
                            // Group members past the data count are surplus. With 2 data items and
                            // 4 group members, positions 2 and 3 are marked; with an empty list,
                            // the template at position 0 is marked too. The Contains check keeps a
                            // holder from being listed twice.
                            if (!removed.Contains(ChartHolders[chartHolders[iii]]))
                                removed.Add(ChartHolders[chartHolders[iii]]);
                        }
                        // j walks through the group. Once j reaches the group size, each further
                        // data item gets a new holder.
                        var j = 0;
                        foreach (var chartData in chartDatas)
                        {
                            if (j < chartHolders.Count)
                            {
                                // Example: with 3 data items and a group of 1, item 0 replaces the
                                // template's data, and items 1 and 2 reach the else branch.
                                ChartHolders[chartHolders[j]].ChartData = chartData;
                                j++;
                            }
                            else
                            {
                                //Create new chart holder if no chart holders available
                                var newCH = new ChartHolder();
                                // Giving the clone the same Guid makes it part of the group, so
                                // the next pass reuses it instead of creating another.
                                newCH.Tag = chartGuid;
                                newCH.ChartName = chartHolder.ChartName;
                                newCH.ChartTitle = chartData.Title;
                                var type = chartHolder.Chart.GetType();
                                // Creates the same concrete chart type as the template using its
                                // parameterless constructor. The 'as' cast yields null if that
                                // type is not a UserControl.
                                newCH.Chart = Activator.CreateInstance(type) as UserControl;
                                // Only ColumnChart settings are carried over: both visibility
                                // flags come from the template, and the series template view gets
                                // gradient bar fill.
                                if (newCH.Chart is ColumnChart)
                                {
                                    var ch = newCH.Chart as ColumnChart;
                                    ch.ShortTitleCtrlVisible = (chartHolder.Chart as ColumnChart).ShortTitleCtrlVisible;
                                    ch.ChartKindButtonVisible = (chartHolder.Chart as ColumnChart).ChartKindButtonVisible;
                                    ((BarSeriesView)ch.Chart.SeriesTemplate.View).FillStyle.FillMode = FillMode.Gradient;
                                }
                                newCH.ChartData = chartData;
                                // Adding touches the panel, so it runs on the UI thread. Each new
                                // holder is inserted after index i, directly after the template,
                                // and later holders shift down by one.
                                if (ChartLayoutPanel.InvokeRequired)
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        AddChartHolder(newCH, i);
                                    }));
                                else
                                    AddChartHolder(newCH, i);
                            }
                        }
                    }
                }
                //Remove chart holders that unnecessary
                foreach (var chartholder in removed)
                {
                    // The list removal runs through Invoke when the panel needs the UI thread.
                    // Disposing a control also detaches it from its parent panel.
                    if (ChartLayoutPanel.InvokeRequired)
                        Invoke(new MethodInvoker(() =>
                        {
                            ChartHolders.Remove(chartholder);
                            chartholder.Dispose();
                        }));
                    else
                        ChartHolders.Remove(chartholder);
                    chartholder.Dispose();
                }
            }
            finally
            {
                // Reset in finally so that an exception from a data function does not leave every
                // later pass skipped.
                locked = false;
            }
        }

        /// <summary>
        /// Id is stored first because the request lambdas read Id when the refresh calls them. The
        /// refresh name is the id in invariant-culture form, so 42 becomes "42".
        /// </summary>
        public void LoadCharts(long id)
        {
            Id = id;
            RefreshData(Id.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Call before a batch of AddChartHolder calls and pair with EndUpdate, so the panel lays
        /// out once instead of after each holder.
        /// </summary>
        protected void BeginUpdate()
        {
            ChartLayoutPanel.SuspendLayout();
        }

        protected void EndUpdate()
        {
            ChartLayoutPanel.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ChartLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // ChartLayoutPanel
            // 
            this.ChartLayoutPanel.AutoScroll = true;
            this.ChartLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ChartLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.ChartLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ChartLayoutPanel.Name = "ChartLayoutPanel";
            this.ChartLayoutPanel.Size = new System.Drawing.Size(838, 460);
            this.ChartLayoutPanel.TabIndex = 7;
            // 
            // ChartPageBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ChartLayoutPanel);
            this.Name = "ChartPageBase";
            this.Size = new System.Drawing.Size(838, 460);
            this.ResumeLayout(false);
        }

        #region DisplayScalingFactor

        /// <summary>
        /// GDI device-capability query, used only by DisplayScalingFactor when not running on Mono.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        /// <summary>
        /// GetDeviceCaps indexes: VERTRES is the logical screen height in pixels, DESKTOPVERTRES
        /// the physical height, and LOGPIXELSY the logical pixels per inch vertically.
        /// </summary>
        enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,
            LOGPIXELSY = 90
        }

        /// <summary>
        /// Returns the factor applied to the 500 by 400 holder size. It uses the ratio of physical
        /// to logical height when that ratio is above 1, and otherwise LOGPIXELSY divided by 96.
        /// For example, 2160 over 1440 gives 1.5; with equal heights and 120 DPI it gives 1.25; at
        /// 96 DPI it gives 1.
        /// </summary>
        double DisplayScalingFactor()
        {
            // Mono's gdi32 (libgdiplus) has no GetDeviceCaps; there the screen's DPI alone gives
            // the scale.
            if (Type.GetType("Mono.Runtime") != null)
                return Sytebex.UI.Infrastructure.Utils.UI_Utils.DisplayScalingFactor();
            // A zero window handle gives a Graphics for the desktop. The HDC is released before
            // the Graphics is disposed.
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                var desktop = graphics.GetHdc();
                // Determine the resolution of the physical screen.
                int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
                int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
                int VerticalScalingFactorPercent = GetDeviceCaps(desktop, (int)DeviceCap.LOGPIXELSY);
                graphics.ReleaseHdc(desktop);

                // The float casts keep the fraction; integer division would turn 2160/1440 into 1.
                var PercentScale = (float)PhysicalScreenHeight / (float)LogicalScreenHeight;
                var DPI = VerticalScalingFactorPercent / 96f;
                return PercentScale > 1f ? PercentScale : DPI;
            }
        }
        #endregion
    }
}

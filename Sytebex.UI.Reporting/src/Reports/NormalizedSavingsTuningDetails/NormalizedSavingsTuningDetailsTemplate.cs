/*
 * Lays out the normalized savings tuning details report: InitializeComponent binds the report to
 * the Parent rows of a new NormalizedSavingsTuningDetailsDataSet. After each meter's labels it
 * nests five detail reports over the Parent relations, one each for pre-retrofit tunings,
 * pre-retrofit bills, post-retrofit tunings, post-retrofit bills and typical-year bills, and each
 * has its own caption header.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.NormalizedSavingsTuningDetails;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.NormalizedSavingsTuningDetails
{
    /// <summary>
    /// Normalized savings tuning details: the project and headers, then for each meter its names,
    /// its pre- and post-retrofit tunings and bills, and its typical-year bills with the normalized
    /// savings.
    /// </summary>
    public class NormalizedSavingsTuningDetailsTemplate : ReportTemplate
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader1;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private ReportHeaderBand ReportHeader2;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private ReportHeaderBand ReportHeader3;
        private DetailBand Detail3;
        private DetailReportBand DetailReport3;
        private ReportHeaderBand ReportHeader4;
        private DetailBand Detail4;
        private DetailReportBand DetailReport4;
        private ReportHeaderBand ReportHeader5;
        private DetailBand Detail5;
        private DetailReportBand DetailReport5;
        private NormalizedSavingsTuningDetailsDataSet normalizedSavingsTuningDetailsDataSet1;

        public NormalizedSavingsTuningDetailsTemplate()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The pre- and post-retrofit bands share their captions and fields, so a column change
        /// belongs in both pairs. Format n2 prints the fit statistics with two decimals, so an R2
        /// of 0.8765 shows as 0.88, while n0 rounds readings and degree days to whole numbers.
        /// </summary>
        private void InitializeComponent()
        {
            normalizedSavingsTuningDetailsDataSet1 = new NormalizedSavingsTuningDetailsDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(
                TemplateParts.Label("Properties.ProjectName", 0F),
                TemplateParts.Label("Properties.Header", 23F),
                TemplateParts.Label("Properties.SubHeader", 46F),
                TemplateParts.Label("Properties.Title", 69F),
                TemplateParts.Label("Properties.SubTitle", 92F));
            Detail = TemplateParts.Band<DetailBand>(
                TemplateParts.Label("Parent.MeterName", 0F),
                TemplateParts.Label("Parent.UtilityName", 23F),
                TemplateParts.Label("Parent.SiteName", 46F),
                TemplateParts.Label("Parent.AreaName", 69F),
                TemplateParts.Label("Parent.AccountNumber", 92F),
                TemplateParts.Label("Parent.WeatherLocation", 115F),
                TemplateParts.Label("Parent.Unit", 138F));
            ReportHeader1 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Type", "From Date", "To Date", "Number Of Bills", "Formula", "R2", "Cvrmse", "Bias"));
            Detail1 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_PreRetrofitTuning", null, 0F, "Type", "FromDate|{0:d}", "ToDate|{0:d}", "NumberOfBills", "Formula", "R2|{0:n2}", "Cvrmse|{0:n2}", "Bias|{0:n2}"));
            DetailReport1 = TemplateParts.DetailReport("Parent.Parent_PreRetrofitTuning", 0, ReportHeader1, Detail1);
            ReportHeader2 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Start Date", "End Date", "Number Of Days", "Reading", "HDD", "CDD", "Baseline", "Fitline", "Deviation"));
            Detail2 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_PreRetrofitBill", null, 0F, "StartDate|{0:d}", "EndDate|{0:d}", "NumberOfDays", "Reading|{0:n0}", "HDD|{0:n0}", "CDD|{0:n0}", "Baseline|{0:n0}", "Fitline|{0:n0}", "Deviation|{0:n0}"));
            DetailReport2 = TemplateParts.DetailReport("Parent.Parent_PreRetrofitBill", 1, ReportHeader2, Detail2);
            ReportHeader3 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Type", "From Date", "To Date", "Number Of Bills", "Formula", "R2", "Cvrmse", "Bias"));
            Detail3 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_PostRetrofitTuning", null, 0F, "Type", "FromDate|{0:d}", "ToDate|{0:d}", "NumberOfBills", "Formula", "R2|{0:n2}", "Cvrmse|{0:n2}", "Bias|{0:n2}"));
            DetailReport3 = TemplateParts.DetailReport("Parent.Parent_PostRetrofitTuning", 2, ReportHeader3, Detail3);
            ReportHeader4 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Start Date", "End Date", "Number Of Days", "Reading", "HDD", "CDD", "Baseline", "Fitline", "Deviation"));
            Detail4 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_PostRetrofitBill", null, 0F, "StartDate|{0:d}", "EndDate|{0:d}", "NumberOfDays", "Reading|{0:n0}", "HDD|{0:n0}", "CDD|{0:n0}", "Baseline|{0:n0}", "Fitline|{0:n0}", "Deviation|{0:n0}"));
            DetailReport4 = TemplateParts.DetailReport("Parent.Parent_PostRetrofitBill", 3, ReportHeader4, Detail4);
            ReportHeader5 = TemplateParts.Band<ReportHeaderBand>(TemplateParts.Captions(0F, "Month", "Number Of Days", "Pre Retrofit Baseline", "Post Retrofit Baseline", "Normalized Savings", "Normalized Savings Percent"));
            Detail5 = TemplateParts.Band<DetailBand>(TemplateParts.Cells("Parent.Parent_TMYBill", null, 0F, "Month", "NumberOfDays", "PreRetrofitBaseline|{0:n0}", "PostRetrofitBaseline|{0:n0}", "NormalizedSavings|{0:n0}", "NormalizedSavingsPercent|{0:n2}"));
            DetailReport5 = TemplateParts.DetailReport("Parent.Parent_TMYBill", 4, ReportHeader5, Detail5);
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, DetailReport1, DetailReport2, DetailReport3, DetailReport4, DetailReport5, BottomMargin });
            DataMember = "Parent";
            DataSource = normalizedSavingsTuningDetailsDataSet1;
        }
    }
}

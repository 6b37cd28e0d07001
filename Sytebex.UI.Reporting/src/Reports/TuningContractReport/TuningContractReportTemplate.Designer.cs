using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using Sytebex.Data.Reporting.Reports.TuningContractReport;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Reports.TuningContractReport
{
    /// <summary>
    /// Tuning contract report: the project and parameters, then for each meter (one section each)
    /// its names, the two tuning charts, the tuning period and baseline equation with their
    /// explanations, the column headers, a row for each bill of the tuning, the sums, the
    /// explanations and assumptions and the signatures.
    /// </summary>
    public partial class TuningContractReportTemplate
    {
        private XRLabel NewLabel(float left, float top, float width)
        {
            return new XRLabel { LocationFloat = new PointFloat(left, top), SizeF = new SizeF(width, TemplateParts.LineHeight) };
        }

        private XRLabel NewLabel(float left, float top, float width, string dataMember, string format = "")
        {
            var label = NewLabel(left, top, width);
            label.DataBindings.Add(new XRBinding("Text", null, dataMember, format));
            return label;
        }

        private static XRChart NewChart(float left, float top, params string[] seriesNames)
        {
            var chart = new XRChart { LocationFloat = new PointFloat(left, top), SizeF = new SizeF(380F, 250F), Diagram = new XYDiagram() };
            foreach (var name in seriesNames)
            {
                chart.Series.Add(new Series(name, ViewType.Point));
            }
            return chart;
        }

        private void InitializeComponent()
        {
            TuningContractReportDataSet1 = new TuningContractReportDataSet();
            TopMargin = new TopMarginBand { HeightF = 23F };
            BottomMargin = new BottomMarginBand { HeightF = 35F };
            xrControlStyle1 = new XRControlStyle { Name = "xrControlStyle1" };

            // ReportHeader
            xrLabelReportTitle = NewLabel(0F, 0F, 760F, "Properties.ProjectName");
            xrLabelReportDateRange = NewLabel(0F, 23F, 760F, "Properties.Parameters");
            ReportHeader = TemplateParts.Band<ReportHeaderBand>(xrLabelReportTitle, xrLabelReportDateRange);

            // GroupHeader1: one meter
            reportSectionMarker1 = new ReportSectionMarker { LocationFloat = new PointFloat(0F, 0F), SizeF = new SizeF(0.1F, 0.1F) };
            reportSectionMarker1.DataBindings.Add(new XRBinding("Text", null, "Meter.Name"));
            xrl_MeterNameAccount = NewLabel(0F, 1F, 760F);
            xrl_MeterNameAccount.BeforePrint += new PrintEventHandler(xrl_MeterNameAccount_BeforePrint);
            xrLabelProject = NewLabel(0F, 24F, 760F, "Properties.ProjectName");
            xrLabelProject.Tag = "Project";
            xrLabelProject.EvaluateBinding += new BindingEventHandler(xrLabelProject_EvaluateBinding);
            xrLabelSiteName = NewLabel(0F, 47F, 760F, "Meter.SiteName");
            xrLabelSiteName.Tag = "Site";
            xrLabelSiteName.EvaluateBinding += new BindingEventHandler(xrLabelProject_EvaluateBinding);
            xrLabelAreaName = NewLabel(0F, 70F, 760F, "Meter.AreaName");
            xrLabelAreaName.Tag = "Area";
            xrLabelAreaName.EvaluateBinding += new BindingEventHandler(xrLabelProject_EvaluateBinding);
            xrLabelMeterName = NewLabel(0F, 93F, 760F, "Meter.Name");
            xrLabelMeterName.Tag = "Meter";
            xrLabelMeterName.EvaluateBinding += new BindingEventHandler(xrLabelProject_EvaluateBinding);
            xrLabelAccount = NewLabel(0F, 116F, 760F, "Meter.Account");
            xrLabelAccount.Tag = "Account";
            xrLabelAccount.EvaluateBinding += new BindingEventHandler(xrLabelProject_EvaluateBinding);
            xrLabelUtility = NewLabel(0F, 139F, 760F, "Meter.UtilityName");
            xrLabelUtility.BeforePrint += new PrintEventHandler(xrLabelUtility_BeforePrint);
            xrChart1 = NewChart(0F, 162F, "Actual", "Fit");
            xrChart1.CustomDrawSeriesPoint += new CustomDrawSeriesPointEventHandler(xrChart_CustomDrawSeriesPoint);
            xrChart2 = NewChart(380F, 162F, "Actual", "Fit", "Baseline");
            xrChart2.CustomDrawSeriesPoint += new CustomDrawSeriesPointEventHandler(xrChart_CustomDrawSeriesPoint);
            xrl_TuningPeriod = NewLabel(0F, 415F, 760F);
            xrl_TuningPeriod.BeforePrint += new PrintEventHandler(xrl_TuningPeriod_BeforePrint);
            xrl_EquationCalculateBaseline = NewLabel(0F, 438F, 760F);
            xrl_BaselineEquation = NewLabel(0F, 461F, 760F);
            xrl_BaselineEquation.BeforePrint += new PrintEventHandler(xrl_BaselineEquation_BeforePrint);
            xrl_MultiplierIsDerived = NewLabel(0F, 484F, 760F);
            xrl_Expl_CDD_CDT = NewLabel(0F, 507F, 760F);
            xrl_Expl_CDD_CDT.BeforePrint += new PrintEventHandler(xrl_Expl_CDD_CDT_BeforePrint);
            xrl_RiBias = NewLabel(0F, 530F, 760F);
            xrl_RiBias.BeforePrint += new PrintEventHandler(xrl_RiBias_BeforePrint);
            // The column headers, all on one line; DestributeTableCells lays them out again for
            // each meter.
            xrLabelHeaderFrom = NewLabel(0F, 553F, 64F);
            xrLabelHeaderTo = NewLabel(64F, 553F, 64F);
            xrLabelHeaderNumDays = NewLabel(128F, 553F, 40F);
            xrLabelHeaderReadings = NewLabel(168F, 553F, 64F);
            xrLabelHeaderIncl = NewLabel(232F, 553F, 32F);
            xrLabelHeaderHDD = NewLabel(264F, 553F, 48F);
            xrLabelHeaderHDD.BeforePrint += new PrintEventHandler(xrLabelHeaderHDD_BeforePrint);
            xrLabelHeaderCDD = NewLabel(312F, 553F, 48F);
            xrLabelHeaderCDD.BeforePrint += new PrintEventHandler(xrLabelHeaderCDD_BeforePrint);
            xrLabelHeaderVar1 = NewLabel(360F, 553F, 48F, "Meter.Var1Name");
            xrLabelHeaderVar2 = NewLabel(408F, 553F, 48F, "Meter.Var2Name");
            xrLabelHeaderVar3 = NewLabel(456F, 553F, 48F, "Meter.Var3Name");
            xrLabelHeaderOffsetQty = NewLabel(504F, 553F, 56F);
            xrLabelHeaderOffsetType = NewLabel(560F, 553F, 56F);
            xrLabelHeaderBaseline = NewLabel(616F, 553F, 72F);
            xrLabelHeaderDeviation = NewLabel(688F, 553F, 72F);
            GroupHeader1 = TemplateParts.GroupHeader(new[] { "Id" },
                reportSectionMarker1, xrl_MeterNameAccount, xrLabelProject, xrLabelSiteName, xrLabelAreaName, xrLabelMeterName, xrLabelAccount, xrLabelUtility,
                xrChart1, xrChart2, xrl_TuningPeriod, xrl_EquationCalculateBaseline, xrl_BaselineEquation, xrl_MultiplierIsDerived, xrl_Expl_CDD_CDT, xrl_RiBias,
                xrLabelHeaderFrom, xrLabelHeaderTo, xrLabelHeaderNumDays, xrLabelHeaderReadings, xrLabelHeaderIncl, xrLabelHeaderHDD, xrLabelHeaderCDD,
                xrLabelHeaderVar1, xrLabelHeaderVar2, xrLabelHeaderVar3, xrLabelHeaderOffsetQty, xrLabelHeaderOffsetType, xrLabelHeaderBaseline, xrLabelHeaderDeviation);
            GroupHeader1.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            GroupHeader1.BeforePrint += new PrintEventHandler(GroupHeader1_BeforePrint);

            // DetailReport: the bills of the meter, one row each
            xrLabelStartDate = NewLabel(0F, 0F, 64F, "Meter.Meter_Bill.StartDate", "{0:d}");
            xrLabelEndDate = NewLabel(64F, 0F, 64F, "Meter.Meter_Bill.EndDate", "{0:d}");
            xrLabelNumDays = NewLabel(128F, 0F, 40F, "Meter.Meter_Bill.NumberOfDays");
            xrLabelReadings = NewLabel(168F, 0F, 64F, "Meter.Meter_Bill.Reading", "{0:n0}");
            xrCheckBoxIncl = new XRCheckBox { LocationFloat = new PointFloat(232F, 0F), SizeF = new SizeF(32F, TemplateParts.LineHeight) };
            xrCheckBoxIncl.DataBindings.Add(new XRBinding("Checked", null, "Meter.Meter_Bill.Incl"));
            xrLabelHDD = NewLabel(264F, 0F, 48F, "Meter.Meter_Bill.HDD", "{0:n0}");
            xrLabelHDD.EvaluateBinding += new BindingEventHandler(xrLabelHDD_EvaluateBinding);
            xrLabelHDD.BeforePrint += new PrintEventHandler(xrLabelDD_BeforePrint);
            xrLabelCDD = NewLabel(312F, 0F, 48F, "Meter.Meter_Bill.CDD", "{0:n0}");
            xrLabelCDD.EvaluateBinding += new BindingEventHandler(xrLabelCDD_EvaluateBinding);
            xrLabelVar1 = NewLabel(360F, 0F, 48F);
            xrLabelVar1.BeforePrint += new PrintEventHandler(xrLabelVariables_BeforePrint);
            xrLabelVar2 = NewLabel(408F, 0F, 48F);
            xrLabelVar3 = NewLabel(456F, 0F, 48F);
            xrLabelOffsetQty = NewLabel(504F, 0F, 56F);
            xrLabelOffsetType = NewLabel(560F, 0F, 56F);
            xrLabelBaseline = NewLabel(616F, 0F, 72F, "Meter.Meter_Bill.Baseline", "{0:n0}");
            xrLabelDeviation = NewLabel(688F, 0F, 72F, "Meter.Meter_Bill.Deviation", "{0:0.#%}");
            Detail1 = TemplateParts.Band<DetailBand>(xrLabelStartDate, xrLabelEndDate, xrLabelNumDays, xrLabelReadings, xrCheckBoxIncl, xrLabelHDD, xrLabelCDD,
                xrLabelVar1, xrLabelVar2, xrLabelVar3, xrLabelOffsetQty, xrLabelOffsetType, xrLabelBaseline, xrLabelDeviation);
            DetailReport = TemplateParts.DetailReport("Meter.Meter_Bill", 0, Detail1);

            // GroupFooter1: the sums of the bills, the explanations and assumptions, and the
            // signatures when the properties ask for them
            xrLabelSUMAvgMax = NewLabel(0F, 0F, 128F);
            xrLabelSumDays = NewLabel(128F, 0F, 40F);
            xrLabelSumReadings = NewLabel(168F, 0F, 64F);
            xrLabelSumHDD = NewLabel(264F, 0F, 48F);
            xrLabelSumCDD = NewLabel(312F, 0F, 48F);
            xrLabelSumVar1 = NewLabel(360F, 0F, 48F);
            xrLabelSumVar2 = NewLabel(408F, 0F, 48F);
            xrLabelSumVar3 = NewLabel(456F, 0F, 48F);
            xrLabelSumOffsetQty = NewLabel(504F, 0F, 56F);
            xrLabelSumOffsetType = NewLabel(560F, 0F, 56F);
            xrLabelSUMBaseline = NewLabel(616F, 0F, 72F);
            xrLabelSumDeviation = NewLabel(688F, 0F, 72F);
            xrLabelSumDeviation.BeforePrint += new PrintEventHandler(xrLabelSumDeviation_BeforePrint);
            xrl_ExplanationsAssumptions = NewLabel(0F, 33F, 760F);
            xrl_ExplanationsAssumptionsText1 = NewLabel(0F, 56F, 760F);
            xrl_ExplanationsAssumptionsText2 = NewLabel(0F, 79F, 760F);
            xrrt_PleaseSign = new XRRichText { LocationFloat = new PointFloat(0F, 112F), SizeF = new SizeF(760F, TemplateParts.LineHeight) };
            xrrt_PleaseSign.BeforePrint += new PrintEventHandler(xrrt_PleaseSign_BeforePrint);
            tblCellContractorName = new XRTableCell();
            tblCellContractorName.DataBindings.Add(new XRBinding("Text", null, "Properties.ContractorName"));
            xrTableCell2 = new XRTableCell();
            tblCellCustomerName = new XRTableCell();
            tblCellCustomerName.DataBindings.Add(new XRBinding("Text", null, "Properties.CustomerName"));
            xrTableCell7 = new XRTableCell();
            xrTableRow1 = new XRTableRow();
            xrTableRow1.Cells.AddRange(new[] { tblCellContractorName, xrTableCell2, tblCellCustomerName, xrTableCell7 });
            tblCellContractorCompany = new XRTableCell();
            tblCellContractorCompany.DataBindings.Add(new XRBinding("Text", null, "Properties.ContractorCompany"));
            xrTableCell5 = new XRTableCell();
            tblCellCustomerCompany = new XRTableCell();
            tblCellCustomerCompany.DataBindings.Add(new XRBinding("Text", null, "Properties.CustomerCompany"));
            xrTableCell8 = new XRTableCell();
            xrTableRow2 = new XRTableRow();
            xrTableRow2.Cells.AddRange(new[] { tblCellContractorCompany, xrTableCell5, tblCellCustomerCompany, xrTableCell8 });
            SignaturesTable = new XRTable { LocationFloat = new PointFloat(0F, 135F), SizeF = new SizeF(760F, 46F) };
            SignaturesTable.Rows.AddRange(new[] { xrTableRow1, xrTableRow2 });
            SignaturesTable.BeforePrint += new PrintEventHandler(SignaturesTable_BeforePrint);
            GroupFooter1 = TemplateParts.Band<GroupFooterBand>(xrLabelSUMAvgMax, xrLabelSumDays, xrLabelSumReadings, xrLabelSumHDD, xrLabelSumCDD,
                xrLabelSumVar1, xrLabelSumVar2, xrLabelSumVar3, xrLabelSumOffsetQty, xrLabelSumOffsetType, xrLabelSUMBaseline, xrLabelSumDeviation,
                xrl_ExplanationsAssumptions, xrl_ExplanationsAssumptionsText1, xrl_ExplanationsAssumptionsText2, xrrt_PleaseSign, SignaturesTable);
            // The further footers of the layout hold nothing here.
            GroupFooter2 = new GroupFooterBand { Level = 1 };
            GroupFooter3 = new GroupFooterBand { Level = 2 };
            GroupFooter4 = new GroupFooterBand { Level = 3 };

            // Controls of the layout that print nothing of their own.
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel7 = new XRLabel();
            xrLabel8 = new XRLabel();
            xrLabel9 = new XRLabel();
            xrLabel10 = new XRLabel();
            xrLabel11 = new XRLabel();
            xrLabel13 = new XRLabel();
            xrLabel15 = new XRLabel();
            xrLabel16 = new XRLabel();
            xrLabel17 = new XRLabel();
            xrLabel18 = new XRLabel();
            xrLabel19 = new XRLabel();
            xrCheckBox1 = new XRCheckBox();

            Detail = new DetailBand { HeightF = 0F };
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, GroupHeader1, Detail, DetailReport, GroupFooter1, GroupFooter2, GroupFooter3, GroupFooter4, BottomMargin });
            StyleSheet.Add(xrControlStyle1);
            BeforePrint += new PrintEventHandler(TuningContractReportTemplate_BeforePrint);
            DataMember = "Meter";
            DataSource = TuningContractReportDataSet1;
        }
    }
}

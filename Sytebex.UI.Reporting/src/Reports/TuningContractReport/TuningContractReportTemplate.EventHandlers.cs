/*
 * Localizes the captions of a per-meter tuning-contract report and adjusts its labels as each
 * meter record prints. Most handlers read the current MeterRow through GetCurrentRow.
 * EvaluateBinding handlers replace a bound value with "-" when the meter has no matching data.
 * BeforePrint handlers format composite text or change padding so that dashes and numbers line up.
 * xrLabelDD_BeforePrint reads the text of xrLabelHDD, so its result depends on whether the HDD
 * label already shows "-".
 */
using System;
using System.Data;
using System.Drawing.Printing;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.Data.Reporting.Reports.TuningContractReport;
using Sytebex.Data.Reporting;
using System.Windows.Forms;

namespace Sytebex.UI.Reporting.Reports.TuningContractReport {
    public partial class TuningContractReportTemplate : ReportTemplate {
        /// <summary>
        /// Chart series are addressed by index, so xrChart1 needs at least two series and xrChart2
        /// at least three, or the assignment throws.
        /// </summary>
        private void StringLocalization() {
            xrl_EquationCalculateBaseline.Text = Strings.xrl_EquationCalculateBaseline;
            xrl_MultiplierIsDerived.Text = Strings.xrl_MultiplierIsDerived;
            xrl_ExplanationsAssumptions.Text = Strings.xrl_ExplanationsAssumptions;
            xrl_ExplanationsAssumptionsText1.Text = Strings.xrl_ExplanationsAssumptionsText1;
            xrl_ExplanationsAssumptionsText2.Text = Strings.xrl_ExplanationsAssumptionsText2;

            xrLabelHeaderFrom.Text = Strings.From;
            xrLabelHeaderTo.Text = Strings.To;
            xrLabelHeaderNumDays.Text = Strings.NumberOfDaysAbbr;
            xrLabelHeaderReadings.Text = Strings.xrl_Reading;
            xrLabelHeaderIncl.Text = Strings.xrl_Incl;
            xrLabelHeaderOffsetType.Text = Strings.xrl_OffsetType;
            xrLabelHeaderOffsetQty.Text = Strings.xrl_OffsetQty;
            xrLabelHeaderBaseline.Text = Strings.xrl_Baseline;
            xrLabelHeaderDeviation.Text = Strings.xrl_Deviation;

            xrChart1.Series[0].LegendText = Strings.Actual;
            xrChart1.Series[1].LegendText = Strings.Fit;

            xrChart2.Series[0].LegendText = Strings.Actual;
            xrChart2.Series[1].LegendText = Strings.Fit;
            xrChart2.Series[2].LegendText = Strings.Baseline;
        }

        private void xrl_MeterNameAccount_BeforePrint(object sender, PrintEventArgs e) {
            // Both casts use "as", so a current row that is not a DataRowView over a MeterRow ends
            // in a NullReferenceException on the next access, not an InvalidCastException.
            var c = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            xrl_MeterNameAccount.Text = $"{c.Name} {Strings.TuningContract_AccountNumber} {c.Account}):";
        }

        private void xrLabelUtility_BeforePrint(object sender, PrintEventArgs e) {
            // The unit is appended only when the Unit column holds a non-empty string and the
            // label already has text. For example, "Electricity" with unit "kWh" becomes
            // "Electricity (kWh)".
            if (((GetCurrentColumnValue("Unit")) is string unit) && !string.IsNullOrEmpty(unit) && (!string.IsNullOrEmpty(xrLabelUtility.Text))) {
                xrLabelUtility.Text = $"{xrLabelUtility.Text} ({unit})";
            }
        }

        private void xrLabelOffsetQty_EvaluateBinding(object sender, BindingEventArgs e) {
            // The value is unboxed directly, so it must be a boxed double or the cast throws; a
            // NaN offset quantity prints as "-".
            if (double.IsNaN((double)e.Value)) {
                e.Value = "-";
            }
        }

        private void xrLabelHDD_EvaluateBinding(object sender, BindingEventArgs e) {
            var meter = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            // Meters without heating show "-" instead of their bound HDD value.
            if (!meter.HasHeating) {
                e.Value = "-";
            }
        }

        private void xrLabelCDD_EvaluateBinding(object sender, BindingEventArgs e) {
            var meter = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            // Meters without cooling show "-" instead of their bound CDD value.
            if (!meter.HasCooling) {
                e.Value = "-";
            }
        }

        private void xrLabelVariables_BeforePrint(object sender, PrintEventArgs e) {
            var meter = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            // PaddingInfo takes left, right, top and bottom. Meters without variables get 25
            // instead of 5 on the right.
            if (!meter.HasVariables) {
                xrLabelVar1.Padding = new PaddingInfo(2, 25, 0, 0);
            } else {
                xrLabelVar1.Padding = new PaddingInfo(2, 5, 0, 0);
            }
        }

        private void xrLabelDD_BeforePrint(object sender, PrintEventArgs e) {
            // Matches the "-" that xrLabelHDD_EvaluateBinding substitutes, and gives that dash 12
            // units of right padding instead of 2.
            if (xrLabelHDD.Text == "-") {
                xrLabelHDD.Padding = new PaddingInfo(2, 12, 0, 0);
            } else {
                xrLabelHDD.Padding = new PaddingInfo(2, 2, 0, 0);
            }
        }

        private void xrLabelVar1_EvaluateBinding(object sender, BindingEventArgs e) {
            var meter = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            // A dash replaces the value only for a named variable on a meter without variables. An
            // unnamed variable keeps its bound value.
            if (!meter.HasVariables && (!string.IsNullOrEmpty(meter.Var1Name))) {
                e.Value = "-";
            }
        }

        private void xrLabelVar2_EvaluateBinding(object sender, BindingEventArgs e) {
            var meter = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            if (!meter.HasVariables && (!string.IsNullOrEmpty(meter.Var2Name))) {
                e.Value = "-";
            }
        }

        private void xrLabelVar3_EvaluateBinding(object sender, BindingEventArgs e) {
            var meter = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            if (!meter.HasVariables && (!string.IsNullOrEmpty(meter.Var3Name))) {
                e.Value = "-";
            }
        }

        private void xrLabelSumDeviation_BeforePrint(object sender, PrintEventArgs e) {
            var c = ((GetCurrentRow() as DataRowView).Row as TuningContractReportDataSet.MeterRow);
            // Both values are rounded to one decimal, away from zero, and "0.#" drops a trailing
            // zero. Bias 2.36 and Cvrmse 10.04 print as "2.4% +/-10%". The decimal separator
            // follows the current culture.
            xrLabelSumDeviation.Text = $"{Math.Round(c.Bias, 1, MidpointRounding.AwayFromZero).ToString("0.#")}% +/-{Math.Round(c.Cvrmse, 1, MidpointRounding.AwayFromZero).ToString("0.#")}%";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base call runs even when components is null.
            base.Dispose(disposing);
        }
    }
}

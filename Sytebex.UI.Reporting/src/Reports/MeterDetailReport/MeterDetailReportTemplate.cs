/*
 * Formats bound values in a meter detail report as DevExpress evaluates each binding. The numeric
 * cell handler rounds the value, chooses an Excel export format that matches the display format
 * string, and shows zero or NaN as a dash. The label handlers add a meter prefix, expand
 * usage-type codes into descriptions, and remove the dollar sign from rate labels.
 */
using Sytebex.UI.Reporting.Infrastructure;
using System;

namespace Sytebex.UI.Reporting.Reports.MeterDetailReport
{
    public partial class MeterDetailReportTemplate : ReportTemplate
    {
        private void xrTableCell_double_EvaluateBinding(object sender, DevExpress.XtraReports.UI.BindingEventArgs e)
        {
            // The bound value must be a boxed Double. NaN and zero both become 0.0 so that they
            // reach the dash format at the end.
            Double dummy = (Double)e.Value;
            if (Double.IsNaN(dummy) || dummy == 0)
            {
                e.Value = 0.0;
            }
            else if (e.Binding.FormatString == "")
            {
                e.Value = Math.Round((Double)e.Value, 0);
            }
            else
            {
                e.Value = Math.Round((Double)e.Value, 4);
            }

            var label = (DevExpress.XtraReports.UI.XRTableCell)sender;
            if (label == null)
            {
                return;
            }
            // The binding format is lowercased before it is compared with the currency patterns
            // built from the project symbol.
            if (e.Binding.FormatString.ToLower() ==
                "{0:" + ProjectSettings.CurrencySymbol + "#,#0.000}")

            {
                label.XlsxFormatString = "_(" +
                                         ProjectSettings.CurrencySymbol + "* #,##0.000_);_(" +
                                         ProjectSettings.CurrencySymbol + "* (#,##0.000);_(" +
                                         ProjectSettings.CurrencySymbol + "* \" - \"??_);_(@_)";
            }
            else if (e.Binding.FormatString.ToLower() ==
                     "{0:" + ProjectSettings.CurrencySymbol + "#,#0}")
            {
                label.XlsxFormatString = "_(" +
                                         ProjectSettings.CurrencySymbol + "* #,##0_);_(" +
                                         ProjectSettings.CurrencySymbol + "* (#,##0);_(" +
                                         ProjectSettings.CurrencySymbol + "* \" - \"??_);_(@_)";
            }
            else if (e.Binding.FormatString.Contains("%"))
            {
                // This check runs after rounding, so 0.99996 has already become 1.0 and displays
                // as 100% with no decimal.
                if ((double)e.Value == 1.0 || (double)e.Value == -1.0)
                {
                    e.Binding.FormatString = "{0:0%}";
                    label.XlsxFormatString = "_(0%_);_(* -0%_);_(* \" - \"??_);_(@_)";
                }
                else
                {
                    label.XlsxFormatString = "_(0.0%_);_(* -0.0%_);_(* \" - \"??_);_(@_)";
                }
            }
            else
            {
                // This branch also covers the empty format string.
                label.XlsxFormatString = "_(* #,##0_);_(* (#,##0);_(* \" - \"??_);_(@_)";
            }


            // This changes the format on the binding itself so that zero prints as a dash.
            if ((double)e.Value == 0.0)
            {
                e.Binding.FormatString = "{0:-}";
            }
        }

        private void xrLabel11_EvaluateBinding(object sender, DevExpress.XtraReports.UI.BindingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            e.Value = String.Format("Meter: {0}", e.Value.ToString());
        }

        private void xrLabel9_EvaluateBinding(object sender, DevExpress.XtraReports.UI.BindingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            // SimActual is checked first because it also contains Actual. Values containing
            // neither are left unchanged.
            if (e.Value.ToString().Contains("SimActual"))
            {
                e.Value = "SimActual:  Actual usage and calculated costs for current Year.";
                return;
            }

            if (e.Value.ToString().Contains("Actual"))
            {
                e.Value = "Actual:  Actual usage and costs for current Year.";
            }
        }

        private void xrTableRowLabel_EvaluateBinding(object sender, DevExpress.XtraReports.UI.BindingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            // This removes the space and dollar sign after Rate wherever they appear in the text.
            if (e.Value.ToString().Contains("Rate $"))
            {
                e.Value = e.Value.ToString().Replace("Rate $", "Rate");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

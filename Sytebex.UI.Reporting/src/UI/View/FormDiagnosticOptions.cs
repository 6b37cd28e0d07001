/*
 * Shows a modal dialog for choosing thresholds for nine diagnostic tests on bill data, each as one
 * UserControlDiagOptItem with two value lists. The constructor fills the labels and choice lists.
 * SetFromParameter loads values from a DiagnosticsParameter into the controls, and
 * SetParameterFrom writes them back. The Default button reloads the controls from a fresh
 * parameter's defaults. The Resize handler, also run once on Load, splits the form into two
 * columns.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using SReportParameters =Sytebex.UI.Reporting.Parameters;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.View
{
    public partial class FormDiagnosticOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each item must get its captions and choice lists before SetFromParameter runs, so a
        /// caller constructs the form and then calls SetFromParameter.
        /// </summary>
        public FormDiagnosticOptions()
        {
            // Must come first, because it creates the option controls that the following Init and
            // AddVal calls use.
            InitializeComponent();

            // Replaces the designer's English button and form texts with resource strings looked
            // up by key.
            this.simpleButtonDefaultSettings.Text = Strings.ResourceManager.GetString("FormDiagnosticOptions_DefaultSettings");
            this.Text = Strings.ResourceManager.GetString("FormDiagnosticOptions_FormText");

            // Init receives the caption, then a label and unit for the first value, then a label
            // and unit for the second value.
            BillPeriodOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_BillPeriod"), Strings.ResourceManager.GetString("FormDiagnosticOptions_BillPeriodGaps"), Strings.ResourceManager.GetString("FormDiagnosticOptions_Days"), Strings.ResourceManager.GetString("FormDiagnosticOptions_ShortBill"), Strings.ResourceManager.GetString("FormDiagnosticOptions_Days") );
            // The gap choices run 40, 45, ... 130, which is 19 entries, and the short-bill choices
            // run 5 to 60 in steps of 1, which is 56 entries.
            for (int j = 40; j <= 130; j += 5) BillPeriodOpts.AddVal1(j);
            for (int j = 5; j <= 60; j += 1) BillPeriodOpts.AddVal2(j);

            LoadFactorOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_LoadFactor"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LoadFactorMore"), "%", Strings.ResourceManager.GetString("FormDiagnosticOptions_LoadFactorLess"), "%");
            // These choices are added in descending order, 100 down to 80, so the list shows 21
            // entries from largest to smallest.
            for (int j = 100; j >= 80; j--) LoadFactorOpts.AddVal1(j);
            for (int j = 5; j <= 40; j += 5) LoadFactorOpts.AddVal2(j);

            UsageVsAverageOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_UsageMoreAverage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_HighUsage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercMoreAveOfMetersBills"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LowUsage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercLessAveOfMetersBills"));
            // The first list gets two runs: 20 to 100 in steps of 10 (9 entries), then 125 to 300
            // in steps of 25 (8 entries), for 17 in all. The second list runs 20 to 90 in steps of
            // 10, which is 8 entries. The four blocks that follow use the same scheme.
            for (int j = 20; j <= 100; j += 10) UsageVsAverageOpts.AddVal1(j);
            for (int j = 125; j <= 300; j += 25) UsageVsAverageOpts.AddVal1(j);
            for (int j = 20; j <= 90; j += 10) UsageVsAverageOpts.AddVal2(j);

            UsageVsPrevYearOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_UsageVsPreviousYear"), Strings.ResourceManager.GetString("FormDiagnosticOptions_HighUsage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercMoreYearsBill"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LowUsage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercLessYearsBill"));
            for (int j = 20; j <= 100; j += 10) UsageVsPrevYearOpts.AddVal1(j);
            for (int j = 125; j <= 300; j += 25) UsageVsPrevYearOpts.AddVal1(j);
            for (int j = 20; j <= 90; j += 10) UsageVsPrevYearOpts.AddVal2(j);

            CostVsAverageOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_CostVsAverage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_HighCost"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercMoreAveOfMetersBills"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LowCost"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercLessAveOfMetersBills"));
            for (int j = 20; j <= 100; j += 10) CostVsAverageOpts.AddVal1(j);
            for (int j = 125; j <= 300; j += 25) CostVsAverageOpts.AddVal1(j);
            for (int j = 20; j <= 90; j += 10) CostVsAverageOpts.AddVal2(j);

            CostVsPrevYearOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_CostVsPreviousYear"), Strings.ResourceManager.GetString("FormDiagnosticOptions_HighCost"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercMoreYearsBill"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LowCost"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercLessYearsBill"));
            for (int j = 20; j <= 100; j += 10) CostVsPrevYearOpts.AddVal1(j);
            for (int j = 125; j <= 300; j += 25) CostVsPrevYearOpts.AddVal1(j);
            for (int j = 20; j <= 90; j += 10) CostVsPrevYearOpts.AddVal2(j);

            DemandVsAverageOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_DemandVsAverage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_HighDemand"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercMoreAveOfMetersBills"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LoadDemand"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercLessAveOfMetersBills"));
            for (int j = 20; j <= 100; j += 10) DemandVsAverageOpts.AddVal1(j);
            for (int j = 125; j <= 300; j += 25) DemandVsAverageOpts.AddVal1(j);
            for (int j = 20; j <= 90; j += 10) DemandVsAverageOpts.AddVal2(j);

            DemandVsPrevYearOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_DemandVsPreviousYear"), Strings.ResourceManager.GetString("FormDiagnosticOptions_HighDemand"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercMoreYearsBill"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LoadDemand"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercLessYearsBill"));
            for (int j = 20; j <= 100; j += 10) DemandVsPrevYearOpts.AddVal1(j);
            for (int j = 125; j <= 300; j += 25) DemandVsPrevYearOpts.AddVal1(j);
            for (int j = 20; j <= 90; j += 10) DemandVsPrevYearOpts.AddVal2(j);

            // This control is bound to the RateVsUsage_* fields of the parameter, not to fields
            // named after RateVsAverage.
            RateVsAverageOpts.Init(Strings.ResourceManager.GetString("FormDiagnosticOptions_RateVsAverage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_HightCostUsage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercMoreAveOfMetersBills"), Strings.ResourceManager.GetString("FormDiagnosticOptions_LowCostUsage"), Strings.ResourceManager.GetString("FormDiagnosticOptions_PercLessAveOfMetersBills"));
            for (int j = 20; j <= 100; j += 10) RateVsAverageOpts.AddVal1(j);
            for (int j = 125; j <= 300; j += 25) RateVsAverageOpts.AddVal1(j);
            for (int j = 20; j <= 90; j += 10) RateVsAverageOpts.AddVal2(j);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it. The caller then
            // reads the chosen values with SetParameterFrom.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // This changes only the controls. The caller's parameter stays unchanged until it
            // calls SetParameterFrom after OK.
            DiagnosticsParameter par = new DiagnosticsParameter();
            par.SetDefaults();
            SetFromParameter(par);
        }

        private void FormDiagnosticOptions_Resize(object sender, EventArgs e)
        {
            // The width left after 24 pixels of margins is split in two. For example, a Width of
            // 884 gives hw = 430: the left column sits at 8 with width 430 and ends at 438, and
            // the right column starts at 446 with width 414. That leaves an 8-pixel gap. Only Left
            // and Width change; the designer's Top values keep the rows.
            var hw = (this.Width - 24) / 2;
            BillPeriodOpts.Left = 8;
            BillPeriodOpts.Width = hw;
            LoadFactorOpts.Left = 16+hw;
            LoadFactorOpts.Width = hw-16;

            UsageVsAverageOpts.Left = 8;
            UsageVsAverageOpts.Width = hw;
            UsageVsPrevYearOpts.Left = 16 + hw;
            UsageVsPrevYearOpts.Width = hw-16;

            CostVsAverageOpts.Left = 8;
            CostVsAverageOpts.Width = hw;
            CostVsPrevYearOpts.Left = 16 + hw;
            CostVsPrevYearOpts.Width = hw-16;

            DemandVsAverageOpts.Left = 8;
            DemandVsAverageOpts.Width = hw;
            DemandVsPrevYearOpts.Left = 16 + hw;
            DemandVsPrevYearOpts.Width = hw-16;

            // Rate has no partner control on the right, so only the left column is set for it.
            RateVsAverageOpts.Left = 8;
            RateVsAverageOpts.Width = hw;
        }

        private void FormDiagnosticOptions_Load(object sender, EventArgs e)
        {
            // Runs the layout once before the form is shown. The null arguments are safe because
            // the handler does not read them.
            FormDiagnosticOptions_Resize(null, null);
        }

        /// <summary>
        /// Value1 and Value2 of each item map to the parameter's first and second field of the
        /// pair, such as Gaps/ShortBills, Min/Max or High/Low. SetParameterFrom must keep the same
        /// mapping so that values round-trip.
        /// </summary>
        public void SetFromParameter(SReportParameters.DiagnosticsParameter par)
        {
            BillPeriodOpts.Value1=par.BillPeriod_Gaps_Days;
            BillPeriodOpts.Value2 = par.BillPeriod_ShortBills_Days;
            LoadFactorOpts.Value1 = par.LoadFactor_Min_Perc;
            LoadFactorOpts.Value2 = par.LoadFactor_Max_Perc;

            UsageVsAverageOpts.Value1 = par.UsageVsAverage_High_Perc;
            UsageVsAverageOpts.Value2 = par.UsageVsAverage_Low_Perc;
            UsageVsPrevYearOpts.Value1 = par.UsageVsPrevYear_High_Perc;
            UsageVsPrevYearOpts.Value2 = par.UsageVsPrevYear_Low_Perc;
            CostVsAverageOpts.Value1 = par.CostVsAverage_High_Perc;
            CostVsAverageOpts.Value2 = par.CostVsAverage_Low_Perc;
            CostVsPrevYearOpts.Value1 = par.CostVsPrevYear_High_Perc;
            CostVsPrevYearOpts.Value2 = par.CostVsPrevYear_Low_Perc;
            DemandVsAverageOpts.Value1 = par.DemandVsAverage_High_Perc;
            DemandVsAverageOpts.Value2 = par.DemandVsAverage_Low_Perc;
            DemandVsPrevYearOpts.Value1 = par.DemandVsPrevYear_High_Perc;
            DemandVsPrevYearOpts.Value2 = par.DemandVsPrevYear_Low_Perc;
            RateVsAverageOpts.Value1 = par.RateVsUsage_High_Perc;
            RateVsAverageOpts.Value2 = par.RateVsUsage_Low_Perc;
        }

        /// <summary>
        /// Because of ref, the writes reach the caller's variable even if DiagnosticsParameter is a
        /// value type. The mapping mirrors SetFromParameter field for field.
        /// </summary>
        public void SetParameterFrom(ref SReportParameters.DiagnosticsParameter par)
        {
            par.BillPeriod_Gaps_Days = BillPeriodOpts.Value1;
            par.BillPeriod_ShortBills_Days = BillPeriodOpts.Value2;
            par.LoadFactor_Min_Perc = LoadFactorOpts.Value1;
            par.LoadFactor_Max_Perc = LoadFactorOpts.Value2;

            par.UsageVsAverage_High_Perc = UsageVsAverageOpts.Value1;
            par.UsageVsAverage_Low_Perc = UsageVsAverageOpts.Value2;
            par.UsageVsPrevYear_High_Perc = UsageVsPrevYearOpts.Value1;
            par.UsageVsPrevYear_Low_Perc = UsageVsPrevYearOpts.Value2;
            par.CostVsAverage_High_Perc = CostVsAverageOpts.Value1;
            par.CostVsAverage_Low_Perc = CostVsAverageOpts.Value2;
            par.CostVsPrevYear_High_Perc = CostVsPrevYearOpts.Value1;
            par.CostVsPrevYear_Low_Perc = CostVsPrevYearOpts.Value2;
            par.DemandVsAverage_High_Perc = DemandVsAverageOpts.Value1;
            par.DemandVsAverage_Low_Perc = DemandVsAverageOpts.Value2;
            par.DemandVsPrevYear_High_Perc = DemandVsPrevYearOpts.Value1;
            par.DemandVsPrevYear_Low_Perc = DemandVsPrevYearOpts.Value2;
            par.RateVsUsage_High_Perc = RateVsAverageOpts.Value1;
            par.RateVsUsage_Low_Perc = RateVsAverageOpts.Value2;
        }
    }
}

using System;
using System.Collections.Generic;

using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    /// <summary>
    /// Diagnostic highlight thresholds. They round-trip through a string of exactly 18
    /// comma-separated ints, whose order must match in LoadFromSettings and SaveToSettings.
    /// </summary>
    [Serializable]
    public class DiagnosticsParameter : AbstractReportParameter
    {
        public int BillPeriod_Gaps_Days; // highlight bill periods greater than this value
        public int BillPeriod_ShortBills_Days; // highlight bill periods less than this value

        public int LoadFactor_Min_Perc; // highlight load factors greater than this value (ie infinity)
        public int LoadFactor_Max_Perc; // highlight load factors lower than this value

        public int UsageVsAverage_High_Perc; // highlight usage this % higher than the average for bill type
        public int UsageVsAverage_Low_Perc; // highlight usage this % lower than the average for bill type

        public int UsageVsPrevYear_High_Perc; // highlight usage this % higher than prior year
        public int UsageVsPrevYear_Low_Perc; // highlight usage this % lower than prior year

        public int CostVsAverage_High_Perc; // highlight cost this % higher than the average for bill type
        public int CostVsAverage_Low_Perc; // highlight cost this % lower than the average for bill type

        public int CostVsPrevYear_High_Perc; // highlight cost this % higher than prior year
        public int CostVsPrevYear_Low_Perc; // highlight cost this % lower than prior year

        public int DemandVsAverage_High_Perc; // highlight demand this % higher than the average for bill type
        public int DemandVsAverage_Low_Perc; // highlight demand this % lower than the average for bill type

        public int DemandVsPrevYear_High_Perc; // highlight demand this % higher than prior year
        public int DemandVsPrevYear_Low_Perc; // highlight demand this % lower than prior year

        public int RateVsUsage_High_Perc; // highlight usage this % higher than cost (while cost is NOT this % higher)
        public int RateVsUsage_Low_Perc; // highlight cost this % higher than usage (while usage is NOT this % higher)

        public DiagnosticsParameter()
        {
            Name = "DiagnosticsParameter";
            SetDefaults();
        }

        /// <summary>
        /// Every percentage defaults to 20. The day thresholds are 40 for gaps and 5 for short
        /// bills.
        /// </summary>
        public void SetDefaults()
        {
            BillPeriod_Gaps_Days = 40;
            BillPeriod_ShortBills_Days = 5;
            LoadFactor_Min_Perc = 100;
            LoadFactor_Max_Perc = 5;
            UsageVsAverage_High_Perc = 20;
            UsageVsAverage_Low_Perc = 20;
            UsageVsPrevYear_High_Perc = 20;
            UsageVsPrevYear_Low_Perc = 20;
            CostVsAverage_High_Perc = 20;
            CostVsAverage_Low_Perc = 20;
            CostVsPrevYear_High_Perc = 20;
            CostVsPrevYear_Low_Perc = 20;
            DemandVsAverage_High_Perc = 20;
            DemandVsAverage_Low_Perc = 20;
            DemandVsPrevYear_High_Perc = 20;
            DemandVsPrevYear_Low_Perc = 20;
            RateVsUsage_High_Perc = 20;
            RateVsUsage_Low_Perc = 20;
        }

        /// <summary>
        /// All-or-nothing load: any empty, unparsable or wrong-count input leaves the current
        /// values untouched. For example, "40,5" with only 2 values is ignored.
        /// </summary>
        public void LoadFromSettings(string diagnosticsOptions)
        {
            //  18 ints comma separated
            string opts = diagnosticsOptions;
            if (string.IsNullOrEmpty(opts)) { return; }

            string[] optsList = opts.Split(',');
            List<int> values = new List<int>();
            foreach (string opt in optsList)
            {
                int val;
                // int.TryParse accepts leading and trailing spaces, so "40, 5" parses. It uses the
                // current culture.
                if (!int.TryParse(opt, out val))
                {
                    return;
                }
                values.Add(val);
            }
            if (values.Count != 18)
            {
                return;
            }
            // These indexes must stay in the same order as the concatenation in SaveToSettings.
            BillPeriod_Gaps_Days = values[0];
            BillPeriod_ShortBills_Days = values[1];
            LoadFactor_Min_Perc = values[2];
            LoadFactor_Max_Perc = values[3];
            UsageVsAverage_High_Perc = values[4];
            UsageVsAverage_Low_Perc = values[5];
            UsageVsPrevYear_High_Perc = values[6];
            UsageVsPrevYear_Low_Perc = values[7];
            CostVsAverage_High_Perc = values[8];
            CostVsAverage_Low_Perc = values[9];
            CostVsPrevYear_High_Perc = values[10];
            CostVsPrevYear_Low_Perc = values[11];
            DemandVsAverage_High_Perc = values[12];
            DemandVsAverage_Low_Perc = values[13];
            DemandVsPrevYear_High_Perc = values[14];
            DemandVsPrevYear_Low_Perc = values[15];
            RateVsUsage_High_Perc = values[16];
            RateVsUsage_Low_Perc = values[17];
        }

        /// <summary>
        /// Writes the values in the same order that LoadFromSettings reads them. This throws if
        /// projectSettings is null.
        /// </summary>
        public void SaveToSettings(ProjectSettings projectSettings)
        {
            string diagnosticsOptions = BillPeriod_Gaps_Days + "," +
                                        BillPeriod_ShortBills_Days + "," +
                                        LoadFactor_Min_Perc + "," +
                                        LoadFactor_Max_Perc + "," +
                                        UsageVsAverage_High_Perc + "," +
                                        UsageVsAverage_Low_Perc + "," +
                                        UsageVsPrevYear_High_Perc + "," +
                                        UsageVsPrevYear_Low_Perc + "," +
                                        CostVsAverage_High_Perc + "," +
                                        CostVsAverage_Low_Perc + "," +
                                        CostVsPrevYear_High_Perc + "," +
                                        CostVsPrevYear_Low_Perc + "," +
                                        DemandVsAverage_High_Perc + "," +
                                        DemandVsAverage_Low_Perc + "," +
                                        DemandVsPrevYear_High_Perc + "," +
                                        DemandVsPrevYear_Low_Perc + "," +
                                        RateVsUsage_High_Perc + "," +
                                        RateVsUsage_Low_Perc;

            projectSettings.DiagnosticsOptions = diagnosticsOptions;
        }

        #region IReportParameter Members

        public override bool ValidateParameters(out string errorMessage)
        {
            errorMessage = "";
            return true;
        }

        #endregion
    }
}

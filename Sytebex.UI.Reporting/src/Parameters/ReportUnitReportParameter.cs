/*
 * Holds the cost-or-quantity unit choice for a report, together with the utility, cost option,
 * time-of-use type and unit that go with it. UtilityId and CostOption are stored directly rather
 * than decoded from an offset, although the same UTILITY_OFFSET is declared. The CanSelect and
 * Allow flags set in the constructor say what may be chosen. ValidateParameters and GetCostOption
 * both convert ReportUnitType to its enum and branch on it.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class ReportUnitReportParameter : AbstractReportParameter
    {
        #region Constants

        public const int UTILITY_OFFSET = 100000;

        #endregion

        #region Constructors

        public ReportUnitReportParameter()
        {
            Name = "ReportUnitReportParameter";
            // -1 stands for no utility. Validation rejects it for quantity reports unless
            // AllowQuantityForAllUtilities is set.
            UtilityId = -1;
            CostOption = ReportCostOption.Total;
            QuantityTouType = TouType.Consumption;
            QuantityUnit = null;
            CanSelectCostOption = true;
            CanSelectQuantityOption = true;
            CanSelectUtilityOption = true;
            CanSelectTouPeriod = false;
            UseCombineCommonUnitsControl = false;
            CombineCommonUnitsAcrossUtilityTypes = false;
            AllowQuantityForAllUtilities = false;
            AllowPowerFactor = true;
            EquivKbtuQuantityForAllUtilities = false;
        }

        #endregion

        #region Public Properties

        public SingleChoice<ReportUnitType> ReportUnitType { get; set; }

        public Int64 UtilityId { get; set; }

        public ReportCostOption CostOption { get; set; } 

        public TouType QuantityTouType { get;set; }

        public Unit QuantityUnit { get; set; }

        public TouPeriod TouPeriod { get; set; }
        
        public bool CanSelectQuantityOption { get; set; }
        
        public bool CanSelectCostOption { get; set; }
        
        public bool CanSelectUtilityOption { get; set; }
        
        public bool CanSelectTouPeriod { get; set; }

        public bool UseCombineCommonUnitsControl { get; set; }

        public bool CombineCommonUnitsAcrossUtilityTypes { get; set; }

        public bool AllowQuantityForAllUtilities { get; set; }

        public bool AllowPowerFactor { get; set; }

        public bool EquivKbtuQuantityForAllUtilities { get; set; }

        #endregion


        public override bool ValidateParameters(out string errorMessage)
        {
            // A quantity report needs a specific utility unless quantities for all utilities are
            // allowed. UtilityId -1 with that flag false fails; with the flag true it passes.
            if ((ReportUnitType)ReportUnitType == Sytebex.Data.Model.ReportUnitType.Quantity
                && UtilityId < 0 
                && !AllowQuantityForAllUtilities)
            {
                errorMessage = string.Format("{0}: No Utility selected", Name);
                return false;
            }

            errorMessage = "";
            return true;
        }

        public ReportCostOption GetCostOption()
        {
            // Zero is the enum's default value and is returned for any report that is not a cost
            // report. The stored CostOption counts only when the unit type is Cost.
            ReportCostOption result = 0;
            if ((ReportUnitType)ReportUnitType == Sytebex.Data.Model.ReportUnitType.Cost)
            {
                result = CostOption;
            }
            return result;
        }
    }
}

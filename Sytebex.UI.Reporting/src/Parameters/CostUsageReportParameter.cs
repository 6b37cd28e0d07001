/*
 * Holds the cost-or-quantity choice for a report and decodes utility and cost selections that
 * share one integer space. Values at or above UTILITY_OFFSET stand for a utility, and values below
 * it stand for a cost option. CostOption and UtilityId each convert BillValueType to its enum and
 * decide from it which stored value to decode. The CanSelect and MustSelect flags set in the
 * constructor control what ValidateParameters checks.
 */
using System;

using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class CostUsageReportParameter : AbstractReportParameter
    {
        #region Constants

        /// <summary>
        /// Boundary between cost-option ids and utility ids in the shared selection space: 100007
        /// means utility 7, while 3 is a cost option.
        /// </summary>
        public const int UTILITY_OFFSET = 100000;

        #endregion

        #region Constructors

        public CostUsageReportParameter()
        {
            Name = "CostConsumptionReportParameter";
            UtilityId = -1;
            UtilityCostOptionId = 0; //All costs default
            CanSelectUtility = false;
            CanSelectCostOption = false;
            CanSelectCostByUtility = true;
            CanSelectPowerFactor = false;
            CanSelectTouPeriod = false;
            MustSelectUtility = false;
            UseCombineCommonUnitsControl = false;
            CombineCommonUnitsAcrossUtilityTypes = false;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Raw value given to the UtilityId setter. It may still carry the offset, and the getter
        /// strips the offset only in Quantity mode.
        /// </summary>
        private Int64 utilityId;

        #endregion

        #region Public Properties

        public SingleChoice<BillValueType> BillValueType { get; set; }

        public bool CanSelectUtility { get; set; }
        
        public bool CanSelectCostOption { get; set; }
        
        public bool CanSelectCostByUtility { get; set; }
        
        public bool CanSelectPowerFactor { get; set; }
        
        public bool CanSelectTouPeriod { get; set; }
        
        public bool MustSelectUtility { get; set; }
        
        public int UtilityCostOptionId { get; set; }
        
        public TouPeriod TouPeriod { get; set; }
        
        public bool UseCombineCommonUnitsControl { get; set; }

        public bool CombineCommonUnitsAcrossUtilityTypes { get; set; }

        /// <summary>
        /// A cost option only applies to Cost reports whose id is below the offset. Otherwise the
        /// result is Total.
        /// </summary>
        public ReportCostOption CostOption
        {
            get
            {
                var _result = ReportCostOption.Total;

                // Only cost reports take a cost option, and only when the selection is below the
                // offset. A selection of 100005 is a utility, so the result stays Total.
                if (((BillValueType)BillValueType) == Infrastructure.BillValueType.Cost
                    && UtilityCostOptionId < CostUsageReportParameter.UTILITY_OFFSET)
                {
                    // The selection id is the enum value itself, so 2 becomes ReportCostOption
                    // value 2.
                    _result = (ReportCostOption)UtilityCostOptionId;
                }

                return _result;
            }
        }

        public Int64 UtilityId
        {
            get
            {
                Int64 _result = -1;
                if (((BillValueType)BillValueType) == Infrastructure.BillValueType.Quantity)
                {
                    // Quantity mode reads the stored utility id and strips the offset if it is
                    // present: 100012 gives 12, and 12 stays 12.
                    _result = utilityId >= UTILITY_OFFSET ? utilityId - UTILITY_OFFSET : utilityId;
                }
                else if (UtilityCostOptionId >= UTILITY_OFFSET)
                {
                    // In other modes the utility comes from the cost selection, so 100003 gives
                    // utility 3. Any selection below the offset leaves -1, meaning no utility.
                    _result = UtilityCostOptionId - UTILITY_OFFSET;
                }
                return _result;
            }
            set { utilityId = value; }
        }

        #endregion

        #region Public Methods

        // validates whether or not the power factor is selected
        public bool PowerFactorSelected
        {
            // Reads the raw field, not the decoded getter. It is true only when power factor may
            // be chosen and the stored id is at least 100000, so -1 or 5 give false.
            get { return CanSelectPowerFactor && !(utilityId < UTILITY_OFFSET); }
        }

        #endregion

        #region IReportFilterParameter Members

        public override bool ValidateParameters(out string errorMessage)
        {
            // Fails only for a Quantity report that must have a utility while UtilityId decodes to
            // -1. Other bill types pass whatever is selected.
            if (MustSelectUtility && BillValueType == Infrastructure.BillValueType.Quantity && UtilityId < 0)
            {
                errorMessage = string.Format("{0}: No Utility selected", Name);
                return false;
            }

            errorMessage = "";
            return true;
        }

        #endregion
    }
}

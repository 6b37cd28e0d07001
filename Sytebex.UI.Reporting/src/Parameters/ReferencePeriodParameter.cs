/*
 * Report parameter that combines a reference-period option choice, an end date and a map of which
 * options are enabled. The constructor fills the choice from the enum values and sets the end date
 * to today with no time part. It also marks every option enabled. Validation fails only if the
 * choice has since been set to null.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class ReferencePeriodParameter : AbstractReportParameter
    {
        #region Constructors

        public ReferencePeriodParameter()
        {
            Name = "ReferencePeriodParameter";
            EndDate = DateTime.Now.Date;
            ReferencePeriodParameterOption = SingleChoice<ReferencePeriodParameterOption>.FromEnum();
            // Starts with one true entry per enum value, so callers can switch off single options
            // by key.
            enabledOptions = new Dictionary<ReferencePeriodParameterOption, bool>();
            foreach (ReferencePeriodParameterOption item in Enum.GetValues(typeof(ReferencePeriodParameterOption)))
            {
                enabledOptions.Add(item, true);
            }
        }

        #endregion

        #region Properties

        public SingleChoice<ReferencePeriodParameterOption> ReferencePeriodParameterOption { get; set; }
        public DateTime EndDate { get; set; }

        public Dictionary<ReferencePeriodParameterOption, bool> enabledOptions { get; set; }

        #endregion


        public override bool ValidateParameters(out string errorMessage)
        {
            // Only a null choice is rejected; the end date and the enabled map are not checked.
            if (ReferencePeriodParameterOption == null)
            {
                errorMessage = Name + ": Empty Parameters";
                return false;
            }

            errorMessage = "";
            return true;
        }
    }
}

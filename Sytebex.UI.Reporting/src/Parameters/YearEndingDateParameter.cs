/*
 * Report parameter holding a year-ending date, which defaults to today with no time part, and
 * label text for that date. The label falls back to the resource string
 * Strings.Last12MonthEndingOn whenever the set text is null or empty. Validation always passes.
 */
using System;

using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class YearEndingDateParameter : AbstractReportParameter
    {
        #region Constructors

        public YearEndingDateParameter()
        {
            Name = "YearEndingDateParameter";
            EndDate = DateTime.Now.Date;
        }

        #endregion

        #region Properties

        private string _endDateLabelText;

        public DateTime EndDate { get; set; }

        public string EndDateLabelText 
        {
            get 
            {
                // Setting null or an empty string brings back the resource default instead of a
                // blank label.
                if (string.IsNullOrEmpty(_endDateLabelText))
                {
                    return Strings.Last12MonthEndingOn;
                }
                else
                {
                    return _endDateLabelText;
                }
            }
            set { _endDateLabelText = value; }
        }

        #endregion

        #region IReportFilterParameter Members

        public override bool ValidateParameters(out string errorMessage)
        {
            errorMessage = "";
            return true;
        }

        #endregion
    }
}

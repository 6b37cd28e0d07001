/*
 * Wraps a YearEndingDateParameter for editing: EndDate reads and writes through to it, while the
 * label text is copied once at construction.
 */
using System;
using Sytebex.UI.Reporting.Parameters;

namespace Sytebex.UI.Reporting.UI.ViewModel
{
    public class YearEndingDateParameterBlockViewModel
    {
        private readonly YearEndingDateParameter yearEndingParam;

        public YearEndingDateParameterBlockViewModel(YearEndingDateParameter _yearEndingParam)
        {
            this.yearEndingParam = _yearEndingParam;
            // Later changes to the parameter's label text do not reach this property.
            YearEndingDateLabelText = _yearEndingParam.EndDateLabelText;
        }

        public DateTime EndDate
        {
            get { return yearEndingParam.EndDate; }
            set { yearEndingParam.EndDate = value; }
        }

        public String YearEndingDateLabelText { get; set; }
    }
}

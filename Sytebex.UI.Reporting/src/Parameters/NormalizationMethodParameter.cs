/*
 * Report parameter that carries one single-choice normalization method. The constructor sets only
 * Name, so NormalizationMethod stays null until a caller assigns a choice.
 */
using System;
using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class NormalizationMethodParameter : AbstractReportParameter
    {
        public NormalizationMethodParameter()
            : base()
        {
            Name = "NormalizationMethodParameter";
        }

        public SingleChoice<NormalizationMethod> NormalizationMethod { get; set; }
    }
}

/*
 * Base for report parameters, holding a name and a read-only flag; the default validation always
 * succeeds with an empty message.
 */
using System;

namespace Sytebex.UI.Reporting.Infrastructure
{
    [Serializable]
    public class AbstractReportParameter
    {
        public String Name { get; set; }
        public bool IsReadOnly { get; set; }

        public virtual bool ValidateParameters(out string errorMessage)
        {
            errorMessage = "";
            return true;
        }
    }
}

/*
 * Carries a DataSet alongside a DataRequest, ProjectSettings and error messages as settable
 * properties.
 */
using System.Collections.Generic;
using System.Data;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Reports
{
    public class DataResponse
    {
        public DataSet DataSet { get; set; }
        public DataRequest DataRequest { get; set; }
        public ProjectSettings ProjectSettings { get; set; }
        public List<string> Errors { get; set; }

        public DataResponse()
        {
            // Errors starts empty rather than null, so callers can append without a check; the
            // other properties start null.
            Errors = new List<string>();
        }
    }
}

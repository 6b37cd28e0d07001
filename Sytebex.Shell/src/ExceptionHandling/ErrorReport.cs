/*
 * Holds one error report (an id, a serializable copy of the exception, and system text) for XML
 * serialization into an email body.
 */
using System;

namespace Sytebex.Shell.ExceptionHandling
{
    [Serializable]
    public class ErrorReport
    {
        public Guid ReportId { get; set; }
        public SytebexException Exception { get; set; }
        public string AssembliesInfo { get; set; }
        public string OSInfo { get; set; }
        public string HardwareInfo { get; set; }
    }
}

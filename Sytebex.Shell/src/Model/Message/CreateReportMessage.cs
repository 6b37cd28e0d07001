namespace Sytebex.Shell.Model.Message
{
  /// <summary>
  /// CreateReportMessage - means to communicate report processing status between components
  /// </summary>
  public class CreateReportMessage
  {
    /// <summary>
    /// Holds the outcome kind, kept separate from ReportMessageKind.
    /// </summary>
    public CreateReportMessageKind ReportCreatingResult { get; set; }
    public CreateReportMessageKind ReportMessageKind { get; set; }
    public string Errors {get; set;}

    public enum CreateReportMessageKind
    {
        CreateReportRequest,
        ReportCreatedOK,
        ReportFailed
    }
  }

}

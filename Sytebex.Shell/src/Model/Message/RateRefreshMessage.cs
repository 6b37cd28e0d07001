namespace Sytebex.Shell.Model.Message
{
  /// <summary>
  /// Asks listeners to refresh one rate.
  /// </summary>
  public class RateRefreshMessage
  {
    /// <summary>
    /// Refresh specified rate
    /// </summary>
    public long RateId { get; set; }
  }
}

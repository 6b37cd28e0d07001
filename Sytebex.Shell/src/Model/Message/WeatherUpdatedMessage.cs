/*
 * Carries a site id and a nullable weather id, which may be absent.
 */
namespace Sytebex.Shell.Model.Message
{
  public class WeatherUpdatedMessage
  {
    public long? WeatherId { get; set; }
    public long SiteId { get; set; }
  }
}

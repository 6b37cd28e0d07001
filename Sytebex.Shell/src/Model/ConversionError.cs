/*
 * Pairs the original string value with the object value that was applied in its place.
 */
namespace Sytebex.Shell.Model
{
  public class ConversionError
  {
    public string OriginalValue { get; set; }

    public object AppliedValue { get; set; }
  }
}

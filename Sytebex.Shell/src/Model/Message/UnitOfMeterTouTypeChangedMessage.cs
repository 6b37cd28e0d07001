/*
 * Carries a new unit and a TOU type; neither is set by default.
 */
using Sytebex.Data.Model;

namespace Sytebex.Shell.Model.Message
{
  public class UnitOfMeterTouTypeChangedMessage
  {
    public Unit NewUnit { get; set; }
    public TouType TouType { get; set; }
  }
}

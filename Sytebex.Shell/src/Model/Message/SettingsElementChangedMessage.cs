/*
 * Carries a list of settings changes; the list starts null, not empty.
 */
using System.Collections.Generic;

namespace Sytebex.Shell.Model.Message
{
  public class SettingsElementChangedMessage
  {
    public List<SettingsPageViewModelChange> Changes { get; set; }
  }
}

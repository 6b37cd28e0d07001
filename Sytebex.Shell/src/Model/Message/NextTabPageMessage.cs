/*
 * Carries the sender's entity type and a direction flag, both set by the constructor and still
 * publicly settable.
 */
using System;

namespace Sytebex.Shell.Model.Message
{
  public class NextTabPageMessage
  {
    public Type SenderEntityType { get; set; }
    public bool forward { get; set; }

    public NextTabPageMessage(Type _senderEntityType, bool _forward)
    {

      SenderEntityType = _senderEntityType;
      forward = _forward;
    }

  }
}

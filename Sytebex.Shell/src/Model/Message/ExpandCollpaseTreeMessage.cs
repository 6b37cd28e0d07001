/*
 * Builds immutable expand or collapse requests for the tree. The public constructor gives Normal
 * mode with the passed flags and stop type, while the factory gives AutoCollapseOthers mode with
 * both flags false and the stop type null.
 */
using System;
using Sytebex.Shell.Model.Observable;

namespace Sytebex.Shell.Model.Message
{
  public class ExpandCollpaseTreeMessage
  {
    public ExpandCollpaseTreeMessage(bool isAlignToMode, bool isExpand, Type typeWhenStopExpand):this(ExpandCollpaseTreeMessageMode.Normal)
    {
      // The isAlignToMode argument is stored as IsProjectScopeMode.
      IsProjectScopeMode = isAlignToMode;
      IsExpand = isExpand;
      TypeWhenStopExpand = typeWhenStopExpand;
    }

    private ExpandCollpaseTreeMessage(ExpandCollpaseTreeMessageMode mode)
    {
      Mode = mode;
    }
    public bool IsProjectScopeMode { get; private set; }
    public bool IsExpand { get; private set; }
    public Type TypeWhenStopExpand { get; private set; }
    public ExpandCollpaseTreeMessageMode Mode { get; private set; }

    public static ExpandCollpaseTreeMessage MakeAutoCollpaseOthersMessage()
    {
      return new ExpandCollpaseTreeMessage(ExpandCollpaseTreeMessageMode.AutoCollapseOthers);
    }

  }
}

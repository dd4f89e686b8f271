/*
 * Carries a new user time offset with the ProcessableInDataMode kind; the controller stores it in
 * SmallApplication.UserTimeOffset without raising any event.
 */
using System;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Application.Messages
{
  public class UserTimeOffsetChangedDataMessage : Message
  {
    public UserTimeOffsetChangedDataMessage(TimeSpan userTimeOffset)
      : base(MessageStrategyKind.ProcessableInDataMode)
    {
      UserTimeOffset = userTimeOffset;
    }

    public TimeSpan UserTimeOffset { get; }
  }
}

/*
 * Payload-free message with the Default kind telling the controller to raise
 * UserTimeOffsetChanged.
 */
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Application.Messages
{
  public class UserTimeOffsetChangedEventMessage : Message
  {
    public UserTimeOffsetChangedEventMessage() : base(MessageStrategyKind.Default)
    {
    }
  }
}

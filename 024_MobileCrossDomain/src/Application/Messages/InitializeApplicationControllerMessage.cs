/*
 * Payload-free request with the Default kind, sent by SmallApplicationController.GetApplication
 * while it is still uninitialized.
 */
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Application.Messages
{
  public class InitializeApplicationControllerMessage : Message
  {
    public InitializeApplicationControllerMessage()
      : base(MessageStrategyKind.Default)
    {
    }
  }
}

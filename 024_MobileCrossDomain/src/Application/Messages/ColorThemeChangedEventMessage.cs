/*
 * Payload-free message with the Default kind; on receipt the controller raises ColorThemeChanged
 * with the stored theme.
 */
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Application.Messages
{
  public class ColorThemeChangedEventMessage : Message
  {
    public ColorThemeChangedEventMessage() : base(MessageStrategyKind.Default)
    {
    }
  }
}

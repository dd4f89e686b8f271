/*
 * Carries a new domain colour theme with the ProcessableInDataMode kind; the controller translates
 * it and stores it on SmallApplication without raising an event.
 */
using Common.Domain.Application;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Application.Messages
{
  public class ColorThemeChangedDataMessage : Message
  {
    public ColorThemeChangedDataMessage(ColorTheme colorTheme)
      : base(MessageStrategyKind.ProcessableInDataMode)
    {
      ColorTheme = colorTheme;
    }

    public ColorTheme ColorTheme { get; }
  }
}

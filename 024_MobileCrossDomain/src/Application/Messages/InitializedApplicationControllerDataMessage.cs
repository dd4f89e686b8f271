/*
 * Reply carrying the starting colour theme, version text and user time offset. The controller
 * parses Version, falling back to 0.0 when parsing fails, and builds the SmallApplication from
 * these three values.
 */
using System;
using Common.Domain.Application;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Application.Messages
{
  public class InitializedApplicationControllerDataMessage : Message
  {
    public InitializedApplicationControllerDataMessage(ColorTheme colorTheme, string version, TimeSpan userTimeOffset)
      : base(MessageStrategyKind.ProcessableInDataMode)
    {
      ColorTheme = colorTheme;
      Version = version;
      UserTimeOffset = userTimeOffset;
    }

    public ColorTheme ColorTheme { get; }

    public string Version { get; }

    public TimeSpan UserTimeOffset { get; }
  }
}

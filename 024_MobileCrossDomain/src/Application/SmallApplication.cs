/*
 * Exposes the colour theme, version and user time offset to the dorlaTor API, with events for
 * theme and offset changes. The setters are internal, so SmallApplicationController stores a new
 * value first and calls the matching Raise method separately.
 */
using System;
using dorlaTor.API;
using dorlaTor.API.Internals;
using Core.Framework.Extension.Extensions;

namespace Mobile.CrossDomain.Application
{
  public class SmallApplication : dorlaTor.API.Application
  {
    public SmallApplication(ColorTheme colorTheme, Version version, TimeSpan userTimeOffset)
    {
      ColorTheme = colorTheme;
      Version = version;
      UserTimeOffset = userTimeOffset;
    }

    public TimeSpan UserTimeOffset { get; internal set; }

    public Version Version { get; }

    public ColorTheme ColorTheme { get; internal set; }

    public event Action<ColorThemeChangeEventArgs> ColorThemeChanged;

    public event Action<UserTimeOffsetChangedEventArgs> UserTimeOffsetChanged;

    /// <summary>
    /// The event argument is built from ColorTheme at call time, not from the value that prompted
    /// the call.
    /// </summary>
    public void RaiseColorThemeChanged()
    {
      ColorThemeChanged.Raise(new ColorThemeChangeEventArgs(ColorTheme));
    }

    public void RaiseUserTimeOffsetChanged()
    {
      UserTimeOffsetChanged.Raise(new UserTimeOffsetChangedEventArgs(UserTimeOffset));
    }
  }
}

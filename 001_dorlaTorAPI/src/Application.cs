using System;

namespace dorlaTor.API
{
    /// <summary>
    /// The application the algo runs in: its colour theme, version and the user time offset.
    /// </summary>
    public interface Application
    {
        ColorTheme ColorTheme { get; }

        Version Version { get; }

        TimeSpan UserTimeOffset { get; }

        event Action<ColorThemeChangeEventArgs> ColorThemeChanged;

        event Action<UserTimeOffsetChangedEventArgs> UserTimeOffsetChanged;
    }
}

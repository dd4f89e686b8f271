/*
 * Exposes the current chart colour theme and raises an event when it changes.
 */
using System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Infrastructure.Themes
{
    public interface IThemeProvider
    {
        Theme Theme { get; }

        event Action ThemeChanged;
    }
}

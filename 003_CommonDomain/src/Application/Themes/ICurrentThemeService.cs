/*
 * Exposes the active color theme; this interface declares no change event.
 */
using Common.Domain.Application;

namespace Common.Domain.Application.Themes
{
    public interface ICurrentThemeService
    {
        ColorTheme CurrentTheme { get; }
    }
}

/*
 * Reports the dark color theme as current to every caller, with no setter or other stored state.
 */
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Application.Themes
{
    [Export(InstanceKind.Single, typeof(ICurrentThemeService))]
    public class MobileCurrentThemeService : ICurrentThemeService
    {
        public ColorTheme CurrentTheme => ColorTheme.Dark;
    }
}

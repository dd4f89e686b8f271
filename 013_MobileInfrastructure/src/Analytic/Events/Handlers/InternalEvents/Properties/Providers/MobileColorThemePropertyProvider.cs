/*
 * Adds a "theme" property to internal analytics events, holding the current color theme converted
 * by its ToAnalyticString extension.
 */
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
  [Export(InstanceKind.Single, typeof(IColorThemePropertyProvider))]
  public class MobileColorThemePropertyProvider : IColorThemePropertyProvider
  {
    private readonly ICurrentThemeService _currentThemeService;

    public MobileColorThemePropertyProvider(ICurrentThemeService currentThemeService)
    {
      _currentThemeService = currentThemeService;
    }

    public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
    {
      // The theme is read on each call, so each event carries whichever theme is active when its
      // properties are added.
      var colorTheme = _currentThemeService.CurrentTheme;
      internalAnalyticEvent.AddProperty("theme", colorTheme.ToAnalyticString());
    }
  }
}

namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    /// <summary>
    /// Adds the current colour theme to an event.
    /// </summary>
    public interface IColorThemePropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
    }
}

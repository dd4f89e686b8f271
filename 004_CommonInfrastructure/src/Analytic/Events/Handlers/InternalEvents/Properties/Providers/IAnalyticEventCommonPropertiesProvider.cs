namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    /// <summary>
    /// Adds the properties every internal event carries, such as device, platform and app version.
    /// </summary>
    public interface IAnalyticEventCommonPropertiesProvider : IInternalAnalyticEventPropertiesProvider
    {
    }
}

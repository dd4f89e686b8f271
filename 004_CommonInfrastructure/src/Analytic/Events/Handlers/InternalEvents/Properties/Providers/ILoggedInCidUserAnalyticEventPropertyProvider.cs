namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    /// <summary>
    /// Adds the logged-in user's id to an event.
    /// </summary>
    public interface ILoggedInCidUserAnalyticEventPropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
    }
}

namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    /// <summary>
    /// Adds the kind of the user's price alerts (popup, email, push or all) to an event.
    /// </summary>
    public interface IAlertPricePropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
    }
}

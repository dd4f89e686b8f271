/*
 * Adds no members of its own; it only names one kind of internal analytic event properties
 * provider.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
    }
}

/*
 * Contract for objects that add their own properties to a given internal analytic event in place,
 * returning nothing.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IInternalAnalyticEventPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}

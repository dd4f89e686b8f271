using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
	/// <summary>
	/// Adds the trading account to internal analytic events.
	/// </summary>
	public interface ITradingAccountPropertyProvider : IInternalAnalyticEventPropertiesProvider
	{
	}
}

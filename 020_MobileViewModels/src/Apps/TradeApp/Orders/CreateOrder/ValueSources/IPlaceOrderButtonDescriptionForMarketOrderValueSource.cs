/*
 * Supplies the place order button description for market orders as a string.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
	public interface IPlaceOrderButtonDescriptionForMarketOrderValueSource : IValueSourcePerDependency<string>
	{
	}
}

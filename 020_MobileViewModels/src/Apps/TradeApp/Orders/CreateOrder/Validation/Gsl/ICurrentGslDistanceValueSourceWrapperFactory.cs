/*
 * Contract that builds the current Gsl distance value source wrapper for a symbol context.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
	public interface ICurrentGslDistanceValueSourceWrapperFactory
	{
		ICurrentGslDistanceValueSourceWrapper Create(ISymbolContext symbolContext);
	}
}

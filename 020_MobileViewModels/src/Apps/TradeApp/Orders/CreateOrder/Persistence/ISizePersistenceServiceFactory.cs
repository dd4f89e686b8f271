/*
 * Contract that builds a size persistence service from a size context and a symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
	public interface ISizePersistenceServiceFactory
	{
		ISizePersistenceService Create(ISizeContext sizeContext, ISymbolContext symbolContext);
	}
}

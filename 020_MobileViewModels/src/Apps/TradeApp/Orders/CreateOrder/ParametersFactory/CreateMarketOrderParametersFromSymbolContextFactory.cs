/*
 * Builds Create Order screen parameters that open the Market tab on the symbol currently held in
 * the injected symbol context.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory
{
	[Export(InstanceKind.PerDependency, typeof(ICreateMarketOrderParametersFromSymbolContextFactory))]
	public class CreateMarketOrderParametersFromSymbolContextFactory : ICreateMarketOrderParametersFromSymbolContextFactory
	{
		private readonly ISymbolContext _symbolContext;

		public CreateMarketOrderParametersFromSymbolContextFactory(ISymbolContext symbolContext)
		{
			_symbolContext = symbolContext;
		}

		public CreateOrderViewModelParameters Create()
		{
			// The symbol name is read when Create is called, not at construction, so it matches
			// the context's current symbol at that moment.
			return new CreateOrderViewModelParameters
			{
				DesiredTabKind = CreateOrderTabKind.Market,
				SymbolName = _symbolContext.Value.Name
			};
		}
	}
}

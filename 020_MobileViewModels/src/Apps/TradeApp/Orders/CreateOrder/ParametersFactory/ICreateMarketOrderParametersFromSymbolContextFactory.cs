/*
 * A market order parameters factory type; declares nothing beyond the factory it extends from the
 * Positions namespace.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory
{
	public interface ICreateMarketOrderParametersFromSymbolContextFactory : Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory.ICreateMarketOrderViewModelParametersFactory
	{
	}
}

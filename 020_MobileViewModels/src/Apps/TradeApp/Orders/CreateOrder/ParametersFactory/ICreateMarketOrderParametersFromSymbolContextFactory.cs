namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory
{
	public interface ICreateMarketOrderParametersFromSymbolContextFactory
	{
	}
}

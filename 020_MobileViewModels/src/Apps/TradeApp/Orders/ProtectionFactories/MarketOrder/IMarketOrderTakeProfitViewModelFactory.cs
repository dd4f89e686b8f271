/*
 * Take profit view model factory type used for market orders, adding no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder
{
    public interface IMarketOrderTakeProfitViewModelFactory : ISymbolTakeProfitViewModelFactory
    {
    }
}

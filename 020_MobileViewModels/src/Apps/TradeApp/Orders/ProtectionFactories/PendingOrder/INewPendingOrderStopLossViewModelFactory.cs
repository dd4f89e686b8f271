/*
 * Stop loss view model factory type for new pending orders, adding no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder
{
    public interface INewPendingOrderStopLossViewModelFactory : ISymbolStopLossViewModelFactory
    {
    }
}

/*
 * A take profit view model type for the create order screen, with no members.
 */
using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderTakeProfitViewModel : ISymbolTakeProfitViewModel
    {
    }
}

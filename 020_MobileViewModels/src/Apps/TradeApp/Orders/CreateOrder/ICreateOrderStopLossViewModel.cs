/*
 * A stop loss view model type for the create order screen, with no members.
 */
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderStopLossViewModel : ISymbolStopLossViewModel
    {
    }
}

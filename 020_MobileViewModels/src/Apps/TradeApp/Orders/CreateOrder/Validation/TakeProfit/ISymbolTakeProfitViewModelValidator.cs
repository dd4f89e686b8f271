/*
 * Take profit validation type; rules come from the shared protection validator contract, as for
 * stop loss.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface ISymbolTakeProfitViewModelValidator : ISymbolProtectionViewModelValidator
    {
    }
}

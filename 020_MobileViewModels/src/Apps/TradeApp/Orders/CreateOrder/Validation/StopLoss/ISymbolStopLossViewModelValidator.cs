/*
 * Stop loss validation type; rules come from the shared protection validator contract.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public interface ISymbolStopLossViewModelValidator : ISymbolProtectionViewModelValidator
    {
    }
}

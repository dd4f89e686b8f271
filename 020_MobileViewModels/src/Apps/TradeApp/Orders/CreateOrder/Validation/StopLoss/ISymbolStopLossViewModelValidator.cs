using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public interface ISymbolStopLossViewModelValidator : IAbstractValidator
    {
    }
}

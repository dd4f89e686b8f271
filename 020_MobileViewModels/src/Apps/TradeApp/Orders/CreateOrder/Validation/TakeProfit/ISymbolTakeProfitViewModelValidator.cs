using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface ISymbolTakeProfitViewModelValidator : IAbstractValidator
    {
    }
}

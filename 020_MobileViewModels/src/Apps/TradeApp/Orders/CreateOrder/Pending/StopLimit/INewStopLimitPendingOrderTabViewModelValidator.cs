/*
 * Names the stop-limit pending order tab validator; all checking comes from the base.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    public interface INewStopLimitPendingOrderTabViewModelValidator : IAbstractValidator
    {
    }
}

/*
 * Contract that computes a nullable protection price from a protection view model.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    public interface IProtectionProvider
    {
        decimal? CalculateProtectionPrice(IProtectionViewModel protectionViewModel);
    }
}

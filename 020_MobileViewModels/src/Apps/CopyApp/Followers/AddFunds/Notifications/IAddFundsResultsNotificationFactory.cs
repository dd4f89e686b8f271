/*
 * Creates popup notifications: one reports an add-funds result from the result, provider name,
 * deposit currency and amount; another shows the amount tooltip.
 */
using JetBrains.Annotations;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.Notifications
{
    public interface IAddFundsResultsNotificationFactory
    {
        IPopupNotification CreateResultNotification(DepositInvestmentResult depositInvestmentResult, string strategyProviderName, string depositCurrency, decimal amount);
        IPopupNotification CreateAmountTooltipNotification();
    }
}

/*
 * Builds popup notifications for demo withdrawal and demo deposit results. Each method takes an
 * isSuccess flag for the outcome.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IFundsManagementNotificationFactory
    {
        IPopupNotification CreateDemoWithdrawalNotification(bool isSuccess);
        IPopupNotification CreateDemoDepositNotification(bool isSuccess);
    }
}

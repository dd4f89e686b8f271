/*
 * Async notification contract for withdrawal outcomes. Failure takes a connection-layer Error and
 * success takes no arguments, and both return awaitable tasks.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Connection;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IFundsManagementWithdrawalNotificationService
    {
        Task ShowFailNotification(Error error);
        Task ShowSuccessNotification();
    }
}

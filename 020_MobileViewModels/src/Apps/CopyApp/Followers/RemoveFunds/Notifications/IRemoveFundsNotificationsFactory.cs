/*
 * Creates the popup notifications for removing funds. One result notification is built from the
 * withdrawal result, and the rest are parameterless tooltip notifications.
 */
using Mobile.Domain.Copy.Followers.FundsManagement;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.Notifications
{
	public interface IRemoveFundsNotificationsFactory
	{
		/// <summary>
		/// The provider name and deposit currency are nullable, so implementations must produce a
		/// result notification even when either is missing. The trader login and amount are always
		/// supplied.
		/// </summary>
		IPopupNotification CreateResultNotification(
			WithdrawInvestmentResult withdrawInvestmentResult,
			string? strategyProviderName,
			long traderLogin,
			string? depositCurrency,
			decimal amount);
		IPopupNotification CreatePerformanceFeeTooltipNotification();
		IPopupNotification CreateManagementFeeTooltipNotification();
		IPopupNotification CreateRemoveFundsTooltipNotification();
		IPopupNotification CreateDeactivateEquityStopLossTooltipNotification();
	}
}

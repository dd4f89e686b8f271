/*
 * Builds the popup for a set equity threshold result. It uses the optional provider name and
 * deposit currency, and the currency digit count for showing amounts.
 */
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications
{
	public interface IEquityStopLossNotificationsFactory
	{
		IPopupNotification CreateResultNotification(
			SetEquityThresholdResult setEquityThresholdResult,
			string? strategyProviderName,
			string? depositCurrency,
			int currencyDigits);
	}
}

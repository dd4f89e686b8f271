/*
 * Turns the result of setting an equity stop loss into a popup notification. A switch on the
 * result code picks one of four builders. Each builder pairs a localized caption with a
 * description formatted with the strategy provider name. Set and removed results become
 * information popups; an invalid threshold or an unknown error becomes an error popup, and both
 * errors share the "not set" caption. Only the set result uses the deposit currency and digit
 * count, to show the new threshold.
 */
using System;
using Common.Domain.PopupNotifications;
using Common.ViewModels;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;


namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications
{
    /// <summary>
    /// Single and stateless; every call builds a new notification.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(IEquityStopLossNotificationsFactory))]
    public class EquityStopLossNotificationsFactory : IEquityStopLossNotificationsFactory
    {
        /// <summary>
        /// Builds every popup. Each builder only chooses the state, the caption and the text.
        /// </summary>
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public EquityStopLossNotificationsFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }

        /// <summary>
        /// depositCurrency and currencyDigits matter only for SetSuccessfully. The other codes
        /// ignore them, so callers may pass an empty currency and 0 digits.
        /// </summary>
        public IPopupNotification CreateResultNotification(SetEquityThresholdResult setEquityThresholdResult, string strategyProviderName,  string depositCurrency, int currencyDigits)
        {
            switch (setEquityThresholdResult.Code)
            {
                case SetEquityThresholdResultCode.SetSuccessfully:
                    return CreateEquityStopLossUpdatedNotification(setEquityThresholdResult, strategyProviderName, depositCurrency, currencyDigits);

                case SetEquityThresholdResultCode.RemovedSuccessfully:
                    return CreateEquityStopLossRemovedNotification(strategyProviderName);

                case SetEquityThresholdResultCode.InvalidEquityThreshold:
                    return CreateInvalidEquityThresholdNotification(strategyProviderName);

                case SetEquityThresholdResultCode.UnknownError:
                    return CreateCantSetEquityStopLossNotification(strategyProviderName);

                // Any code without a case throws. A new SetEquityThresholdResultCode therefore
                // needs its own case here before it can reach the caller's Show.
                default:
                    throw new ArgumentOutOfRangeException(nameof(SetEquityThresholdResultCode), setEquityThresholdResult.Code, string.Empty);
            }
        }

        /// <summary>
        /// Shares its caption with the invalid-threshold popup. Only the description tells the two
        /// errors apart.
        /// </summary>
        private IPopupNotification CreateCantSetEquityStopLossNotification(string strategyProviderName)
        {
            string caption = LocalizedStrings.MobileStrings.EquityStopLossNotSet;
            string description = string.Format(LocalizedStrings.MobileStrings.FailedToSetTheEquityStopLossFor_0_StrategyUnknownError, strategyProviderName);
            var notification = _popupNotificationFactory.CreateError(caption, description);
            return notification;
        }

        /// <summary>
        /// Used when the requested threshold was rejected as a level, as opposed to a general
        /// failure.
        /// </summary>
        private IPopupNotification CreateInvalidEquityThresholdNotification(string strategyProviderName)
        {
            string caption = LocalizedStrings.MobileStrings.EquityStopLossNotSet;
            string description = string.Format(LocalizedStrings.MobileStrings.ESLStrings_FailedToSetTheEquityStopLossFor_0_StrategyInvalidThresholdLevel, strategyProviderName);
            var notification = _popupNotificationFactory.CreateError(caption, description);
            return notification;
        }

        /// <summary>
        /// Information popup. Only the provider name is substituted, because removal has no level
        /// to show.
        /// </summary>
        private IPopupNotification CreateEquityStopLossRemovedNotification(string strategyProviderName)
        {
            string caption = LocalizedStrings.MobileStrings.EquityStopLossRemoved;
            string description = string.Format(LocalizedStrings.MobileStrings.ESLStrings_EquityStopLossFor_0_StrategySuccessfullyRemoved, strategyProviderName);
            var notification = _popupNotificationFactory.CreateInformation(caption, description);
            return notification;
        }

        /// <summary>
        /// Reads EquityThreshold.Value, so on this path the result must carry a non-null threshold;
        /// a null one throws InvalidOperationException.
        /// </summary>
        private IPopupNotification CreateEquityStopLossUpdatedNotification(SetEquityThresholdResult setEquityThresholdResult, string strategyProviderName, string depositCurrency, int currencyDigits)
        {
            string caption = LocalizedStrings.MobileStrings.EquityStopLossSet;
            // Placeholders are {0} provider name, {1} threshold formatted to currencyDigits
            // decimals with group separators, and {2} deposit currency name.
            string description = string.Format(LocalizedStrings.MobileStrings.EquityStopLossFor_0_StrategySetAtTheLevelOf_1_2, strategyProviderName, MoneyFormatHelper.FormatMoneyWithPrecisionAndGroupSeparator(setEquityThresholdResult.EquityThreshold.Value,currencyDigits), depositCurrency);
            var notification = _popupNotificationFactory.CreateInformation(caption, description);
            return notification;
        }
    }
}

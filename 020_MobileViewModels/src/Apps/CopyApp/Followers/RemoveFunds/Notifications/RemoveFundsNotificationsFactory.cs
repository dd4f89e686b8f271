/*
 * Creates the popup notifications of the remove funds flow. CreateResultNotification turns a
 * withdrawal result into a success popup or one of two error popups, filling a localized format
 * string with the trader login and, on success, the amount, currency and strategy name. The four
 * tooltip methods each return an information popup with the shared Info title and a fixed
 * description. All popups come from the injected single-state popup notification factory.
 */
using System;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.Notifications
{
    [Export(InstanceKind.Single, "Copy", typeof(IRemoveFundsNotificationsFactory))]
    public class RemoveFundsNotificationsFactory : IRemoveFundsNotificationsFactory
    {
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public RemoveFundsNotificationsFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }
        
        /// <summary>
        /// Example: Success with amount 100, currency USD and login 12345 puts those values and the
        /// strategy name into the funds removed text. InsufficientFunds and UnspecifiedError share
        /// the FundsNotRemoved title but use different descriptions.
        /// </summary>
        public IPopupNotification CreateResultNotification(WithdrawInvestmentResult withdrawInvestmentResult, string strategyProviderName, long traderLogin, string depositCurrency, decimal amount)
        {
            switch (withdrawInvestmentResult)
            {
                case WithdrawInvestmentResult.Success:
                    return CreateFundsRemovedNotification(amount, strategyProviderName, depositCurrency, traderLogin);
                case WithdrawInvestmentResult.InsufficientFunds:
                    return CreateInsufficientFundsToRemoveFundsNotification(traderLogin);
                case WithdrawInvestmentResult.UnspecifiedError:
                    return CreateCantRemoveFundsNotification(traderLogin);
                default:
                    // Any value outside the three handled results throws and carries the offending
                    // value.
                    throw new ArgumentOutOfRangeException(nameof(withdrawInvestmentResult), withdrawInvestmentResult, null);
            }
        }

        /// <summary>
        /// Each tooltip method builds a new information popup on every call and reads no state
        /// besides the factory.
        /// </summary>
        public IPopupNotification CreatePerformanceFeeTooltipNotification()
        {
            var title = MobileStrings.Info;
            var description = MobileStrings.TheAmountOfUnrealizedPerformanceFeeThatWillBeRealizedUponWithdrawalOfFunds;
            return _popupNotificationFactory.CreateInformation(title, description);
        }

        public IPopupNotification CreateManagementFeeTooltipNotification()
        {
            var title = MobileStrings.Info;
            var description = MobileStrings.TheAmountOfUnrealizedManagementFeeThatWillBeRealizedUponWithdrawalOfFunds;
            return _popupNotificationFactory.CreateInformation(title, description);
        }

        public IPopupNotification CreateRemoveFundsTooltipNotification()
        {
            var title = MobileStrings.Info;
            var description = MobileStrings.Copy_RemoveFundsInfoButton;
            return _popupNotificationFactory.CreateInformation(title, description);
        }

        public IPopupNotification CreateDeactivateEquityStopLossTooltipNotification()
        {
            var title = MobileStrings.Info;
            var description = MobileStrings.AfterWithdrawalOfFundsYourEquityWillBeBelowEquityStopLossLevelThereforeEquityStopLossWillBeRemoved;
            return _popupNotificationFactory.CreateInformation(title, description);
        }

        private IPopupNotification CreateCantRemoveFundsNotification(long traderLogin)
        {
            var title = MobileStrings.FundsNotRemoved;
            // Only the login is formatted into this text, as placeholder 0.
            var description = string.Format(MobileStrings.Copy_FundsNotRemoved_FailedToRemoveFundsFromYourCopyTradingAccount__0, traderLogin);
            return _popupNotificationFactory.CreateError(title, description);
        }

        private IPopupNotification CreateInsufficientFundsToRemoveFundsNotification(long traderLogin)
        {
            var title = MobileStrings.FundsNotRemoved;
            var description = string.Format(MobileStrings.Copy_FundsNotRemoved_NotEnoughFundsOnYourCopyTradingAccount__0, traderLogin);
            return _popupNotificationFactory.CreateError(title, description);
        }

        private IPopupNotification CreateFundsRemovedNotification(decimal amount, string strategyProviderName, string depositCurrency, long traderLogin)
        {
            var title = MobileStrings.FundsRemoved;
            // The argument order follows the placeholders: amount as 0, currency as 1, login as 2
            // and strategy name as 3. This differs from the method's parameter order, so keep the
            // two aligned when editing.
            var description = string.Format(MobileStrings.Copy_FundsRemoved__0__1__Successfully_FromAccount__2__The__3__Strategy, amount, depositCurrency, traderLogin, strategyProviderName);
            return _popupNotificationFactory.CreateSuccess(title, description);
        }
    }
}

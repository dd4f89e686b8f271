/*
 * Builds the result popup for a demo deposit or withdrawal. A success flag selects between an
 * operation-specific success popup and the shared generic error popup. A single instance is
 * exported, so the account environment is read from the stored account info at each call rather
 * than once at construction.
 */
using Common.Domain.Account;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    [Export(InstanceKind.Single, typeof(IFundsManagementNotificationFactory))]
    public sealed class FundsManagementNotificationFactory: IFundsManagementNotificationFactory
    {
        private readonly IPopupNotificationService _popupNotificationService;
        private readonly ITradingAccountInfo _traderCredentials;

        public FundsManagementNotificationFactory(IPopupNotificationService popupNotificationService, ITradingAccountInfo traderCredentials)
        {
            _popupNotificationService = popupNotificationService;
            _traderCredentials = traderCredentials;
        }

        public IPopupNotification CreateDemoWithdrawalNotification(bool isSuccess)
        {
            // Only the success branch reads the account type; the popup is only created here, and
            // the caller must still call Show on it.
            IPopupNotification popupNotification = isSuccess
                ? new WithdrawalSuccessDemoResultNotification(_popupNotificationService, _traderCredentials.Type)
                : new ErrorWeApologizeForTheInconvenienceNotification(_popupNotificationService);

            return popupNotification;
        }

        /// <summary>
        /// Mirrors the withdrawal case; both operations share the same error popup type.
        /// </summary>
        public IPopupNotification CreateDemoDepositNotification(bool isSuccess)
        {
            IPopupNotification popupNotification = isSuccess
                ? new DepositSuccessDemoResultNotification(_popupNotificationService, _traderCredentials.Type)
                : new ErrorWeApologizeForTheInconvenienceNotification(_popupNotificationService);

            return popupNotification;
        }
    }
}

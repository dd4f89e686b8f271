/*
 * Adds a "type" property to an analytic event that describes how price alerts reach the user. It
 * takes the first PriceAlert subscription from the email-alert repository and combines its email
 * and push flags with the logged-in user's email confirmation. The resulting AlertTypes text is
 * passed through AddOptionalProperty.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    using System.Linq;

    using Core.Container.Attributes;

    using Common.Domain.CId.Account;
    using Common.Domain.CId.EmailAlerts;
    using Common.Domain.Connection;

    [Export(InstanceKind.Single, typeof(IAlertPricePropertyProvider))]
    public class AlertPricePropertyProvider : IAlertPricePropertyProvider
    {
        private readonly ICIdEmailAlertRepository _alertRepository;
        /// <summary>
        /// Despite the field name, this is the logged-in-user service, and it is used only to check
        /// email confirmation.
        /// </summary>
        private readonly ICIdLoggedInUserService _cIdMainConnectionStatusProvider;

        public AlertPricePropertyProvider(
            ICIdEmailAlertRepository alertRepository,
            ICIdLoggedInUserService cIdMainConnectionStatusProvider)
        {
            _alertRepository = alertRepository;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        }

        /// <summary>
        /// Only the first subscription of type PriceAlert is used; any later duplicates are
        /// ignored.
        /// </summary>
        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            var pricesAlert = _alertRepository.Notifications
                .FirstOrDefault(subscription => subscription.NotificationType == EmailAlertType.PriceAlert);

            var alertType = CalculateAlertType(pricesAlert);

            internalAnalyticEvent.AddOptionalProperty(AnalyticsConstants.Properties.Type, alertType);
        }

        /// <summary>
        /// Worked cases: no alert gives "popup"; email and push both allowed give "all"; only one
        /// allowed gives "email" or "push"; an alert with neither allowed keeps the initial
        /// "popup", the same as having no alert.
        /// </summary>
        private string CalculateAlertType(ICIdEmailAlert alert)
        {
            var result = AnalyticsConstants.AlertTypes.Popup;
            if (alert == null)
            {
                return result;
            }

            var canSendEmail = CanSendEmail(alert);
            var canSendPush = CanSendPush(alert);

            if (canSendEmail && canSendPush)
            {
                result = AnalyticsConstants.AlertTypes.All;
                return result;
            }

            // Both flags being true has already returned, so at most one of the two checks below
            // can succeed and their order does not affect the result.
            if (canSendEmail)
            {
                result = AnalyticsConstants.AlertTypes.Email;
            }

            if (canSendPush)
            {
                result = AnalyticsConstants.AlertTypes.Push;
            }

            return result;
        }

        private bool CanSendEmail(ICIdEmailAlert alert)
        {
            // With no logged-in user, the alert's own SendEmail flag decides. Only a known user
            // with an unconfirmed email forces false: for example, SendEmail true and SendPush
            // false with an unconfirmed email gives "popup".
            if (_cIdMainConnectionStatusProvider.LoggedInUser != null && !_cIdMainConnectionStatusProvider.LoggedInUser.IsEmailConfirmed)
            {
                return false;
            }

            return alert.SendEmail;
        }

        private static bool CanSendPush(ICIdEmailAlert alert)
        {
            return alert.SendPush;
        }
    }
}

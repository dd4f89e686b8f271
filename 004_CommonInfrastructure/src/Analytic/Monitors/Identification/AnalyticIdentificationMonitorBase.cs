using System.Collections.Generic;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Account;
using Common.Domain.Analytic.Events.Pellaro;
using Common.Domain.Connection;

namespace Common.Infrastructure.Analytic.Monitors.Identification
{
    /// <summary>
    /// Ties analytics identity to the main connection. It identifies the user on log-in and resets
    /// identity on sign-out or connection loss. Subclasses only supply the pellaro-created event.
    /// </summary>
    public abstract class AnalyticIdentificationMonitorBase : IAnalyticIdentificationMonitor
    {
        private readonly IAnalyticsAuthenticationChannelTranslator _analyticsAuthenticationChannelTranslator;
        private readonly IAnalyticService _analyticService;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        protected abstract PellaroCreatedAnalyticEvent CreatePellaroCreatedEvent(string userIdAsString, string channel);

        protected AnalyticIdentificationMonitorBase(
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IAnalyticService analyticService,
            IAnalyticsAuthenticationChannelTranslator analyticsAuthenticationChannelTranslator)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _analyticService = analyticService;
            _analyticsAuthenticationChannelTranslator = analyticsAuthenticationChannelTranslator;

            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            _cIdMainConnectionStatusProvider.SignedOut += OnSignedOut;
            _cIdMainConnectionStatusProvider.ConnectionLost += OnConnectionLost;
        }

        private void OnLoggedIn(CIdLoggedInEventArgs eventArgs)
        {
            var profile = eventArgs.UserProfile;
            var userId = profile.UserId.ToString();
            var email = profile.Email;
            var registrationDate = profile.RegistrationDateInUtc;

            // Order of calls: authorized, then Identify, then the optional pellaro-created event,
            // then logged-in. Identify comes before the events that carry the user id.
            _analyticService.Track(new WasAuthorizedAnalyticEvent());

            _analyticService.Identify(new Dictionary<string, object>
            {
                { "userId", userId },
                { "email", email },
                { "registrationDate", registrationDate }
            });

            // This throws ArgumentOutOfRangeException for a login method the translator does not
            // map. No later log-in event is tracked in that case.
            var channel = _analyticsAuthenticationChannelTranslator.FromLoginMethod(eventArgs.LoginMethod);
            // Only a newly created account also emits the pellaro-created event, carrying the same
            // user id and channel as the log-in event.
            if (eventArgs.IsNewlyCreated)
            {
                _analyticService.Track(CreatePellaroCreatedEvent(userId, channel));
            }

            _analyticService.Track(new LoggedInAnalyticEvent(userId, channel));
        }

        private void OnSignedOut()
        {
            _analyticService.Reset();
        }

        /// <summary>
        /// A lost connection clears identity the same way as signing out, so later events are not
        /// attributed to the previous user.
        /// </summary>
        private void OnConnectionLost()
        {
            _analyticService.Reset();
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _cIdMainConnectionStatusProvider.SignedOut -= OnSignedOut;
            _cIdMainConnectionStatusProvider.ConnectionLost -= OnConnectionLost;
        }
    }
}

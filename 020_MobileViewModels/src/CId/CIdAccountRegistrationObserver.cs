/*
 * Sends a registration event to Facebook analytics when an account authenticates for the first
 * time. It subscribes to the connection status provider's auth events when it is constructed. It
 * ignores repeat authentications and builds whose configuration turns off Facebook analytics, and
 * reports the registration method recorded by ICurrentRegistrationMethodService. Dispose removes
 * the subscription.
 */
using Core.Container.Attributes;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Mobile.Domain.CId;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Exported as a single shared instance, so at most one subscription is active per container.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdAccountRegistrationObserver))]
    public class CIdAccountRegistrationObserver : ICIdAccountRegistrationObserver
    {
        private readonly ICurrentRegistrationMethodService _currentRegistrationMethodService;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IFacebookAppEventsLogger _facebookAppEventsLogger;
        private readonly IBuildConfiguration _buildConfiguration;

        public CIdAccountRegistrationObserver
        (
            ICurrentRegistrationMethodService currentRegistrationMethodService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IFacebookAppEventsLogger facebookAppEventsLogger,
            IBuildConfiguration buildConfiguration
        )
        {
            _currentRegistrationMethodService = currentRegistrationMethodService;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _facebookAppEventsLogger = facebookAppEventsLogger;
            _buildConfiguration = buildConfiguration;

            // Subscribing in the constructor means events are observed from the moment the
            // container creates the instance.
            _cIdMainConnectionStatusProvider.AuthEventReceived += OnAuthEventReceived;
        }

        private void OnAuthEventReceived(CIdAuthEventArgs cIdAuthEventArgs)
        {
            // Only the first authentication counts as a registration; later logins of the same
            // account are skipped before the configuration check.
            if (!cIdAuthEventArgs.IsFirstAuthentication)
                return;

            if (!_buildConfiguration.SendFacebookAnalytics)
                return;

            // Read when the event arrives, so whichever method the service holds at that moment is
            // reported.
            CIdAccountRegistrationMethod registrationMethod = _currentRegistrationMethodService.RegistrationMethod;
            _facebookAppEventsLogger.SendRegistrationEvent(registrationMethod);
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.AuthEventReceived -= OnAuthEventReceived;
        }
    }
}

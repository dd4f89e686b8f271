/*
 * Reacts to failed automatic hub logins by deciding whether to send the user to the login screen.
 * The constructor subscribes to the auto-connect service's LoginFailed event and Dispose removes
 * that subscription. Each failure is logged, then dropped if the authentication screen is already
 * shown or if the reset checker says the credentials need not be reset; otherwise the login screen
 * is opened.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.Infrastructure.Connection.ValueSources;
using Mobile.ViewModels.Connection.AutoConnect;

namespace Mobile.Infrastructure.Connection.AutoConnect
{
	[Export(InstanceKind.Single, typeof(IAutoConnectDaemon))]
    public class AutoConnectDaemon : IAutoConnectDaemon
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AutoConnectDaemon");

        private readonly IAutoConnectService _autoConnectService;

        private readonly ILoginScreenService _loginScreenService;

        private readonly IAuthenticationViewModelShownValueSource _authenticationViewModelShownValueSource;

        private readonly ICIdAuthCredentialsResetChecker _authCredentialsResetChecker;

        public AutoConnectDaemon(IAutoConnectService autoConnectService, ILoginScreenService loginScreenService,
            IAuthenticationViewModelShownValueSource authenticationViewModelShownValueSource,
            ICIdAuthCredentialsResetChecker authCredentialsResetChecker)
        {
            _autoConnectService = autoConnectService;
            _loginScreenService = loginScreenService;
            _authenticationViewModelShownValueSource = authenticationViewModelShownValueSource;
            _authCredentialsResetChecker = authCredentialsResetChecker;

            _autoConnectService.LoginFailed += OnAutoLoginFailed;
        }

        /// <summary>
        /// The shown-screen check comes first so a login screen that is already up is not opened a
        /// second time; the credential check runs only when no such screen is displayed.
        /// </summary>
        private void OnAutoLoginFailed(Error error)
        {
            _logger.Warn($"Login to hub failed with error: {error}");

            if (_authenticationViewModelShownValueSource.Value)
            {
                _logger.Info("Login or create account screen already shown");
                return;
            }

            if (!_authCredentialsResetChecker.ShouldResetCredentials(error)) return;

            _loginScreenService.ShowLogInScreen();
        }

        /// <summary>
        /// Removing the handler stops the auto-connect service from calling into this object after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            _autoConnectService.LoginFailed -= OnAutoLoginFailed;
        }
    }
}
